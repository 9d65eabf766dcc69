/*
 * Lets the user choose a year and tap a month to list that month's work days. The tapped
 * TextBlock's Tag gives the month number and txtYear gives the year; the one-month span built from
 * them goes to MyWorkDay.GetWorkDays. Each returned record becomes a WorkDayControl row in
 * lbItems, and the panorama then switches to its second item to show them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace AttendanceApp
{
    public partial class WorkSheet : PhoneApplicationPage
    {
        public WorkSheet()
        {
            InitializeComponent();
        }

        private void btnNextYear_Click(object sender, RoutedEventArgs e)
        {
            int year = Convert.ToInt32(txtYear.Text);
            txtYear.Text = (year + 1).ToString();
        }

        private void btnPreviousYear_Click(object sender, RoutedEventArgs e)
        {
            int year = Convert.ToInt32(txtYear.Text);
            txtYear.Text = (year - 1).ToString();
        }

        private void TextBlock_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (sender is TextBlock)
            {
                // Tag must convert to a value from 1 to 12, or the DateTime constructor below
                // throws.
                int month = Convert.ToInt32(((TextBlock)sender).Tag);
                int year = Convert.ToInt32(txtYear.Text);

                DateTime from = new DateTime(year, month, 1);
                // The upper bound is the first day of the next month; Tag 12 with year Y gives 1
                // Dec Y to 1 Jan Y+1.
                DateTime to = from.AddMonths(1);
                var workdays = Classes.MyWorkDay.GetWorkDays(from, to);

                item2.Header = ((TextBlock)sender).Text + "-" + txtYear.Text;

                // Rows from a month tapped earlier are removed before the new ones are added.
                lbItems.Items.Clear();
                for (int i = 0; i < workdays.Count; i++)
                {
                    WorkDayControl wd = new WorkDayControl();
                    wd.WorkDay = workdays[i];
                    wd.Width = 420;
                    wd.Height = 50;
                    lbItems.Items.Add(wd); 
                }                
            }
            // Runs even when the sender is not a TextBlock, moving the view to the list item.
            panoramaTitle.DefaultItem = panoramaTitle.Items[1];
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
