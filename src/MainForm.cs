using System;
using System.Windows.Forms;
using log4net;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// The main window: the server, the output folder, the mailboxes (one a line, each both the
    /// mailbox name and the logon user) and the export options that ExportToPst takes.
    /// </summary>
    public partial class MainForm : Form
    {
        public static ILog Logger = LogManager.GetLogger("MainForm class");

        public MainForm()
        {
            InitializeComponent();
            Instance = this;
        }

        public static MainForm Instance { get; private set; }

        /// <summary>The window that alerts are shown on.</summary>
        public IWin32Window AlertOwner
        {
            get { return this; }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                ConversionState.AlertShown = false;
                StatusReport statusReport = new StatusReport();
                statusReport.Show(this);
                // The mailboxes run one after another on this thread: ExportToPst updates the
                // StatusReport through its Invoke and pumps messages with DoEvents.
                foreach (string name in txtMailboxes.Lines)
                {
                    if (name.Trim().Length == 0)
                        continue;
                    ExportToPst export = new ExportToPst(statusReport);
                    export.IncludeMails = chkMails.Checked;
                    export.IncludeContacts = chkContacts.Checked;
                    export.IncludeCalendar = chkCalendar.Checked;
                    export.IncludeJournal = chkJournal.Checked;
                    export.IncludeTasks = chkTasks.Checked;
                    export.IncludeNotes = chkNotes.Checked;
                    export.UseDateFilter = chkDateFilter.Checked;
                    export.FromDate = txtFromDate.Text;
                    export.ToDate = txtToDate.Text;
                    export.DeleteAfterExport = chkDeleteAfterExport.Checked;
                    // There is no licence in this program: it always runs as the demo.
                    export.ConvertMailboxToPst(name, txtOutputFolder.Text, txtServer.Text, name, chkIncludeDumpster.Checked, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("MainForm class btnExport_Click() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
    }
}
