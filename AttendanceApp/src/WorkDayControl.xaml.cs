/*
 * Renders one row of the worksheet list. Assigning WorkDay copies that record's date, in, out and
 * total times into four labels, while assigning IsHeader fills the same labels with column
 * captions and restyles the row. Both setters act at once, so the labels show whichever property
 * was set last.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace AttendanceApp
{
    public partial class WorkDayControl : UserControl
    {
        private AttendanceApp.Classes.MyWorkDay workDay;

        public AttendanceApp.Classes.MyWorkDay WorkDay
        {
            get { return workDay; }
            set
            {
                workDay = value;
                SetData();
            }
        }

        private bool isHeader;

        public bool IsHeader
        {
            get { return isHeader; }
            set
            {
                isHeader = value;
                SetHeaderData();
            }
        }

        private void SetHeaderData()
        {
            lblDate.Text = "Day";
            lblAtt.Text = "IN";
            lblLeave.Text = "OUT";
            lblTime.Text = "Work Hours";
            // Each Border child gets a thickness of 2 and the row turns blue, setting the header
            // apart from data rows.
            foreach (var item in LayoutRoot.Children)
            {
                if(item is Border)
                {
                    ((Border)item).BorderThickness = new Thickness(2);
                }
                LayoutRoot.Background = new SolidColorBrush(Colors.Blue);
            }
        }

        private void SetData()
        {
            // WorkDay must not be null, since the date is read without a check.
            lblDate.Text = workDay.AttendanceDay.ToString("ddd dd/MM/yyyy");

            // A null time leaves the label's current text as it is, so a field not yet recorded
            // shows the XAML default.
            if (workDay.AttendanceTime != null)
            {
                // Times drop seconds here, unlike the HH:mm:ss used on MainPage, to fit the narrow
                // row.
                lblAtt.Text = workDay.AttendanceTime.Value.ToString("HH:mm");
            }

            if (workDay.LeaveTime != null)
            {
                lblLeave.Text = workDay.LeaveTime.Value.ToString("HH:mm");
            }
            if (workDay.TotalTime != null)
            {
                lblTime.Text = workDay.TotalTime.Value.ToString("HH:mm");
            }
        }

        public WorkDayControl()
        {
            InitializeComponent();
        }
    }
}
