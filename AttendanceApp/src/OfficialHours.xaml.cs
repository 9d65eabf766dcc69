/*
 * Page for official working hours; its code only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace AttendanceApp
{
    public partial class OfficialHours : PhoneApplicationPage
    {
        public OfficialHours()
        {            
            InitializeComponent();
        }
    }
}
