/*
 * Defines the LINQ to SQL context for the app's local database, with typed tables for MyWorkDay
 * and OfficialWorkDay rows. MainPage calls CreateDataBase before any record is read, so the
 * database file exists before a table is queried.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Data.Linq;

namespace AttendanceApp.Classes
{
    public class AttendanceDataContext : DataContext
    {
        /// <summary>
        /// The isostore: prefix places the database file in the app's isolated storage.
        /// </summary>
        public static string ConnectionString = "isostore:/AttendanceDB.sdf";

        public static void CreateDataBase()
        {
            using (AttendanceDataContext db =
                new AttendanceDataContext(ConnectionString))
            {
                // Creation happens only when the file is absent, so repeated calls leave existing
                // data in place.
                if (!db.DatabaseExists())
                {
                    db.CreateDatabase();
                }
            }

        }


        public AttendanceDataContext(string connectionString)
            : base(connectionString)
        { }

        public Table<MyWorkDay> MyWorkDays
        {
            get
            {
                return this.GetTable<MyWorkDay>();
            }
        }

        public Table<OfficialWorkDay> OfficalWorkDays
        {
            get
            {
                return this.GetTable<OfficialWorkDay>();
            }
        }
    }
}
