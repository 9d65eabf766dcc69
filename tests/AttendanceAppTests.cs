using System;
using System.IO;
using System.Linq;
using AttendanceApp.Classes;
using Microsoft.Phone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test runs the app through the phone stand-in on a new, empty isolated storage.
    public class AttendanceAppTests
    {
        public AttendanceAppTests()
        {
            Environment.SetEnvironmentVariable("ISOSTORE", Directory.CreateTempSubdirectory().FullName);
        }

        /// <summary>
        /// Hours are offsets from the day's midnight and may pass 24, so (day, 8.25, 33.25) clocks
        /// out at 09:15 the next day. A null hour leaves that time unset, and CalculateTime then
        /// derives TotalTime.
        /// </summary>
        static MyWorkDay Day(DateTime day, double? inHour, double? outHour)
        {
            var workDay = new MyWorkDay { AttendanceDay = day };
            workDay.AttendanceTime = inHour == null ? null : day.AddHours(inHour.Value);
            workDay.LeaveTime = outHour == null ? null : day.AddHours(outHour.Value);
            workDay.CalculateTime();
            return workDay;
        }

        static void Store(params MyWorkDay[] days)
        {
            AttendanceDataContext.CreateDataBase();
            foreach (MyWorkDay day in days)
            {
                day.Add();
            }
        }

        [Fact]
        public void LaunchCreatesTheDatabaseAndShowsToday()
        {
            string screen = Phone.Launch();

            Assert.StartsWith("MainPage\n  lblDate: " + DateTime.Today.ToString("ddd, dd MMM yyyy") + "\n", screen);
            Assert.Contains("btnIn: In\n  btnOut: Out (disabled)\n", screen);
            Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("ISOSTORE"), "AttendanceDB.sdf")));
        }

        [Fact]
        public void LaunchAfterClockInEnablesOut()
        {
            Store(Day(DateTime.Today, 8, null));

            string screen = Phone.Launch();

            // With a clock-in but no clock-out, the out and total labels stay empty and only Out
            // is enabled.
            Assert.Contains("lblIn: 08:00:00\n  lblOut: \n  lblDiffTime: \n  btnIn: In (disabled)\n  btnOut: Out\n", screen);
        }

        [Fact]
        public void LaunchShowsAFinishedDay()
        {
            Store(Day(DateTime.Today, 8, 17));

            string screen = Phone.Launch();

            Assert.Contains("lblIn: 08:00:00\n  lblOut: 17:00:00\n  lblDiffTime: 09:00:00\n  btnIn: In (disabled)\n  btnOut: Out (disabled)\n", screen);
        }

        [Fact]
        public void ClockInStoresTheDay()
        {
            Phone.Launch();

            string screen = Phone.Touch("tap btnIn");

            MyWorkDay stored = MyWorkDay.Load(DateTime.Today);
            // The clock-in time is the moment of the tap, so the expected text is built from the
            // stored value rather than fixed.
            Assert.Contains("lblIn: " + stored.AttendanceTime.Value.ToString("HH:mm:ss") + "\n", screen);
            Assert.Contains("btnIn: In (disabled)\n  btnOut: Out\n", screen);
            Assert.Null(stored.LeaveTime);
        }

        [Fact]
        public void ClockOutStoresLeaveAndTotal()
        {
            Phone.Launch();
            Phone.Touch("tap btnIn");

            string screen = Phone.Touch("tap btnOut");

            MyWorkDay stored = MyWorkDay.Load(DateTime.Today);
            var expected = new MyWorkDay { AttendanceDay = DateTime.Today, AttendanceTime = stored.AttendanceTime, LeaveTime = stored.LeaveTime };
            expected.CalculateTime();
            Assert.Equal(expected.TotalTime, stored.TotalTime);
            Assert.Contains("lblOut: " + stored.LeaveTime.Value.ToString("HH:mm:ss") + "\n  lblDiffTime: " + stored.TotalTime.Value.ToString("HH:mm:ss") + "\n", screen);
            Assert.Contains("btnOut: Out (disabled)\n", screen);
        }

        [Fact]
        public void CalculateTimeGivesTheSpanAsATimeOfDay()
        {
            DateTime day = new DateTime(2013, 3, 4);
            // 8.25 to 16.75 is 8.5 hours, returned as 08:30 on that day. 8.25 to 33.25 is 25
            // hours, which comes back as 01:00 on the same day, so only the part within 24 hours
            // is kept.
            Assert.Equal(day.AddHours(8.5), Day(day, 8.25, 16.75).TotalTime);
            Assert.Equal(day.AddHours(1), Day(day, 8.25, 33.25).TotalTime);
            Assert.Null(Day(day, 8.25, null).TotalTime);
        }

        [Fact]
        public void WorkSheetListsTheTappedMonth()
        {
            Phone.Launch();
            Store(Day(new DateTime(2013, 3, 1), 8, 16), Day(new DateTime(2013, 3, 29), 9, null), Day(new DateTime(2013, 4, 1), 8, 16));

            Assert.StartsWith("WorkSheet\n", Phone.Touch("menu work sheet"));
            // The sheet opens on 2013, as the next-year button gives 2014.
            Assert.Contains("txtYear: 2014\n", Phone.Touch("tap btnNextYear"));
            Assert.Contains("txtYear: 2013\n", Phone.Touch("tap btnPreviousYear"));
            string screen = Phone.Touch("tap Mar");

            Assert.Contains("panoramaTitle: showing [Mar-2013]\n", screen);
            // Rows come after a header row and use HH:mm. The 29th has no clock-out, so its OUT
            // and work hours are blank, and the April day is not listed.
            Assert.EndsWith("item2: [Mar-2013]\n  lblDate: Day\n  lblAtt: IN\n  lblLeave: OUT\n  lblTime: Work Hours\n"
                + "  lblDate: Fri 01/03/2013\n  lblAtt: 08:00\n  lblLeave: 16:00\n  lblTime: 08:00\n"
                + "  lblDate: Fri 29/03/2013\n  lblAtt: 09:00\n  lblLeave: \n  lblTime: \n", screen);
            // A month with no stored days shows only the header row.
            Assert.EndsWith("item2: [Feb-2013]\n  lblDate: Day\n  lblAtt: IN\n  lblLeave: OUT\n  lblTime: Work Hours\n", Phone.Touch("tap Feb"));
        }

        [Fact]
        public void OfficialWorkHoursOpens()
        {
            Phone.Launch();

            Assert.Equal("OfficialHours\n  official work hours\n", Phone.Touch("menu official work hours"));
        }

        [Fact]
        public void MonthMenusPageChangesOnlyTheYear()
        {
            Phone.Launch();
            string opened = Phone.Touch("open /MonthMenusPage.xaml");

            Assert.Contains("txtYear: 2014\n", Phone.Touch("tap btnNextYear"));
            // Going back a year gives exactly the screen first shown, and tapping a month on this
            // page leaves it unchanged.
            Assert.Equal(opened, Phone.Touch("tap btnPreviousYear"));
            Assert.Equal(opened, Phone.Touch("tap Jun"));
        }

        [Fact]
        public void MyWorkDayStoresLoadsAndDeletesDays()
        {
            DateTime day = new DateTime(2013, 3, 4);
            Store(Day(day, 8, null), Day(day.AddDays(1), 8, 17));

            MyWorkDay update = Day(day, 8, 18);
            update.Save();
            Day(day.AddDays(2), 9, 10).Save();
            Assert.Equal(day.AddHours(18), MyWorkDay.Load(day).LeaveTime);
            Assert.Equal(3, MyWorkDay.GetWorkDays().Count);
            // Load matches the stored day exactly, so the same date an hour later finds nothing.
            Assert.Null(MyWorkDay.Load(day.AddHours(1)));

            // The range includes its start and excludes its end, so the day two days on is left
            // out.
            Assert.Equal(new[] { day, day.AddDays(1) }, MyWorkDay.GetWorkDays(day, day.AddDays(2)).Select(d => d.AttendanceDay));
            // Add refuses a second row for a day already stored, while Save above updated that day
            // in place and inserted the new one.
            Assert.Throws<InvalidOperationException>(() => Day(day, 7, null).Add());

            MyWorkDay.Delete(day);
            Assert.Null(MyWorkDay.Load(day));
            Assert.Equal(2, MyWorkDay.GetWorkDays().Count);
        }
    }
}
