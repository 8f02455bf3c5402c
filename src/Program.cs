using System;
using System.Windows.Forms;

namespace CallHistoryViewer
{
    /// <summary>
    /// Entry class that only runs MainForm on the message loop; the form's Load handler does all
    /// startup work.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Instantiate the form to viewing the call log database.
            Application.Run(new MainForm());
        }
    }
}
