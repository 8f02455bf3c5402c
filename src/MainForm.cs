using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using System.Diagnostics;

using WindowsMobile6;
using WindowsMobile6.Phone;

using iAnywhere.Data.SQLAnywhere;

namespace CallHistoryViewer
{
    /// <summary>
    /// This is the main form for Call History Viewer and is where you start the 
    /// web service and update the database with new information on the call logs.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private bool dbServiceStarted;

        public MainForm()
        {
            // Needed for Windows Form Designer support.
            InitializeComponent();
        }


        /// <summary>
        /// This handler will be called at the launching of the application. It 
        /// will initially load the call history from the database into the 
        /// CallList ListView of the application. It also starts the web 
        /// service. 
        /// </summary>
        /// <param name="sender"> 
        /// An object referencing the Call History Viewer form.
        /// </param>
        /// <param name="e">
        /// Not used. 
        /// </param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            WaitForm waitDialog = new WaitForm();
            waitDialog.Message.Text = "Loading your saved call history from the "
                + "database. Please wait...";

            waitDialog.Visible = true;
            waitDialog.Refresh();

            // Start the web service.
            Process dbService = new Process();
            dbService.StartInfo.FileName = "\\Program Files\\SQLAny10\\dbsrv10.exe";
            dbService.StartInfo.Arguments = 
                "\"\\Program Files\\SA10 Call History Viewer\\callhistory.db\"" +
                " -qw -x tcpip -xs http(port=8888)";

            // The database server is started on the first call to this handler only; the reload
            // after each update uses the running server.
            if (!dbServiceStarted)
            {
                dbService.Start();
                dbServiceStarted = true;
            }

            string query = "SELECT StartTime, EndTime, IsConnected, "
                + "IsOutgoing, CallerName, CallerNumber "
                + "FROM PHONE.CallHistory ORDER BY StartTime";

            // Each handler opens its own connection and closes it before returning.
            SAConnection conn = new SAConnection("DBF=\"\\Program Files\\SA10 Call History Viewer\\callhistory.db\";UID=phone_user;PWD=sql");
            conn.Open();

            SACommand cmd = new SACommand(query, conn);
            SADataReader reader = cmd.ExecuteReader();

            // Load the ListView with the call history from the database.
            while (reader.Read())
            {
                ListViewItem call = new ListViewItem();
                // Format shows the date and a 12-hour clock, e.g. 09-03-14 02:05 PM, with no
                // seconds.
                call.Text = reader.GetDateTime(0).ToString("yy-MM-dd hh:mm tt");
                // Duration is EndTime minus StartTime as a TimeSpan, e.g. 14:05:00 to 14:07:30
                // gives 00:02:30.
                call.SubItems.Add(reader.GetDateTime(1).Subtract(reader.GetDateTime(0)).ToString());
                bool isConnected = reader.GetBoolean(2);
                bool isOutgoing = reader.GetBoolean(3);

                string type = "???";

                // Outgoing wins over the connected flag, so an outgoing call that never connected
                // still shows as OUT.
                if (isOutgoing)
                {
                    type = "OUT";
                }
                else if (!isOutgoing && isConnected)
                {
                    type = "IN";
                }
                else
                {
                    // Only incoming calls that never connected reach this branch and show as MISS.
                    type = "MISS";
                }

                call.SubItems.Add(type);
                
                // A NULL name becomes an empty sub-item so the Number value still lands in the
                // fifth column.
                if (!reader.IsDBNull(4))
                {
                    call.SubItems.Add(reader.GetString(4));
                }
                else
                {
                    call.SubItems.Add("");
                }
                
                // A NULL number adds no sub-item; it is the last column, so nothing after it
                // shifts.
                if (!reader.IsDBNull(5))
                {
                    call.SubItems.Add(reader.GetString(5));
                }

                CallList.Items.Add(call);
            }

            reader.Close();
            conn.Close();

