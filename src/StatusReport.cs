using System.Windows.Forms;

namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Progress of an export: a row a mailbox in grdvwCurrent while it runs (mailbox, then the mail,
    /// contact, calendar, journal, task and note counts), moved to grdvwComplete with its totals.
    /// </summary>
    public partial class StatusReport : Form
    {
        public StatusReport()
        {
            InitializeComponent();
        }
    }
}
