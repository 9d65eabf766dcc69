/*
 * Stores one attendance record per calendar day in a LINQ to SQL table keyed by the day. Every
 * static query and every write opens its own short-lived AttendanceDataContext, so the objects
 * handed back are detached from any context. Callers set the arrival and leave times, call
 * CalculateTime to fill TotalTime, then call Save, which inserts or updates the row for that day.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq.Mapping;

namespace AttendanceApp.Classes
{
    [System.Data.Linq.Mapping.Table()]
    public class MyWorkDay
    {
        private DateTime attendanceDay;
        private Nullable<DateTime> attendanceTime;
        private Nullable<DateTime> leaveTime;
        private Nullable<DateTime> totalTime;

        /// <summary>
        /// Primary key: lookups compare the whole DateTime, so a day stored with a time part is
        /// only found with that same time.
        /// </summary>
        [Column(IsPrimaryKey = true, CanBeNull = false)]
        public DateTime AttendanceDay 
        {
            get { return attendanceDay; }
            set { attendanceDay = value; }
        }
        [Column()]
        public Nullable<DateTime> AttendanceTime
        {
            get { return attendanceTime; }
            set { attendanceTime = value; }
        }
        [Column()]
        public Nullable<DateTime> LeaveTime
        {
            get { return leaveTime; }
            set { leaveTime = value; }
        }
        /// <summary>
        /// Holds a duration encoded as a DateTime on AttendanceDay; see the static CalculateTime.
        /// </summary>
        [Column()]
        public Nullable<DateTime> TotalTime
        {
            get { return totalTime; }
            set { totalTime = value; }
        }
   
        public static MyWorkDay Load(DateTime date)
        {
            MyWorkDay workDay = null;
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                // Null when no row has that day.
                workDay = (from t in adb.MyWorkDays where t.AttendanceDay == date select t).FirstOrDefault();
            }
            return workDay;
        }

        /// <summary>
        /// Returns null unless both times are set. The span of leave minus arrival is added to
        /// AttendanceDay. For example, arrival 09:00 and leave 17:30 give 8:30:00, so the result is
        /// AttendanceDay plus 8 hours 30 minutes. Whole days and fractions of a second in the span
        /// are dropped, so 25 hours yields 1 hour.
        /// </summary>
        private static Nullable<DateTime> CalculateTime(MyWorkDay workDay)
        {
            if (workDay.attendanceTime != null && workDay.leaveTime != null)
            {
                TimeSpan attendance = workDay.leaveTime.Value.Subtract(workDay.attendanceTime.Value);
                int hours = attendance.Hours;
                int minutes = attendance.Minutes;
                int seconds = attendance.Seconds;

                return workDay.attendanceDay.AddHours(hours)
                                            .AddMinutes(minutes)
                                            .AddSeconds(seconds);
            }
            return null;
        }

        public void CalculateTime()
        {
            this.totalTime = CalculateTime(this);
        }

        public void Add()
        {
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                // Inserts without checking for an existing row for this day; Save is the method
                // that updates an existing row instead.
                adb.MyWorkDays.InsertOnSubmit(this);
                adb.SubmitChanges();
            }
        }

        public void Save()
        {
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                MyWorkDay myWorkDay = (from t in adb.MyWorkDays where t.AttendanceDay == attendanceDay select t)
                                      .FirstOrDefault();

                if (myWorkDay == null) { adb.MyWorkDays.InsertOnSubmit(this); }
                else
                {
                    // This instance is not tracked by the new context, so the fields are copied
                    // onto the tracked row, which SubmitChanges then writes as an update.
                    myWorkDay.attendanceTime = attendanceTime;
                    myWorkDay.leaveTime = leaveTime;
                    myWorkDay.totalTime = totalTime;
                }

                adb.SubmitChanges();
            }
        }

        public static void Delete(DateTime date)
        {
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                MyWorkDay myWorkDay = (from t in adb.MyWorkDays where t.AttendanceDay == date select t)
                                      .FirstOrDefault();

                // Deleting a day that has no row does nothing.
                if (myWorkDay != null)
                {
                    adb.MyWorkDays.DeleteOnSubmit(myWorkDay);
                    adb.SubmitChanges();
                }
            }
        }

        internal static List<MyWorkDay> GetWorkDays()
        {
            List<MyWorkDay> workDays = null;
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                // ToList runs the query before the context is disposed.
                workDays = (from t in adb.MyWorkDays select t).ToList();
            }
            return workDays;
        }

        internal static List<MyWorkDay> GetWorkDays(DateTime fromDate, DateTime toDate)
        {
            List<MyWorkDay> workDays = null;
            using (AttendanceDataContext adb = new AttendanceDataContext(AttendanceDataContext.ConnectionString))
            {
                // Half-open range: fromDate is included and toDate is excluded.
                workDays = (from t in adb.MyWorkDays
                            where t.AttendanceDay >= fromDate && t.AttendanceDay < toDate
                            select t).ToList();
            }
            return workDays;
        }
    }
}
