/*
 * Holds one official working-hours rule: a date range, a weekday and a number of hours, each kept
 * in a field and exposed as its own mapped column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace AttendanceApp.Classes
{
    /// <summary>
    /// Mapped by LINQ to SQL into the local database through AttendanceDataContext.OfficalWorkDays;
    /// the class declares no primary key column.
    /// </summary>
    [Table]
    public class OfficialWorkDay
    {
        DateTime fromDate;

        [Column]
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }
        DateTime toDate;

        [Column]
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        /// <summary>
        /// Stored as a DayOfWeek enum value, so a rule names one weekday.
        /// </summary>
        DayOfWeek day;

        [Column]
        public DayOfWeek Day
        {
            get { return day; }
            set { day = value; }
        }
        /// <summary>
        /// Whole hours only; minutes or fractions of an hour cannot be stored here.
        /// </summary>
        private int numberOfHours;

        [Column]
        public int NumberOfHours
        {
            get { return numberOfHours; }
            set { numberOfHours = value; }
        }


    }
}
