/*
 * Shows a year in txtYear that the two buttons step up or down by one, and handles taps on month
 * text blocks by reading the tapped block's Tag and the current year.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace AttendanceApp
{
    public partial class MonthMenusPage : PhoneApplicationPage
    {
        public MonthMenusPage()
        {
            InitializeComponent();
        }

        private void btnNextYear_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToInt32 throws FormatException when txtYear does not hold a whole number.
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
                int tag = Convert.ToInt32(((TextBlock)sender).Tag);
                int year = Convert.ToInt32(txtYear.Text);
            }
        }
    }
}
