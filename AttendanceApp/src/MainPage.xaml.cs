/*
 * Drives the daily check-in screen: construction makes sure the database exists, then loads
 * today's MyWorkDay record or starts a new one dated today. The In and Out buttons stamp the
 * current time onto that record, held in the workDay field and shared by all handlers. Button
 * enablement follows the day's progress: nothing recorded, checked in, or checked out. Menu items
 * navigate to the worksheet and official-hours pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using AttendanceApp.Classes;

namespace AttendanceApp
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Runs before InitializeData so the database file exists when today's record is looked
            // up.
            AttendanceDataContext.CreateDataBase();

            InitializeData();
        }

        void InitializeData()
        {
            lblDate.Text = DateTime.Today.ToString("ddd, dd MMM yyyy");

            // A null result means there is no record for today yet; the else branch then prepares
            // a new one dated today.
            workDay = MyWorkDay.Load(DateTime.Today);

            if (workDay != null)
            {
                //SETUP THE TEXT FOR ATTENDANCE TIME
                if (workDay.AttendanceTime != null)
                {
                    lblIn.Text = workDay.AttendanceTime.Value.ToString("HH:mm:ss");
                    btnIn.IsEnabled = false;
                    btnOut.IsEnabled = true;
                }
                else
                {
                    // Leave and total labels are only shown once the day is checked in, so the
                    // method returns here with Out disabled and In at its XAML default.
                    btnOut.IsEnabled = false;
                    return;
                }

                //SETUP THE TEXT FOR LEAVE TIME
                if (workDay.LeaveTime != null)
                {
                    lblOut.Text = workDay.LeaveTime.Value.ToString("HH:mm:ss");
                    // In was already disabled above, so a finished day leaves both buttons
                    // disabled.
                    btnOut.IsEnabled = false;
                }

                //SETUP THE TEXT FOR WORK TIME
                if (workDay.TotalTime != null)
                {
                    lblDiffTime.Text = workDay.TotalTime.Value.ToString("HH:mm:ss");
                }
            }
            else
            {
                workDay = new MyWorkDay();
                workDay.AttendanceDay = DateTime.Today;
            }
        }

        /// <summary>
        /// Non-null once InitializeData has run, because both of its branches assign it; the click
        /// handlers depend on this.
        /// </summary>
        MyWorkDay workDay;
        private void btnIn_Click(object sender, RoutedEventArgs e)
        {
            workDay.AttendanceTime = DateTime.Now;
            lblIn.Text = workDay.AttendanceTime.Value.ToString("HH:mm:ss");
            btnIn.IsEnabled = false;
            // Check-in calls Add, while check-out later calls Save on the same object.
            workDay.Add();
            btnOut.IsEnabled = true;
        }

        private void btnOut_Click(object sender, RoutedEventArgs e)
        {
            workDay.LeaveTime = DateTime.Now;
            lblOut.Text = workDay.LeaveTime.Value.ToString("HH:mm:ss");
            // CalculateTime runs after LeaveTime is set and before Save and ShowTotalHours, which
            // reads its outcome through TotalTime.
            workDay.CalculateTime();
            btnOut.IsEnabled = false;
            workDay.Save();
            ShowTotalHours();
        }

        void ShowTotalHours()
        {
            if (workDay.TotalTime != null)
            {
                lblDiffTime.Text = workDay.TotalTime.Value.ToString("HH:mm:ss");
            }
            else
            {
                lblDiffTime.Text = string.Empty;
            }
        }

        private void mnuiWorkSheet_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/WorkSheet.xaml", UriKind.Relative));
        }

        private void mnuiOfficialWorkHours_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/OfficialHours.xaml", UriKind.Relative));
        }
    }
}