            waitDialog.Visible = false;
        }


        /// <summary>
        /// This handler handles the event of clicking the Update Menu Item. It
        /// will update the call log database with new caller logs that have not
        /// been recorded yet. 
        /// </summary>
        /// <param name="sender">
        /// An object referencing the Update Menu Item. 
        /// </param>
        /// <param name="e">
        /// Not used. 
        /// </param> 
        private void UpdateMenuItem_Click(object sender, EventArgs e)
        {
            WaitForm waitDialog = new WaitForm();

            waitDialog.Message.Text = "Updating your saved call history database "
                + "from your phone's internal logs. Please wait...";
                                      
            waitDialog.Visible = true;
            waitDialog.Refresh();

            SAConnection conn = new SAConnection("DBF=\"\\Program Files\\SA10 Call History Viewer\\callhistory.db\";UID=phone_user;PWD=sql");
            conn.Open();

            string query = "SELECT TOP 1 StartTime FROM PHONE.CallHistory "
                + "ORDER BY StartTime DESC";

            SACommand cmd = new SACommand(query, conn);
            
            // With an empty table this stays at MinValue, so every log entry counts as new on the
            // first update.
            DateTime lastStartTime = DateTime.MinValue; 

            // If entry found, save to a variable.
            if (cmd.ExecuteScalar() != null)
            {
                // The query runs a second time here to take the value the null check already saw.
                lastStartTime = (DateTime)cmd.ExecuteScalar();
            }

            // Look for new entries in the database and update.
            foreach (CallLogEntry entry in CallLog.Entries)
            {
                // Only entries strictly later than the newest saved start time are inserted; one
                // with exactly that time is skipped.
                if (entry.StartTime > lastStartTime)
                {
                    query = "INSERT INTO PHONE.CallHistory (StartTime, EndTime, "
                        + "IsConnected, IsEnded, IsOutgoing, IsRoaming, "
                        + "CallerID, CallerName, CallerNumber)";

                    query += " VALUES('";
                    // Times are written as yyyy-MM-dd with a 12-hour clock and AM/PM, e.g.
                    // 2009-03-14 02:05:00 PM, in the invariant culture whatever the device's.
                    query += entry.StartTime.ToString("yyyy-MM-dd hh:mm:ss tt", CultureInfo.InvariantCulture) + "', '";
                    query += entry.EndTime.ToString("yyyy-MM-dd hh:mm:ss tt", CultureInfo.InvariantCulture) + "', ";
                    query += (entry.IsConnected ? 1 : 0).ToString() + ", ";
                    query += (entry.IsEnded ? 1 : 0).ToString() + ", ";
                    query += (entry.IsOutgoing ? 1 : 0).ToString() + ", ";
                    query += (entry.IsRoaming ? 1 : 0).ToString() + ", ";
                    query += ((int)entry.CallerID) + ", ";
                    query += "?, ";
                    query += "?)";
                                                                                                
                    cmd = new SACommand(query, conn);
                    // Name and number go in as parameters, with null mapped to an empty string.
                    cmd.Parameters.AddWithValue("CallerName", entry.CallerName ?? "");
                    cmd.Parameters.AddWithValue("CallerNumber", entry.CallerNumber ?? "");
                    cmd.ExecuteNonQuery();
                }
            }

            conn.Close();
            waitDialog.Visible = false;

            // Reset and reload the call history.
            CallList.Items.Clear();
            // Clearing first matters because the load handler appends rows to the list without
            // removing existing ones.
            MainForm_Load(null, null);
        }


        /// <summary>
        /// This handler handles the event of launching the web service view of 
        /// the call history database. It launches from Internet Explorer for 
        /// Mobile 6.
        /// </summary>
        /// <param name="sender">
        /// An object referencing the Launch Menu Item. 
        /// </param>
        /// <param name="e">
        /// Not used. 
        /// </param> 
        private void LaunchMenuItem_Click(object sender, EventArgs e)
        {
            // Start Internet Explorer.
            Process browser = new Process();
            browser.StartInfo.UseShellExecute = true;
            browser.StartInfo.FileName = "iexplore";
            // Port 8888 must match the http(port=8888) option passed to the server in the load
            // handler.
            browser.StartInfo.Arguments = "http://localhost:8888";

            browser.Start();
        }
    }
}
