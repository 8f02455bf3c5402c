using System.Windows.Forms;

namespace CallHistoryViewer
{
    /// <summary>
    /// A small form that asks the user to wait while the call history is loaded or updated; its
    /// caller sets the text of Message.
    /// </summary>
    public partial class WaitForm : System.Windows.Forms.Form
    {
        public WaitForm()
        {
            // Needed for Windows Form Designer support.
            InitializeComponent();
        }
    }
}
