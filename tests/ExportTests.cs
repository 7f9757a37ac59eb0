/*
 * Runs whole exports against XML mailbox files in a fresh temporary folder for each test. xUnit
 * builds a new instance per test, so the constructor copies the sample server files into
 * work\server before every test and Dispose deletes the whole folder afterwards. Each test may
 * first add a mailbox with WriteMailbox, then runs Export or ExportFromMainForm. It then checks
 * the written .pst XML through Folder and Subjects, or reads the log text added since the test
 * began through LogSince.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using PrinoVex.ExportImportMigration;
using Xunit;

// The forms, ConversionState and CopyMail's .msg file in the temp folder are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrinoVex.ExportMigration.Tests
{
    /// <summary>
    /// The jobs, run as the program runs them: ExportToPst on a real StatusReport, the Redemption
    /// stand-in, and the sample server folder from stubs/ copied to a folder of the test's own.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test its own folder, so leftover files from an
        /// earlier test cannot affect the next one.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string server, output;

        public ExportTests()
        {
            server = Path.Combine(work, "server");
            output = Path.Combine(work, "out");
            Directory.CreateDirectory(server);
            Directory.CreateDirectory(output);
            // The sample files are read from beside the test assembly, and only the copies are
            // changed; a later WriteMailbox call for the same name overwrites its copy.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-server")))
                File.Copy(file, Path.Combine(server, Path.GetFileName(file)));
            // ConversionState.AlertShown is static and outlives a test instance, and
            // MissingOutputFolder sets it to true, so it is reset here before every test.
            ConversionState.AlertShown = false;
        }

        public void Dispose()
        {
            // The recursive delete removes the server copies together with every .pst written
            // under out.
            Directory.Delete(work, true);
        }

        #region helpers
        /// <summary>Exports one mailbox as MainForm does, every item type ticked unless options say otherwise.</summary>
        private StatusReport Export(string name, Action<ExportToPst> options = null, bool dumpster = false, string folder = null)
        {
            StatusReport report = new StatusReport();
            report.Show();
            ExportToPst export = new ExportToPst(report);
            // All six types are ticked before options runs, so a test's callback only has to
            // untick what it leaves out, as Export_CopiesTheMailboxTreeOfTheTickedTypes does with
            // the journal.
            export.IncludeMails = export.IncludeContacts = export.IncludeCalendar = true;
            export.IncludeJournal = export.IncludeTasks = export.IncludeNotes = true;
            options?.Invoke(export);
            // A null folder means the shared output folder; MissingOutputFolder passes a subfolder
            // that does not exist.
            export.ConvertMailboxToPst(name, folder ?? output, server, name, dumpster, true);
            return report;
        }

        /// <summary>Fills the main window's fields and clicks Export.</summary>
        private void ExportFromMainForm(params string[] mailboxes)
        {
            MainForm form = new MainForm();
            form.Show();
            // The form's string indexer returns null for an unknown control name, so renaming a
            // control on MainForm makes these helpers throw NullReferenceException.
            form.Controls["txtServer"].Text = server;
            form.Controls["txtOutputFolder"].Text = output;
            ((TextBox)form.Controls["txtMailboxes"]).Lines = mailboxes;
            ((Button)form.Controls["btnExport"]).PerformClick();
        }

        private void WriteMailbox(string name, string inboxItems)
        {
            // The layout matches what LogonExchangeMailbox reads: a root holding store elements,
            // each containing its folder tree.
            File.WriteAllText(Path.Combine(server, name + ".xml"), "<mailbox><store name=\"Mailbox - " + name + "\" kind=\"skPrimaryExchangeMailbox\">"
                + "<folder name=\"Top of Information Store\"><folder name=\"Inbox\">" + inboxItems + "</folder></folder></store></mailbox>");
        }

        private static string Mail(string received, string subject)
        {
            // ReceivedTime is written in ISO form, which the (DateTime?) attribute cast in
            // RDOMail.ReceivedTime parses.
            return "<item MessageClass=\"IPM.Note\" ReceivedTime=\"" + received + "\" Subject=\"" + subject + "\" />";
        }

        /// <summary>The folder at path (names joined with \) below the IPM root of output/pst.pst.</summary>
        private XElement Folder(string pst, string path)
        {
            XElement folder = XElement.Load(Path.Combine(output, pst + ".pst")).Element("folder");
            foreach (string name in path.Split('\\'))
                folder = folder.Elements("folder").Single(child => (string)child.Attribute("name") == name);
            return folder;
        }

        private static string[] Subjects(XElement folder)
        {
            // Only direct item children are read, in document order, so the assertions also check
            // order, and deleted elements are ignored.
            return folder.Elements("item").Select(item => (string)item.Attribute("Subject")).ToArray();
        }

        /// <summary>The log file that App.config's log4net section names, configured as ExportToPst does.</summary>
        private static string LogFile
        {
            get
            {
                // Single requires exactly one FileAppender in the configuration; zero or two
                // throws.
                XmlConfigurator.Configure();
                return LogManager.GetRepository().GetAppenders().OfType<FileAppender>().Single().File;
            }
        }

        private static string LogSince(long start)
        {
            // FileShare.ReadWrite lets the file be opened while log4net may still hold it open for
            // writing.
            using (FileStream log = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // start is the length measured before the export; if the log was 1200 bytes,
                // reading begins at byte 1200 and returns only this test's lines.
                log.Position = start;
                return new StreamReader(log).ReadToEnd();
            }
        }
        #endregion

        [Fact]
        public void Start_ExportWritesAPstForEachMailboxListed()
        {
            ExportFromMainForm("alice", "bob");

            // Order matters here: Subjects keeps the order of the items in each written Inbox.
            Assert.Equal(new[] { "Quarterly figures", "Lunch on Friday?", "Planning meeting" }, Subjects(Folder("alice", "Inbox")));
            Assert.Equal(new[] { "Hello Bob" }, Subjects(Folder("bob", "Inbox")));
        }

        [Fact]
        public void Export_CopiesTheMailboxTreeOfTheTickedTypes()
        {
            Export("alice", export => export.IncludeJournal = false);

            XElement pst = XElement.Load(Path.Combine(output, "alice.pst"));
            Assert.Equal("alice", (string)pst.Attribute("name"));
            Assert.Equal(new[] { "Welcome to the mailbox" }, Subjects(pst.Element("folder")));
            Assert.Equal(new[] { "Project kick-off" }, Subjects(Folder("alice", @"Inbox\Projects")));
            Assert.Equal(new[] { "Spam offer" }, Subjects(Folder("alice", "Deleted Items")));
            // A class outside CopyMail's list goes through the .msg file and keeps its class and properties.
            XElement meeting = Folder("alice", "Inbox").Elements("item").Last();
            // The meeting request is the last Inbox item. Its class and Body must survive the
            // copy.
            Assert.Equal("IPM.Schedule.Meeting.Request", (string)meeting.Attribute("MessageClass"));
            Assert.Equal("Room 4, Tuesday at ten.", (string)meeting.Attribute("Body"));
            // ...and writes nothing beside the program, whose folder the user may not be able to write to.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "import.msg")));
            // Each type that stays ticked gets its own standard folder with its items.
            Assert.Equal(new[] { "Dentist" }, Subjects(Folder("alice", "Calendar")));
            Assert.Equal("bob@example.org", (string)Folder("alice", "Contacts").Elements("item").First().Attribute("Email1Address"));
            Assert.Equal(new[] { "Send the report" }, Subjects(Folder("alice", "Tasks")));
            Assert.Equal("Buy milk", (string)Folder("alice", "Notes").Element("item").Attribute("Body"));
            Assert.Empty(Folder("alice", "Journal").Elements("item"));
            // Neither the public folders store nor a Dumpster folder is exported.
            Assert.DoesNotContain(pst.Descendants("folder"), folder => (string)folder.Attribute("name") == "Announcements" || (string)folder.Attribute("name") == "Dumpster");
        }

        [Fact]
        public void Progress_MovesTheMailboxRowWithItsTotalsToTheCompletedGrid()
        {
            long logStart = new FileInfo(LogFile).Length;
            StatusReport report = Export("bob");

            Assert.Empty(report.grdvwCurrent.Rows);
            DataGridViewRow row = Assert.Single(report.grdvwComplete.Rows.Cast<DataGridViewRow>());
            // The first cell is the mailbox name and the next six are totals kept as strings.
            Assert.Equal(new object[] { "bob", "1", "1", "1", "0", "0", "0" }, row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
            // Neither pattern may appear in the log lines written during this export.
            Assert.DoesNotMatch(@"addInitialRow|Status\(\) :", LogSince(logStart));
        }

        [Fact]
        public void ExistingPst_IsKeptAndANumberedOneWritten()
        {
            // The existing file is not XML, so the test also shows it is neither read nor
            // replaced.
            File.WriteAllText(Path.Combine(output, "bob.pst"), "kept");
            Export("bob");

            Assert.Equal("kept", File.ReadAllText(Path.Combine(output, "bob.pst")));
            // The numbered file name is also the new store's name attribute.
            Assert.Equal("bob(1)", (string)XElement.Load(Path.Combine(output, "bob(1).pst")).Attribute("name"));
            Assert.Equal(new[] { "Hello Bob" }, Subjects(Folder("bob(1)", "Inbox")));
        }

        [Fact]
        public void DateFilter_ExportsTheMailsReceivedFromFromDateToToDate()
        {
            // Boundary trace: with ToDate 2026-03-31, 00:00:00 that day is kept but 00:00:01 is
            // not, and 23:59:59 on Feb 28 falls before FromDate.
            WriteMailbox("carol", Mail("2026-02-28T23:59:59", "before") + Mail("2026-03-01T00:00:00", "first day") + Mail("2026-03-31T00:00:00", "last day") + Mail("2026-03-31T00:00:01", "after"));
            Export("carol", export => { export.UseDateFilter = true; export.FromDate = "2026-03-01"; export.ToDate = "2026-03-31"; });

            Assert.Equal(new[] { "first day", "last day" }, Subjects(Folder("carol", "Inbox")));
        }

        [Fact]
        public void DateFilter_WithAnUnparsableDate_SkipsTheMailsAndLogsItInTheLogFile()
        {
            long logStart = new FileInfo(LogFile).Length;
            WriteMailbox("carol", Mail("2026-03-01T00:00:00", "in March"));
            // An unparsable FromDate must export no mail and leave the error line below in the
            // log.
            Export("carol", export => { export.UseDateFilter = true; export.FromDate = "not a date"; export.ToDate = "2026-03-31"; });

            Assert.Empty(Folder("carol", "Inbox").Elements("item"));
            Assert.Contains("ERROR ExportToPst class - ExportToPst Class ExportMails() For Loop Mails Iteration", LogSince(logStart));
        }

        [Fact]
        public void Dumpster_CopiesEachMailFoldersRecoverableItemsUnderDumpster()
        {
            Export("alice", dumpster: true);

            // Recoverable items are expected under a Dumpster folder, mirroring their source
            // folder's name.
            Assert.Equal(new[] { "Old newsletter" }, Subjects(Folder("alice", @"Dumpster\Inbox")));
        }

        [Fact]
        public void DeleteAfterExport_HardDeletesTheExportedMailsFromTheMailbox()
        {
            // The May mail lies outside the filter and must stay in the mailbox, while the three
            // March mails are exported and then removed.
            WriteMailbox("carol", Mail("2026-03-05T10:00:00", "one") + Mail("2026-03-06T10:00:00", "two") + Mail("2026-05-01T10:00:00", "outside the filter") + Mail("2026-03-07T10:00:00", "three"));
            Export("carol", export => { export.DeleteAfterExport = true; export.UseDateFilter = true; export.FromDate = "2026-03-01"; export.ToDate = "2026-03-31"; });

            Assert.Equal(new[] { "one", "two", "three" }, Subjects(Folder("carol", "Inbox")));
            XElement inbox = XElement.Load(Path.Combine(server, "carol.xml")).Descendants("folder").Single(folder => (string)folder.Attribute("name") == "Inbox");
            Assert.Equal(new[] { "outside the filter" }, Subjects(inbox));
            // No deleted elements remain, so the exported mails were removed outright rather than
            // kept as recoverable items.
            Assert.Empty(inbox.Elements("deleted"));
        }

        [Fact]
        public void DemoLimit_TheStartExportsAtMostFiftyItemsAFolder()
        {
            // Sixty mails go in, and the start from MainForm is expected to write only fifty of
            // them.
            WriteMailbox("carol", string.Concat(Enumerable.Range(1, 60).Select(number => Mail("2026-03-01T00:00:00", "mail " + number))));
            ExportFromMainForm("carol");

            Assert.Equal(50, Folder("carol", "Inbox").Elements("item").Count());
        }

        [Fact]
        public void MissingMailbox_ExportsNothingAndMovesItsRowToTheCompletedGrid()
        {
            StatusReport report = Export("nobody");

            // AddPSTStore writes the file as soon as the store is added, so nobody.pst exists even
            // though it holds no items.
            Assert.Empty(XElement.Load(Path.Combine(output, "nobody.pst")).Descendants("item"));
            Assert.Equal("nobody", Assert.Single(report.grdvwComplete.Rows.Cast<DataGridViewRow>()).Cells[0].Value);
        }

        [Fact]
        public void MissingOutputFolder_WritesNoPstAndExportsNothing()
        {
            // The constructor resets this flag to false, so only this test starts with it set.
            ConversionState.AlertShown = true;
            StatusReport report = Export("bob", folder: Path.Combine(output, "missing"));

            // The export must not create the missing output folder, and no mailbox row may reach
            // the completed grid.
            Assert.False(Directory.Exists(Path.Combine(output, "missing")));
            Assert.Empty(report.grdvwComplete.Rows);
        }
    }
}
