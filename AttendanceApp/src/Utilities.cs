/*
 * Holds shared helpers; Month numbers start at January = 1 to match DateTime.Month.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace AttendanceApp
{
    public static class Utilities
    {
        public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December };
    }
}
