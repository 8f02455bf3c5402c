/*
 * Exercises MainForm end to end against the callhistory database on the local PostgreSQL server.
 * Each test first sets the rows of phone.CallHistory through Save. It then either opens the form
 * and reads its list back with Loaded and Listed, or invokes the private update handler and checks
 * the table with Saved. The update test also writes a tab-separated call log file and points
 * CALL_LOG at it, so the form reads its new calls from that file. Every test replaces the table's
 * content first rather than relying on what another test left there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace CallHistoryViewer.Tests
{
    public class MainFormTests
    {
        const string Database = "Host=localhost;Database=callhistory;Username=phone_user;Password=sql";
        /// <summary>
        /// Private fields and methods of MainForm are reached through reflection with these flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // Empties phone.CallHistory, then saves each call: start, end, connected, outgoing, name, number.
        static void Save(params object[][] calls)
        {
            using (var conn = new NpgsqlConnection(Database))
            {
                conn.Open();
                // Deleting first leaves exactly the calls passed in; Save() with no arguments just
                // empties the table.
                new NpgsqlCommand("DELETE FROM phone.CallHistory", conn).ExecuteNonQuery();
                foreach (object[] call in calls)
                {
                    var cmd = new NpgsqlCommand("INSERT INTO phone.CallHistory (StartTime, EndTime, IsConnected, "
                        + "IsOutgoing, CallerName, CallerNumber) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", conn);
                    for (int i = 0; i < call.Length; i++)
                        cmd.Parameters.AddWithValue("p" + i, call[i] ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        static List<string> Saved()
        {
            var calls = new List<string>();
            using (var conn = new NpgsqlConnection(Database))
            {
                conn.Open();
                // Each row becomes "start name", e.g. "2009-03-13 09:00:00 Ann", oldest first, so
                // assertions can list the calls in order.
                using (var reader = new NpgsqlCommand("SELECT StartTime, CallerName FROM phone.CallHistory "
                    + "ORDER BY StartTime", conn).ExecuteReader())
                    while (reader.Read())
                        calls.Add(reader.GetDateTime(0).ToString("yyyy-MM-dd HH:mm:ss") + " " + reader.GetString(1));
            }
            return calls;
        }

        static DateTime At(int day, int hour, int minute, int second = 0)
        {
            // Every test call falls in March 2009; only the day and the time vary.
            return new DateTime(2009, 3, day, hour, minute, second);
        }

        // Each row of the form's CallList, as the texts of its columns.
        static string[][] Listed(MainForm form)
        {
            // CallList is a private field of the form, so it is read by reflection.
            var list = (ListView)typeof(MainForm).GetField("CallList", Private).GetValue(form);
            return list.Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray())
                .ToArray();
        }

        static string[][] Loaded()
        {
            using (var form = new MainForm())
            {
                // The list is read after Show, so whatever the form fills in while being shown is
                // included.
                form.Show();
                return Listed(form);
            }
        }

        [Fact]
        public void StartListsSavedCallsInStartTimeOrder()
        {
            Save(new object[] { At(14, 14, 5), At(14, 14, 7, 30), 1, 1, "Ann", "555-0100" },
                new object[] { At(13, 9, 0), At(13, 9, 1), 1, 0, "Bo", "555-0199" });

            string[][] rows = Loaded();

            // Bo starts a day before Ann, so Bo comes first though saved second. Ann's call from
            // 14:05:00 to 14:07:30 shows as 00:02:30, and 14:05 shows as 02:05 PM.
            Assert.Equal(new[] { "09-03-13 09:00 AM", "00:01:00", "IN", "Bo", "555-0199" }, rows[0]);
            Assert.Equal(new[] { "09-03-14 02:05 PM", "00:02:30", "OUT", "Ann", "555-0100" }, rows[1]);
        }

        [Fact]
        public void TypeIsOutWhenOutgoingInWhenConnectedElseMiss()
        {
            // The first call is outgoing but not connected and still shows OUT, so the outgoing
            // flag wins. The second has neither flag and shows MISS.
            Save(new object[] { At(1, 9, 0), At(1, 9, 0), 0, 1, "A", "1" },
                new object[] { At(2, 9, 0), At(2, 9, 0), 0, 0, "B", "2" });

            Assert.Equal(new[] { "OUT", "MISS" }, Loaded().Select(row => row[2]));
        }

        [Fact]
        public void NoNameLeavesNameEmptyAndNoNumberAddsNoColumn()
        {
            Save(new object[] { At(1, 9, 0), At(1, 9, 0), 1, 1, null, "555-0100" },
                new object[] { At(2, 9, 0), At(2, 9, 0), 1, 1, "Ann", null });

            string[][] rows = Loaded();

            // A null name still gives a column, with empty text.
            Assert.Equal(new[] { "", "555-0100" }, rows[0].Skip(3));
            // A null number drops the last column, leaving date, duration, type and name.
            Assert.Equal(4, rows[1].Length);
        }

        [Fact]
        public void UpdateSavesOnlyCallsStartedAfterTheNewestSavedOne()
        {
            // Emptying the table means the newest saved call can only come from the log.
            Save();
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("CALL_LOG", log);
            File.WriteAllLines(log, new[] {
                "2009-03-13 09:00:00\t2009-03-13 09:01:00\t1\t1\t0\t0\t0\tAnn\t555-0100",
                "2009-03-14 14:05:00\t2009-03-14 14:07:30\t1\t1\t1\t0\t0\t\t555-0199" });
            using (var form = new MainForm())
            {
                form.Show();
                MethodInfo update = typeof(MainForm).GetMethod("UpdateMenuItem_Click", Private);

                update.Invoke(form, new object[] { null, EventArgs.Empty });
                // The second log line has an empty name field, so its row shows nothing after the
                // space.
                Assert.Equal(new[] { "2009-03-13 09:00:00 Ann", "2009-03-14 14:05:00 " }, Saved());

                // Bo starts at 10:00 on the 14th, before the newest saved start of 14:05 that day.
                // It is skipped even though it is new in the log, while Cy on the 15th is saved.
                File.AppendAllLines(log, new[] {
                    "2009-03-14 10:00:00\t2009-03-14 10:01:00\t1\t1\t0\t0\t0\tBo\t555-0101",
                    "2009-03-15 08:00:00\t2009-03-15 08:01:00\t1\t1\t0\t0\t0\tCy\t555-0102" });
                update.Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Equal(new[] { "2009-03-13 09:00:00 Ann", "2009-03-14 14:05:00 ", "2009-03-15 08:00:00 Cy" },
                    Saved());
                Assert.Equal(3, Listed(form).Length);

                // Under a device culture whose AM/PM designators are not English, an afternoon
                // call is saved at its own time.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // German uses 24-hour times with no AM/PM designators, so a 15:00 start tests the
                // time handling.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                File.AppendAllLines(log, new[] { "2009-03-16 15:00:00\t2009-03-16 15:01:00\t1\t1\t0\t0\t0\tDi\t555-0103" });
                try
                {
                    update.Invoke(form, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    // The culture is restored even if the update throws, so the assertion and
                    // later tests run under the usual culture.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal("2009-03-16 15:00:00 Di", Saved().Last());
            }
        }

        [Fact]
        public void WebServiceServesTheSavedCalls()
        {
            Save(new object[] { At(14, 14, 5), At(14, 14, 7, 30), 1, 1, "Ann", "555-0100" });
            // The form is opened once before the page is fetched.
            Loaded();

            string page = null;
            for (int tries = 0; page == null; tries++)
            {
                try
                {
                    page = new WebClient().DownloadString("http://localhost:8888/");
                }
                catch (WebException) when (tries < 40)
                {
                    Thread.Sleep(250);
                }
            }
            Assert.Contains("<td>Ann</td>", page);
        }
    }
}
