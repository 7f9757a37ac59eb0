/*
 * Exports one Exchange mailbox into a new Unicode PST file through Redemption RDO sessions, one
 * session for the PST and one for the mailbox. ConvertMailboxToPst creates the PST, picking a free
 * file name, adds a status row, optionally adds a Dumpster folder, and then lets
 * LogonToExchangeMailbox walk every non-public store. Each top-level folder goes, by its default
 * item type, to a recursive iteration method. That method first recreates the folder's path in the
 * PST and stores it in the shared targetFolder field, then copies the folder's items there.
 * Per-type counters grow as items are copied and reach the status grids through
 * statusReport.Invoke. The public properties choose item types, an inclusive received-date range
 * and whether mails are hard-deleted from the server after copying; demo mode caps each folder at
 * 50 copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Redemption;
using log4net;
using PrinoVex;
using System.Diagnostics;
using PrinoVex.ExportImportMigration;
using PrinoVex.ExportMigration.Properties;
using PrinoVex.Gadgets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
namespace PrinoVex.ExportImportMigration
{
    /// <summary>
    /// Keeps all state for one mailbox export in instance fields that many methods share. The most
    /// important is targetFolder, which is set for each source folder before its items are copied.
    /// </summary>
    internal class ExportToPst
    {
        #region global variables
        /// <summary>
        /// Running total of items hard-deleted by DeleteMailboxFolderMails, which adds each
        /// folder's item count before deleting. GetSubFolderItemCount copies it into mailCount when
        /// deleteMode is 1.
        /// </summary>
        int deletedMailCount;
        
        /// <summary>
        /// Static, so every instance writes to the same log4net logger; the constructor loads the
        /// XML configuration before the first export writes to it.
        /// </summary>
        public static ILog Logger = log4net.LogManager.GetLogger("ExportToPst class");
        /// <summary>
        /// Static, so the same lock object is shared by every instance in the process.
        /// </summary>
        private static object syncRoot = new object();
        private StatusReport statusReport;
        /// <summary>
        /// Item type codes compared with RDOFolder.DefaultItemType: mail 0, appointment 1, contact
        /// 2, task 3, journal 4, note 5. They drive the dispatch in LogonToExchangeMailbox, the
        /// counter chosen in AddFolderItemCount and the folder type chosen in GetDefaultFolderType.
        /// </summary>
        private const int MailItem = 0, AppointmentItem = 1, ContactItem = 2, TaskItem = 3, JournalItem = 4, NoteItem = 5;
        #region variables
        /// <summary>
        /// Set from the dumpster argument of ConvertMailboxToPst. When true, the PST gets a
        /// top-level Dumpster folder, and the DeletedItems of each exported mail folder are copied
        /// into a subfolder of it.
        /// </summary>
        bool includeDumpster;
        /// <summary>
        /// Per-type totals that are shown in the current grid and copied to the completed grid by
        /// RemoveRowStatus. They are instance fields, so they add up over every store of the
        /// mailbox. deleteMode is set to 1 at logon when DeleteAfterExport is true, and to 0
        /// otherwise.
        /// </summary>
        int keepMailCount=0, mailCount = 0, contactCount = 0, calendarCount = 0, journalCount = 0, taskCount = 0, noteCount = 0, deleteMode = 0;
        /// <summary>
        /// Each include flag is checked twice, once in the folder dispatch of
        /// LogonToExchangeMailbox and again inside the ExportX method of its type. Both checks must
        /// be true for items of that type to be copied.
        /// </summary>
        public bool includeNotes = false, useDateFilter = false, includeMails = false, includeContacts = false, includeJournal = false, includeCalendar = false,
            includeTasks = false,deleteAfterExport=false;
        /// <summary>
        /// fromDate and toDate are kept as text and parsed with DateTime.Parse for every item while
        /// useDateFilter is set. Each item's ReceivedTime is compared with them, and both ends of
        /// the range are inclusive.
        /// </summary>
        public string optionValue = null, fromDate = null, toDate = null;
        /// <summary>
        /// Filled by ConvertMailboxToPst. mailboxName labels the row in AddFolderItemCount, and
        /// outputFolder is the directory CreatePst writes the PST into.
        /// </summary>
        string mailboxName, serverName, mailboxTitle, outputFolder;
        //exchange varaibles
        #region exchange objects
        RDOSession pstSession = null, exchangeSession = null;
        /// <summary>
        /// The store being walked in LogonToExchangeMailbox. After the loop it holds the last
        /// non-public store, which ReleaseResources releases.
        /// </summary>
        RDOStore currentStore = null;
        /// <summary>
        /// targetFolder is set by CreateMailTypeFolders to the PST copy of the current source
        /// folder, and every copy method writes into it. dumpsterFolder is the top-level Dumpster
        /// folder and dumpsterTarget its subfolder for the folder being processed. foundFolder is
        /// the output slot GetFolderInstance writes a match into.
        /// </summary>
        RDOFolder dumpsterFolder = null, rootFolder = null, dumpsterTarget = null, targetFolder = null,
            parentFolder = null, subFolder = null, foundFolder = null;
        /// <summary>
        /// The PST store opened in pstSession. Its IPMRootFolder is the root for all recreated
        /// folders, and its Name is removed from or put back into folder paths when they are
        /// matched.
        /// </summary>
        RDOPstStore pstStore = null;
        RDOSearchFolder searchFolder = null;
        /// <summary>
        /// The DeletedItems collection of whichever folder was processed last; each dumpster step
        /// reassigns it.
        /// </summary>
        RDODeletedItems deletedItems = null;
        #endregion
        /// <summary>
        /// When true, every per-folder copy loop stops once 50 items have been handled in that
        /// folder.
        /// </summary>
        bool isDemo = false;
        #endregion
        /// <summary>
        /// Each property reads and writes the public field of the same name, so setting the field
        /// or the property has the same effect.
        /// </summary>
        public bool IncludeNotes
        { get { return includeNotes; } set { includeNotes = value; } }
        public bool UseDateFilter
        { get { return useDateFilter; } set { useDateFilter = value; } }
        public string OptionValue
        { get { return optionValue; } set { optionValue = value; } }
        public string FromDate
        { get { return fromDate; } set { fromDate = value; } }
        public string ToDate
        { get { return toDate; } set { toDate = value; } }
        public bool IncludeMails
        { get { return includeMails; } set { includeMails = value; } }
        public bool IncludeContacts
        { get { return includeContacts; } set { includeContacts = value; } }
        public bool IncludeJournal
        { get { return includeJournal; } set { includeJournal = value; } }
        public bool IncludeCalendar
        { get { return includeCalendar; } set { includeCalendar = value; } }
        public bool IncludeTasks
        { get { return includeTasks; } set { includeTasks = value; } }
        public bool DeleteAfterExport
        { get { return deleteAfterExport; } set { deleteAfterExport = value; } }
        #endregion
        #region [Constructor]
        /// <summary>
        /// Loads the log4net settings and keeps the StatusReport, whose two grids and Invoke method
        /// carry all progress updates.
        /// </summary>
        public ExportToPst(StatusReport statusReport)
        {
            log4net.Config.XmlConfigurator.Configure();
            this.statusReport = statusReport;
        }

        #endregion
        #region Export To Pst Operation
        /// <summary>
        /// Runs one whole export in order: CreatePst, AddInitialRow, the optional Dumpster folder,
        /// then LogonToExchangeMailbox, which copies the data and moves the status row. It finishes
        /// by saving the PST, logging both sessions off and releasing the COM objects. name is used
        /// both for the PST file and for the status row. Every exception is logged here and not
        /// rethrown, so the caller gets no failure result.
        /// </summary>
        public void ConvertMailboxToPst(string name, string folder, string server, string user, bool dumpster, bool demo)
        {
            try
            {
                // The arguments are stored before CreatePst runs, because CreatePst reads
                // outputFolder and the later steps read isDemo and includeDumpster.
                isDemo = demo;
                includeDumpster = dumpster;
                mailboxName = name;
                 serverName = server;
                 outputFolder = folder;
                
                // Nothing else runs when the PST cannot be created. The Exchange logon and the save
                // are skipped, and only the PST session is logged off and released.
                if (CreatePst(name))// Create Pst file with subtitle accordingly
                {
                    // The row must exist before the mailbox walk, because the status updates find
                    // it by name and RemoveRowStatus moves it at the end.
                    AddInitialRow(name);
                    if (includeDumpster)
                        CreateDumpsterFolder();
                    LogonToExchangeMailbox(name, server,user, includeDumpster);
                    try
                    {
                        // Save writes the PST store. If it fails, the failure is logged and the
                        // logoff and release below still run.
                        if (pstStore != null)
                            this.pstStore.Save();
                    }
                    catch (Exception ex)
                    {

                        Logger.Error("ExportToPst Class convertMailboxToPst()[RemovePstFromOutlook] : " + ex.Message);
                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                    }
                    GC.Collect();
                    // LoggedOn is checked before each Logoff. LogonToExchangeMailbox creates
                    // exchangeSession even when its own logon fails, so the check can run without
                    // a null test.
                    if (exchangeSession.LoggedOn)
                        exchangeSession.Logoff();
                    if (pstSession.LoggedOn)
                        pstSession.Logoff();
                    // Runs after both logoffs, so the COM references are dropped only once the
                    // sessions are no longer needed.
                    ReleaseResources();
                }
                else if (pstSession != null && pstSession.LoggedOn)
                {
                    pstSession.Logoff();
                    ReleaseResources();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class convertMailboxToPst() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #region share methods release resources
        /// <summary>
        /// Calls Marshal.ReleaseComObject on each held RDO object that is not null: the current
        /// store, the PST store and both sessions. Each call lowers the reference count of that
        /// object's runtime callable wrapper. An exception stops the remaining releases and is
        /// logged.
        /// </summary>
        private void ReleaseResources()
        {
            try
            {
                if (currentStore != null)
                {
                    Marshal.ReleaseComObject(currentStore);
                }
                if (pstStore != null)
                {
                    Marshal.ReleaseComObject(pstStore);
                }
                if (pstSession != null)
                {
                    Marshal.ReleaseComObject(pstSession);
                }
                if (exchangeSession != null)
                {
                    Marshal.ReleaseComObject(exchangeSession);
                }
                // Only the two store fields are cleared here. The session fields keep their
                // references.
                currentStore = null;
                pstStore = null;
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class releaseResources() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion
        #region Pst Creation method with default and increamented subtitle
        /// <summary>
        /// Opens a new RDO session with Logon() and no arguments, then adds a Unicode PST named
        /// after the mailbox in outputFolder. If name.pst already exists, GetNewPstName supplies
        /// name(n) instead, and the same text becomes the store's display name. ValidateIPMTree
        /// makes the standard folder tree exist in the new store. Returns true on success and false
        /// on any exception; a COMException also raises the alert described below.
        /// </summary>
        private bool CreatePst(string name)
        {
            bool created = true;
            string pstName = null;
            try
            {
                pstName = name;
                // Example: outputFolder D:\Out and name Sales give D:\Out\Sales.pst.
                string pstPath = Path.Combine(this.outputFolder, pstName + ".pst");
                if (File.Exists(pstPath))
                {
                    pstName = GetNewPstName(this.outputFolder, pstName);
                    pstPath = Path.Combine(this.outputFolder, pstName + ".pst");
                }
                this.pstSession = new RDOSession();
                this.pstSession.Logon();
                // The store is added to pstSession, so every later folder lookup by path goes
                // through that session.
                this.pstStore = (RDOPstStore)this.pstSession.Stores.AddPSTStore(pstPath, rdoStoreType.olStoreUnicode, pstName);
                this.pstStore.ValidateIPMTree();
                created = true;
            }
            catch (COMException mErr)
            {
                // The alert is shown only once across all mailboxes in the run.
                // ConversionState.AlertShown is checked and set under syncRoot for that reason.
                lock (syncRoot)
                {
                    if (!ConversionState.AlertShown)
                    {
                        ConversionState.AlertShown = true;
                        Util.ShowAlert(MainForm.Instance.AlertOwner, "Error", "Microsoft outlook account not configured properly", Choice.OK, IconType.ERROR);
                    }
                }
                Logger.Error("ExportToPstUsrCntrl class btnLogOn_Click() : " + mErr.Message);
                Logger.Error("Stack Strace ::" + mErr.StackTrace);
                created = false;
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class createPst() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
                created = false;
            }
            return created;
        }
        #endregion
        #region preMigration process create dumpster folder
        private void CreateDumpsterFolder()
        {
            try
            {
                dumpsterFolder = pstStore.IPMRootFolder.Folders.Add("Dumpster", rdoDefaultFolders.olFolderInbox);
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class createDumpsterFolder() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion

        #region share create create pst subtitle name algorithm
        /// <summary>
        /// Tries name(1) up to name(99) in folder and returns the first whose .pst file does not
        /// exist. Example: if Sales.pst and Sales(1).pst exist, it returns Sales(2). If all 99
        /// candidates exist, the last one tried, name(99), is returned.
        /// </summary>
        private string GetNewPstName(string folder, string name)
        {
            string newName = null;
            try
            {
                for (int number = 1; number < 100; number++)
                {
                    // The number goes in parentheses before the extension, so the caller adds
                    // ".pst" afterwards.
                    newName = name + "(" + number + ")";
                    if (!File.Exists(Path.Combine(folder, newName + ".pst")))
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst class -> getNewPstName():  On " + ex.StackTrace + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            return newName;
        }
        #endregion
        #region share create pst subtitle
        /// <summary>
        /// Walks a backslash-separated path below root one segment at a time. For each segment it
        /// reuses a PST folder that GetFolderInstance finds at the same path, and otherwise adds
        /// the segment under the previous one with folderType. It returns the deepest folder
        /// reached. Segments arrive percent-escaped (%5C for backslash, %2F for slash, %25 for
        /// percent), so a name containing a backslash is not split; they are decoded only for Add.
        /// On an outer exception the folder reached so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder CreateFolders(RDOFolder root, string path, int folderType)
        {
            RDOFolder current = null;
            string[] parts = null;
            // folderPath rebuilds the form that GetFolderInstance compares with: two leading
            // backslashes, then a backslash before each segment. For the path Inbox\Projects it
            // becomes \\\Inbox and then \\\Inbox\Projects. That equals an RDO FolderPath such as
            // \\PstName\Inbox\Projects once the store name is removed.
            string folderPath = "\\\\";
            try
            {
                current = root;
                // The split is on raw backslashes, which is why backslashes inside folder names
                // must be escaped before they reach this method.
                parts = path.Split('\\');
                for (int i = 0; i < parts.Length; i++)
                {
                    // foundFolder is cleared each round so that the match from the previous
                    // segment is not taken for this one.
                    this.foundFolder = null;
                    var value = parts[i];
                    folderPath = folderPath + "\\" + value;
                    // The search always starts at root, not at current, and compares the full
                    // path, so a folder with the same name elsewhere in the tree is not reused.
                    this.GetFolderInstance(root, value, folderPath);
                    if (this.foundFolder == null)
                    {
                        try
                        {
                            // Decoding runs in the reverse order of the encoding, with %25 last. A
                            // name that literally contains %5C is stored as %255C and therefore
                            // decodes back to %5C, not to a backslash.
                            value = value.Replace("%5C", "\\");
                            value = value.Replace("%2F", "/");
                            value = value.Replace("%25", "%");
                            this.foundFolder = current.Folders.Add(value, folderType);
                        }
                        catch (Exception)
                        {
                            // If Add fails, for example because the folder already exists under
                            // this parent, the folder is looked up in the PST session by its path
                            // with the PST's name put back after the leading backslashes.
                            this.foundFolder = this.pstSession.GetFolderFromPath("\\\\" + pstStore.Name + folderPath.Substring(2));
                        }
                    }
                    // If both the lookup and Add failed, current becomes null. The next segment's
                    // Add then throws, and that segment is looked up by path in the inner catch.
                    current = foundFolder;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("NsfToPstConversion class -> createFolders() : " + ex.Message);
                Logger.Error("Stack Strace :: " + ex.StackTrace);
            }
            return current;
        }

        #endregion
        #region share create pst subtitle
        /// <summary>
        /// Searches parent's subtree depth-first for a folder whose escaped name equals name and
        /// whose FolderPath, with the PST store name removed, equals path; both comparisons ignore
        /// case. A match is written to foundFolder instead of being returned. The break leaves only
        /// the current level, so the loops of the levels above keep scanning afterwards. An
        /// exception stops that level's scan and is logged.
        /// </summary>
        public void GetFolderInstance(RDOFolder parent, string name, string path)
        {
            try
            {
                // RDO collections are 1-based, so index runs from 1 up to and including Count.
                int index = 1;
                int count = parent.Folders.Count;
                while (index <= count)
                {
                    RDOFolder2 childFolder = (RDOFolder2)parent.Folders[index];
                    var folderName = childFolder.Name;
                    var folderPath = childFolder.FolderPath;
                    // Removing the store name gives the three-backslash form that CreateFolders
                    // builds, e.g. \\PstName\Inbox becomes \\\Inbox.
                    folderPath =  folderPath.Replace(pstStore.Name, "");
                    // The child's name is escaped the same way as in CalculateParentIdOfFolder,
                    // percent first, so it can be compared with an already-escaped segment. Doing
                    // percent first keeps the % that %5C and %2F introduce from being escaped a
                    // second time.
                    folderName = folderName.Replace(@"%", "%25");
                    folderName = folderName.Replace(@"\", "%5C");
                    folderName = folderName.Replace("/", "%2F");
                    if (folderName.Equals(name, StringComparison.OrdinalIgnoreCase) && folderPath.Equals(path, StringComparison.OrdinalIgnoreCase))
                    {
                        foundFolder = (RDOFolder)childFolder;
                        break;
                    }
                    else if (childFolder.Folders.Count > 0)
                    {
                        GetFolderInstance((RDOFolder)childFolder, name, path);
                    }
                    index =  index + 1;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" NsfToPstConversion -> getFolderInstance() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// When contacts are included, copies each item of folder into targetFolder with
        /// RDOMail.CopyTo and counts and reports each copy on the row named name. targetFolder must
        /// already be the matching PST folder, which ExportContactFolderIteration arranges. A
        /// failing item is logged and skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportContacts(RDOFolder folder, string name)
        {
            try
            {
                if (includeContacts)
                {
                    int itemNumber = 1;
                    // The item count is read once before the loop, so items that arrive in the
                    // folder during the loop are not visited.
                    int itemCount = folder.Items.Count;
                    RDOMail mail = null;
                    if (folder.Items.Count > 0)
                    {
                        for (int index = 1; index <= itemCount; index++)
                        {
                            try
                            {
                                mail = folder.Items[index];
                                if (mail != null)
                                {
                                    // itemNumber counts only the successful copies from this
                                    // folder, so the demo cap is per folder. With 120 items,
                                    // copies 1 to 50 run and the 51st round breaks the loop.
                                    if (isDemo && itemNumber > 50)
                                        break;
                                    mail.CopyTo(targetFolder);
                                    contactCount =  contactCount + 1;
                                    try
                                    {
                                        // Invoke runs UpdateContactsStatus with the running total
                                        // as text. A failed update is logged here and does not
                                        // undo the copy.
                                        this.statusReport.Invoke(new ContactsStatusHandler(UpdateContactsStatus), new object[] {contactCount.ToString(), name });
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error("ExportToPst Class ExportContacts() [UPDATING LISTVIEW]: " + ex.Message);
                                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                    itemNumber =  itemNumber + 1;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("ExportToPst Class ExportContacts() For Loop Mails Iteration: " + ex.Message);
                                Logger.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> ExportContacts() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
       #region method Dumpster
        /// <summary>
        /// Recursively copies the DeletedItems of folder and of every subfolder into Dumpster
        /// subfolders named after each source folder, using CreateDumpsterSubFolder. Each copied
        /// item is added to the counter chosen from its message class. Failures on a single item
        /// are ignored without logging; failures for the folder as a whole are logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MigrateDumpster(RDOFolder folder)
        {
            try
            {
                deletedItems = folder.DeletedItems;
                if (deletedItems.Count > 0)
                {
                    try
                    {
                        // A dumpster subfolder is created only when the folder has at least one
                        // deleted item, so folders with none get no entry.
                        dumpsterTarget = CreateDumpsterSubFolder(folder.Name);
                        RDOMail deletedMail = null;
                        for (int index = 1; index <= deletedItems.Count; index++)
                        {
                            try
                            {
                                deletedMail = deletedItems[index];
                                deletedMail.CopyTo(dumpsterTarget);
                                // The message class is uppercased and matched by substring in this
                                // order: contacts and distribution lists, journal (IPM.ACTIVITY),
                                // tasks, appointments and schedule messages, sticky notes;
                                // anything else counts as mail. Example:
                                // IPM.Schedule.Meeting.Request becomes
                                // IPM.SCHEDULE.MEETING.REQUEST and counts as calendar.
                                if (deletedMail.MessageClass.ToUpper().Contains("IPM.CONTACT") || deletedMail.MessageClass.ToUpper().Contains("IPM.DISTLIST"))
                                    contactCount =  contactCount + 1;
                                else if (deletedMail.MessageClass.ToUpper().Contains("IPM.ACTIVITY"))
                                    journalCount =  journalCount + 1;
                                else if (deletedMail.MessageClass.ToUpper().Contains("IPM.TASK") || deletedMail.MessageClass.ToUpper().Contains("REPORT.IPM.TASK"))
                                    taskCount =  taskCount + 1;
                                else if (deletedMail.MessageClass.ToUpper().Contains("IPM.APPOINTMENT") || deletedMail.MessageClass.ToUpper().Contains("IPM.SCHEDULE"))
                                    calendarCount =  calendarCount + 1;
                                else if (deletedMail.MessageClass.ToUpper().Contains("IPM.STICKYNOTE"))
                                    noteCount =  noteCount + 1;
                                else
                                    mailCount =  mailCount + 1;
                            }
                            catch { }
                        }
                    }
                    catch
                    {

                    }
                }
                // Recursion covers the whole subtree; null children are skipped.
                foreach (RDOFolder childFolder in folder.Folders)
                {
                    if (childFolder != null)
                        MigrateDumpster(childFolder);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> migrateDumpster() : " + ex.Message);
                Logger.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Walks every folder below folder depth-first and adds each one's item count through
        /// AddFolderItemCount. That method picks the counter by the folder's own default type, so
        /// the walk counts every included type, not only contacts. folder itself is not counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetExportContactCount(RDOFolder folder)
        {
            
            try
            {
                // Folders.Count is re-read each round; items are only counted here, so the folder
                // list does not change during the walk.
                for (int i = 1; i <= folder.Folders.Count; i++)
                {
                    RDOFolder childFolder = folder.Folders[i];
                    {
                        if (childFolder != null)
                        {
                            AddFolderItemCount(childFolder);
                            GetExportContactCount(childFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> getExportContactCount() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region method Calendar
        /// <summary>
        /// Same loop as ExportContacts, copying calendar items into targetFolder and counting them
        /// in calendarCount. Unlike the other types, a failed status update is swallowed without a
        /// log entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCalendar(RDOFolder folder, string name)
        {
            try
            {
                if (includeCalendar)
                {
                    int itemNumber = 1;
                    int itemCount = folder.Items.Count;
                    RDOMail mail = null;
                    if (folder.Items.Count > 0)
                    {
                        for (int index = 1; index <= itemCount; index++)
                        {
                            try
                            {
                                mail = folder.Items[index];
                                if (mail != null)
                                {
                                    if (isDemo && itemNumber > 50)
                                        break;
                                    // CopyTo on the RDOMail copies the appointment into the
                                    // recreated calendar folder; CopyMail is used only by the mail
                                    // methods.
                                    mail.CopyTo(targetFolder);
                                    calendarCount =  calendarCount + 1;
                                    try
                                    {
                                        statusReport.Invoke(new CalendarStatusHandler(UpdateCalendarStatus), new object[] { calendarCount.ToString(), name });
                                    }
                                    catch (Exception) { }
                                    itemNumber =  itemNumber + 1;
                                }

                            }
                            catch (Exception ex)
                            {
                                Logger.Error("ExportToPst Class ExportCalendar() For Loop Mails Iteration: " + ex.Message);
                                Logger.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> ExportCalendar() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Adds the folder's whole item count to the counter of its default item type when that
        /// type is included, then shows the new total on the mailbox's row. Folders of an excluded
        /// type, or with a type code outside 0 to 5, change nothing. Any exception is ignored. No
        /// items are copied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddFolderItemCount(RDOFolder folder)
        {
            try
            {
                if (folder != null)
                {
                    // Example: a contacts folder reports DefaultItemType 2 (ContactItem); with
                    // includeContacts set and 40 items, contactCount grows by 40.
                    int itemType = folder.DefaultItemType;
                    if (itemType == MailItem)
                    {
                        if (includeMails)
                        {
                            mailCount += folder.Items.Count;
                            statusReport.Invoke(new MailsStatusHandler(UpdateMailsStatus), new object[] { mailCount.ToString(), mailboxName });
                        }
                    }
                    else if (itemType == ContactItem)
                    {
                        if (includeContacts)
                        {
                            contactCount += folder.Items.Count;
                            statusReport.Invoke(new ContactsStatusHandler(UpdateContactsStatus), new object[] { contactCount.ToString(), mailboxName });
                        }
                    }
                    else if (itemType == AppointmentItem)
                    {
                        if (includeCalendar)
                        {
                            calendarCount += folder.Items.Count;
                            statusReport.Invoke(new CalendarStatusHandler(UpdateCalendarStatus), new object[] { calendarCount.ToString(), mailboxName });
                        }
                    }
                    else if (itemType == JournalItem)
                    {
                        if (includeJournal)
                        {
                            journalCount += folder.Items.Count;
                            statusReport.Invoke(new JournalStatusHandler(UpdateJournalStatus), new object[] { journalCount.ToString(), mailboxName });
                        }
                    }
                    else if (itemType == TaskItem)
                    {
                        if (includeTasks)
                        {
                            taskCount += folder.Items.Count;
                            statusReport.Invoke(new TasksStatusHandler(UpdateTasksStatus), new object[] { taskCount.ToString(), mailboxName });
                        }
                    }
                    else if (itemType == NoteItem)
                    {
                        if (includeNotes)
                        {
                            noteCount += folder.Items.Count;
                            statusReport.Invoke(new NotesStatusHandler(UpdateNotesStatus), new object[] { noteCount.ToString(), mailboxName });
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region methods contacts
        /// <summary>
        /// Same depth-first walk as GetExportContactCount. It too counts every included type,
        /// because AddFolderItemCount chooses the counter per folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetExportCalendarCount(RDOFolder folder)
        {
            try
            {
                for (int i = 1; i <= folder.Folders.Count; i++)
                {
                    RDOFolder childFolder = folder.Folders[i];
                    {
                        if (childFolder != null)
                        {
                            AddFolderItemCount(childFolder);
                            GetExportCalendarCount(childFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> getExportCalendarCount() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Same loop as ExportContacts for journal folders, counting into journalCount and
        /// reporting through UpdateJournalStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportJournal(RDOFolder folder, string name)
        {
            try
            {
                    if (includeJournal)
                    {
                        int itemNumber = 1;
                        int itemCount = folder.Items.Count;
                        RDOMail mail = null;
                        if (folder.Items.Count > 0)
                        {
                            for (int index = 1; index <= itemCount; index++)
                            {
                                try
                                {
                                    mail = folder.Items[index];
                                    if (mail != null)
                                    {
                                        // The cap is checked before the copy, so at most 50
                                        // journal items leave this folder in demo mode.
                                        if (isDemo && itemNumber > 50)
                                            break;
                                        mail.CopyTo(targetFolder);
                                        journalCount =  journalCount + 1;
                                        try
                                        {
                                            statusReport.Invoke(new JournalStatusHandler(UpdateJournalStatus), new object[] { journalCount.ToString(), name });
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error("ExportToPst Class ExportJournal() [UPDATING LISTVIEW]: " + ex.Message);
                                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                        itemNumber =  itemNumber + 1;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Logger.Error("ExportToPst Class ExportJournal() For Loop Mails Iteration: " + ex.Message);
                                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> ExportJournal() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Same depth-first walk as GetExportContactCount; every included type is counted, not only
        /// journal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetExportJournalCount(RDOFolder folder)
        {
            try
            {
                for (int i = 1; i <= folder.Folders.Count; i++)
                {
                    RDOFolder childFolder = folder.Folders[i];
                    {
                        if (childFolder != null)
                        {
                            AddFolderItemCount(childFolder);
                            GetExportJournalCount(childFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> getExportJournalCount() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region Task methods contacts
        /// <summary>
        /// Same loop as ExportContacts for task folders, counting into taskCount and reporting
        /// through UpdateTasksStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportTasks(RDOFolder folder, string name)
        {
            try
            {
                    if (includeTasks)
                    {
                        int itemNumber = 1;
                        int itemCount = folder.Items.Count;
                        RDOMail mail = null;
                        if (folder.Items.Count > 0)
                        {
                            for (int index = 1; index <= itemCount; index++)
                            {
                                try
                                {
                                    mail = folder.Items[index];
                                    if (mail != null)
                                    {
                                        if (isDemo && itemNumber > 50)
                                            break;
                                        // CopyTo writes the item into the folder that
                                        // CalculateParentIdOfFolder prepared just before this
                                        // method ran.
                                        mail.CopyTo(targetFolder);
                                        taskCount =  taskCount + 1;
                                        try
                                        {
                                            statusReport.Invoke(new TasksStatusHandler(UpdateTasksStatus), new object[] { taskCount.ToString(), name });
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error("ExportToPst Class ExportTasks() [UPDATING LISTVIEW]: " + ex.Message);
                                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                        itemNumber =  itemNumber + 1;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Logger.Error("ExportToPst Class ExportTasks() For Loop Mails Iteration: " + ex.Message);
                                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> ExportTasks() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Same depth-first walk as GetExportContactCount; every included type is counted, not only
        /// tasks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetExportTaskCount(RDOFolder folder)
        {
            try
            {
                for (int i = 1; i <= folder.Folders.Count; i++)
                {
                    RDOFolder childFolder = folder.Folders[i];
                    {
                        if (childFolder != null)
                        {
                            AddFolderItemCount(childFolder);
                            GetExportTaskCount(childFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> getExportTaskCount() : "+ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Same loop as ExportContacts for note folders, counting into noteCount and reporting
        /// through UpdateNotesStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportNotes(RDOFolder folder, string name)
        {
            try
            {
                if (includeNotes)
                {
                    int itemNumber = 1;
                    int itemCount = folder.Items.Count;
                    RDOMail mail = null;
                    if (folder.Items.Count > 0)
                    {
                        for (int index = 1; index <= itemCount; index++)
                        {
                            try
                            {
                                mail = folder.Items[index];
                                if (mail != null)
                                {
                                    if (isDemo && itemNumber > 50)
                                        break;
                                    mail.CopyTo(targetFolder);
                                    noteCount =  noteCount + 1;
                                    try
                                    {
                                        statusReport.Invoke(new NotesStatusHandler(UpdateNotesStatus), new object[] {noteCount.ToString(), name });
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error("ExportToPst Class ExportNotes() [UPDATING LISTVIEW]: " + ex.Message);
                                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                    itemNumber =  itemNumber + 1;

                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("ExportToPst Class ExportNotes() For Loop Mails Iteration: " + ex.Message);
                                Logger.Error("Stack Strace ::" + ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> ExportNotes() : "+ex.Message);
                Logger.Error("Stack Strace :: "+ex.StackTrace);
            }
        }
        #endregion
        #region methods contacts
        /// <summary>
        /// Same depth-first walk as GetExportContactCount; every included type is counted, not only
        /// notes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetExportNotesCount(RDOFolder folder)
        {
            
            try
            {
                for (int i = 1; i <= folder.Folders.Count; i++)
                {
                    RDOFolder childFolder = folder.Folders[i];
                    {
                        if (childFolder != null)
                        {
                            AddFolderItemCount(childFolder);
                            GetExportNotesCount(childFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(" ExportToPst -> getExportNotesCount() : "+ ex.Message);
                Logger.Error("Stack Strace :: "+ ex.StackTrace);
            }
        }
        #endregion
        #region getting subfolder item count recursively
        /// <summary>
        /// For each direct child of folder, grows the counter of its default item type. When
        /// copyDeleted is set, it also copies the child's DeletedItems into a newly added folder:
        /// under dumpsterFolder for contacts, calendar, journal, tasks and notes, and under target
        /// for mail. It then recurses with created, the last folder it added, as the new target, so
        /// mail subfolders nest under their parent's copy. Only mail folders add their live item
        /// count; the other types count only deleted items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSubFolderItemCount(RDOFolder folder, RDOFolder target, bool copyDeleted)
        {
            try
            {
                RDOFolder created = null;
                foreach (RDOFolder child in folder.Folders)
                {
                    // A child whose type code is outside 0 to 5 matches no case, but its
                    // subfolders are still visited below.
                    switch (child.DefaultItemType)
                    {
                        case ContactItem:
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                contactCount += deletedItems.Count;
                                created = dumpsterFolder.Folders.Add(child.Name, rdoDefaultFolders.olFolderContacts);
                                foreach (RDOContactItem item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                        case AppointmentItem:
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                calendarCount += deletedItems.Count;
                                created = dumpsterFolder.Folders.Add(child.Name, rdoDefaultFolders.olFolderCalendar);
                                foreach (RDOAppointmentItem item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                        case JournalItem:
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                journalCount += deletedItems.Count;
                                created = dumpsterFolder.Folders.Add(child.Name, rdoDefaultFolders.olFolderJournal);
                                foreach (RDOJournalItem item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                        case TaskItem:
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                taskCount += deletedItems.Count;
                                created = dumpsterFolder.Folders.Add(child.Name, rdoDefaultFolders.olFolderTasks);
                                foreach (RDOTaskItem item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                        case NoteItem:
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                noteCount += deletedItems.Count;
                                created = dumpsterFolder.Folders.Add(child.Name, rdoDefaultFolders.olFolderNotes);
                                foreach (RDONoteItem item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                        case MailItem:
                            // When deleteMode is 1, mailCount is first set to deletedMailCount,
                            // the total hard-deleted so far by DeleteMailboxFolderMails.
                            if (deleteMode == 1)
                            {
                                mailCount = deletedMailCount;
                            }
                            
                            if (keepMailCount == 1)
                                mailCount =  mailCount;
                            else
                                mailCount += child.Items.Count;
                            if (copyDeleted)
                            {
                                deletedItems = child.DeletedItems;
                                mailCount += deletedItems.Count;
                                // Mail dumpster folders go under target, the copy made one level
                                // up, not under dumpsterFolder.
                                created = target.Folders.Add(child.Name, rdoDefaultFolders.olFolderInbox);
                                foreach (RDOMail item in deletedItems)
                                    item.CopyTo(created);
                            }
                            break;
                    }
                    if (child.Folders.Count > 0)
                    {
                        GetSubFolderItemCount(child, created, copyDeleted);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class getSubFolderItemCount() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion
        #region listview updation methods
        /// <summary>
        /// Adds the mailbox's row to the current grid: the name in column 0 and the Waiting text in
        /// columns 1 to 6. Those columns later hold the counts of mails, contacts, calendar,
        /// journal, tasks and notes, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddInitialRow(string name)
        {
            try
            {
                this.statusReport.grdvwCurrent.Rows.Add(name, Resources.Waiting, Resources.Waiting, Resources.Waiting, Resources.Waiting, Resources.Waiting, Resources.Waiting);
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class addInitialRow() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Called through statusReport.Invoke with the mail total as text. Application.DoEvents
        /// first processes pending window messages so the form can repaint during the long export.
        /// Then count is written into column 1 of every current-grid row whose first cell equals
        /// name. A row with an empty first cell makes ToString throw; this is logged and ends the
        /// update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMailsStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[1].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateMailsStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same as UpdateMailsStatus, but writes the contact total into column 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateContactsStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[2].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateContactsStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same as UpdateMailsStatus, but writes the calendar total into column 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCalendarStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[3].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateCalenderStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same as UpdateMailsStatus, but writes the journal total into column 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateJournalStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[4].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateJournalStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same as UpdateMailsStatus, but writes the task total into column 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTasksStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[5].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateTasksStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Same as UpdateMailsStatus, but writes the note total into column 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateNotesStatus(string count, string name)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                        row.Cells[6].Value = count;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToExchangeMailBox class updateNotesStatus() : " + ex.Message);
                Logger.Error("Stack Trace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Moves the mailbox's row from the current grid to the completed grid. The new row is
        /// filled from the counter fields, not from the old row's cells, so it always shows the
        /// latest totals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveRowStatus(string name)
        {
            try
            {
                foreach (DataGridViewRow row in statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == name)
                    {
                        statusReport.grdvwComplete.Rows.Add(name, mailCount.ToString(), contactCount.ToString(), calendarCount.ToString(), journalCount.ToString(), taskCount.ToString(), noteCount.ToString());
                        statusReport.grdvwCurrent.Rows.Remove(row);
                        // The loop stops right after the removal, so the enumeration does not
                        // continue over the collection it has just changed.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class removeRowStatus() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion
        #region export methods [MAIN LOGIC FOR EXCHANGE TO PST]
        /// <summary>
        /// Logs a new RDO session on to the mailbox of user, on server when one is given. Then, for
        /// each store that is not a public folder store, it exports the mails at the store's top
        /// level into the PST root and hands each top-level folder to the iteration method of its
        /// type when that type is included. When all stores are done, or when the store list cannot
        /// be read, the row is moved to the completed grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogonToExchangeMailbox(string name, string server , string user,bool dumpster)
        {
            #region getting profile list
            deleteMode = 0;
            try
            {
                // deleteMode is fixed here for the whole run; a value of 1 sends every mail folder
                // through ExportAndDeleteMails instead of ExportMailItems.
                if (deleteAfterExport)
                    deleteMode = 1;
                exchangeSession = new RDOSession();
                try
                {
                    // With an empty user no logon is attempted. A failed logon is only logged, and
                    // reading Stores below then decides whether the export continues.
                    if (!string.IsNullOrEmpty(user))
                    {
                        if (!string.IsNullOrEmpty(server))
                        {
                            this.exchangeSession.LogonExchangeMailbox(user,server);
                        }
                        else
                        {
                            this.exchangeSession.LogonExchangeMailbox(user, null);
                        }
                        
                        Logger.Debug("logon successfull");
                    }
                }
                catch(Exception ex)
                {
                    Logger.Error("ExportToPst Class logonToExchangeMailbox() :" + ex.Message);
                    Logger.Error("Stack Strace : " + ex.StackTrace);
                }

                #endregion
                #region logon to exchange
                
                int storeCount = 0;
                try
                {
                    // If reading the store list throws, the row is moved to the completed grid
                    // with the counts reached so far, and nothing is exported.
                    storeCount = exchangeSession.Stores.Count;
                }
                catch (Exception)
                {
                    this.statusReport.Invoke(new RemoveRowHandler(RemoveRowStatus), new object[] { name });
                    return;
                }
                // Every store except public folders is exported into the same PST. The row is
                // moved to the completed grid once all of them are done.
                foreach (RDOStore store in exchangeSession.Stores)
                {
                    if (store.StoreKind != TxStoreKind.skPublicFolders)
                    {

                        try
                        {
                            // Each non-public store is assigned in turn, so the field ends up
                            // holding the last one.
                            currentStore =  store;
                            try
                            {
                                // Items stored directly in the store's top folder are copied into
                                // the PST's top folder. CalculateParentIdOfFolder is not used for
                                // this level, so targetFolder is set here by hand.
                                if (includeMails && currentStore.IPMRootFolder != null && currentStore.IPMRootFolder.Items.Count > 0)
                                {
                                    targetFolder = pstStore.IPMRootFolder;
                                    if (deleteMode == 1)
                                        ExportAndDeleteMails(currentStore.IPMRootFolder, name);
                                    else
                                        ExportMailItems(currentStore.IPMRootFolder, name);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("ExportToPst Class logonToExchangeMailbox() migrating root mails: " + ex.Message);
                                Logger.Error("Stack Strace ::" + ex.StackTrace);
                            }
                            RDOFolder childFolder = null;
                            // Only the direct children of the top folder are dispatched here; each
                            // iteration method recurses into its own subfolders whatever their
                            // type. Example: a contacts folder inside a mail folder is walked by
                            // ExportFolderIteration, so its items go through CopyMail and count as
                            // mail.
                            int folderCount = currentStore.IPMRootFolder.Folders.Count;
                            for (int index = 1; index <= folderCount; index++)
                            {
                                try
                                {
                                    childFolder = currentStore.IPMRootFolder.Folders[index];
                                    try
                                    {
                                        if (childFolder != null)
                                        {
                                            // A folder whose type code is outside 0 to 5 matches
                                            // no case, and it is skipped together with its
                                            // subfolders.
                                            switch (childFolder.DefaultItemType)
                                            {
                                                case MailItem:
                                                    if (includeMails)
                                                        ExportFolderIteration(childFolder, name);
                                                    break;
                                                case AppointmentItem:
                                                    if (includeCalendar)
                                                        ExportCalendarFolderIteration(childFolder, name);
                                                    break;
                                                case ContactItem:
                                                    if (includeContacts)
                                                        ExportContactFolderIteration(childFolder, name);
                                                    break;
                                                case TaskItem:
                                                    if (includeTasks)
                                                        ExportTaskFolderIteration(childFolder, name);
                                                    break;
                                                case JournalItem:
                                                    if (includeJournal)
                                                        ExportJournalFolderIteration(childFolder, name);
                                                    break;
                                                case NoteItem:
                                                    if (includeNotes)
                                                        ExportNotesFolderIteration(childFolder, name);
                                                    break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error("ExportToPst Class logonToExchangeMailbox() switch for folder DefaultItemtype: " + ex.Message);
                                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Logger.Error("ExportToPst Class logonToExchangeMailbox() For Loop Folder Iteration: " + ex.Message);
                                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                                }

                            }


                        }
                        catch (Exception ex)
                        {
                           Logger.Error("ExportToPst Class logonToExchangeMailbox() :[For Loop] " + ex.Message);
                            Logger.Error("Stack Strace : " + ex.StackTrace);
                        }
                    }
                }
                // Runs after every store has been processed, so the completed row carries the
                // totals from all of them.
                this.statusReport.Invoke(new RemoveRowHandler(RemoveRowStatus), new object[] { name });
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class logonToExchangeMailbox() : " + ex.Message);
                Logger.Error("Stack Strace : " + ex.StackTrace);
            }
            #endregion
        }
        #endregion
        #region Export for distribution list
        /// <summary>
        /// Turns the source folder's default item type into the rdoDefaultFolders value passed to
        /// Folders.Add, so the recreated folder holds the same kind of items. Example: an
        /// appointment folder (type 1) maps to olFolderCalendar. Unknown types and failures both
        /// give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDefaultFolderType(RDOFolder folder)
        {
            int folderType = 0;
            try
            {
                switch (folder.DefaultItemType)
                {
                    case MailItem:
                        folderType = (int)rdoDefaultFolders.olFolderInbox;
                        break;
                    case AppointmentItem:
                        folderType = (int)rdoDefaultFolders.olFolderCalendar;
                        break;
                    case ContactItem:
                        folderType = (int)rdoDefaultFolders.olFolderContacts;
                        break;
                    case TaskItem:
                        folderType = (int)rdoDefaultFolders.olFolderTasks;
                        break;
                    case JournalItem:
                        folderType = (int)rdoDefaultFolders.olFolderJournal;
                        break;
                    case NoteItem:
                        folderType = (int)rdoDefaultFolders.olFolderNotes;
                        break;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return folderType;
        }
        /// <summary>
        /// Recreates folder's path in the PST, which sets targetFolder, copies the folder's items
        /// with ExportJournal, then does the same for each subfolder depth-first. The order
        /// matters: a folder's items are copied while targetFolder still points at its own copy,
        /// before a child call moves it. A failing child is logged and its siblings still run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportJournalFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                
                CalculateParentIdOfFolder(folder);
                ExportJournal(folder, name);

                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    // The subfolder count is read once; copying does not add folders to the
                    // source, so it stays valid for the loop.
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportJournalFolderIteration(childFolder, name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportJournalFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportJournalFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Task counterpart of ExportJournalFolderIteration: prepare targetFolder, copy with
        /// ExportTasks, then recurse into each subfolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportTaskFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                CalculateParentIdOfFolder(folder);

                ExportTasks(folder, name);

                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportTaskFolderIteration(childFolder, name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportTaskFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportTaskFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Contact counterpart of ExportJournalFolderIteration: prepare targetFolder, copy with
        /// ExportContacts, then recurse into each subfolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportContactFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                CalculateParentIdOfFolder(folder);
                ExportContacts(folder, name);
                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportContactFolderIteration(childFolder, name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportContactFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportContactFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Calendar counterpart of ExportJournalFolderIteration: prepare targetFolder, copy with
        /// ExportCalendar, then recurse into each subfolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCalendarFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                CalculateParentIdOfFolder(folder);
                ExportCalendar(folder, name);
                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportCalendarFolderIteration(childFolder, name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportCalendarFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportCalendarFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Notes counterpart of ExportJournalFolderIteration: prepare targetFolder, copy with
        /// ExportNotes, then recurse into each subfolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportNotesFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                CalculateParentIdOfFolder(folder);
                ExportNotes(folder, name);
                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportNotesFolderIteration(childFolder, name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportNotesFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportNotesFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Mail counterpart of ExportJournalFolderIteration. It uses ExportAndDeleteMails when
        /// deleteMode is 1 and ExportMailItems otherwise, and recurses into every subfolder
        /// regardless of that subfolder's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportFolderIteration(RDOFolder folder, string name)
        {
            try
            {
                CalculateParentIdOfFolder(folder);

                if (deleteMode == 1)
                    ExportAndDeleteMails(folder, name);
                else
                    ExportMailItems(folder, name);

                // Delete mode removes only items, not folders, so the subfolder count read here
                // stays valid for the loop.
                if (folder.Folders.Count > 0)
                {
                    int folderCount = folder.Folders.Count;
                    RDOFolder childFolder = null;
                    for (int index = 1; index <= folderCount; index++)
                    {
                        try
                        {
                            childFolder = folder.Folders[index];
                            if (childFolder != null)
                            {
                                ExportFolderIteration(childFolder, name);
                               
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportFolderIteration() : For Loop Folder Iteration " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportFolderIteration() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }


        }
        #endregion
        #region Delete Exchange's Migrated Mails
        /// <summary>
        /// Copies folder under the PST root with RDOFolder.CopyTo. With deleteMode 0 it adds the
        /// folder's own item count to mailCount; with deleteMode 1 it then hard-deletes the items
        /// of folder and of all its subfolders. When includeDumpster is set, each deleted item goes
        /// into a new Dumpster subfolder named after folder, and in delete mode it is hard-deleted
        /// from the server only after CopyMail reports success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportMailsPrevious(RDOFolder folder)
        {
            try
            {
                
                if (deleteMode == 0)
                {
                    folder.CopyTo(pstStore.IPMRootFolder);
                    mailCount += folder.Items.Count;
                }

                

                if (deleteMode == 1)
                {
                    folder.CopyTo(pstStore.IPMRootFolder);
                    DeleteMailboxFolderMails(folder);
                }
                if (includeDumpster)
                {

                    
                    deletedItems = folder.DeletedItems;
                    mailCount += deletedItems.Count;
                    // Relies on CreateDumpsterFolder having set dumpsterFolder. If it is null,
                    // this line throws and the rest of the method is logged as one error.
                    dumpsterTarget = dumpsterFolder.Folders.Add(folder.Name, rdoDefaultFolders.olFolderInbox);
                    foreach (RDOMail deletedMail in deletedItems)
                    {
                        bool copied = CopyMail(deletedMail, dumpsterTarget);
                        if (deleteMode == 1 && copied)
                            deletedMail.Delete(redDeleteFlags.dfHardDelete);
                    }
                   
                }

            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportMails_prev() : " + ex.Message);
                Logger.Error("Stack Strace : " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Hard-deletes every item in folder and, recursively, in each subfolder, adding each
        /// folder's count to deletedMailCount first. The loop runs from the last index down, so a
        /// deletion does not shift the items still to visit; for 3 items it deletes 3, then 2, then
        /// 1. One failing delete ends this folder through the single catch, and its subfolders are
        /// skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteMailboxFolderMails(RDOFolder folder)
        {
            try
            {
                deletedMailCount += folder.Items.Count;
                int itemCount = folder.Items.Count;
                for (int index = itemCount; index > 0; index--)
                {
                    RDOMail item = folder.Items[index];
                    item.Delete(redDeleteFlags.dfHardDelete);
                }
                foreach (RDOFolder childFolder in folder.Folders)
                {
                    DeleteMailboxFolderMails(childFolder);
                }

            }
            #region Catch
            catch(Exception ex)
            {
                Logger.Error("ExportToPst class iterateMailboxFolderDeleteMails_prev() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            #endregion
        }
        #endregion
        #region createMailTypeFolders
        /// <summary>
        /// Sets targetFolder to the PST folder for a source folder. At level 0 it finds or creates
        /// name directly under the PST root; at deeper levels it finds or creates the whole path. A
        /// source folder named Trash is placed in Deleted Items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateMailTypeFolders(int level, string name, string path,int folderType)
        {
            try
            {
                string folderName = name;
                
                if (folderName == "Trash")
                {
                    folderName = "Deleted Items";
                }
                // Cleared first, so a failure below leaves targetFolder null instead of pointing
                // at the previous folder's copy.
                targetFolder = null;
                    
                    if (targetFolder == null)
                    {
                        if (level == 0)
                        {
                            targetFolder = CreateFolders(pstStore.IPMRootFolder, folderName, folderType);
                            // Fallback when CreateFolders returns nothing: the escaped name is
                            // decoded and added straight under the root.
                            if (targetFolder == null)
                            {
                                folderName = folderName.Replace("%5C", "\\");
                                folderName = folderName.Replace("%2F", "/");
                                folderName = folderName.Replace("%25", "%");
                                targetFolder = pstStore.IPMRootFolder.Folders.Add(folderName, folderType);
                            }
                        }
                        else if (level > 0)
                        {
                            string parentPath = null;
                            subFolder = null;
                            parentPath = path;
                            // Replace changes every occurrence of Trash in the path; for example
                            // Trash\Old becomes Deleted Items\Old. Unlike the level-0 name, the
                            // path segments are not escaped.
                            if (parentPath.Contains("Trash"))
                            {
                                parentPath = parentPath.Replace("Trash", "Deleted Items");
                            }
                            // path already ends with the folder itself, so CreateFolders returns
                            // the folder's own copy, not its parent's.
                            targetFolder = CreateFolders(pstStore.IPMRootFolder, parentPath, folderType);
                        }
                    }
                
            }
            catch (Exception ex)
            {
                Logger.Error("NsfToPstConversion class -> createMailTypeFolders() :  On " + ex.StackTrace + ex.Message);
            }
        }
        #endregion
        #region createParentFolder and child folder of mailbox
        /// <summary>
        /// Works out where folder sits below its store's top folder and passes that position to
        /// CreateMailTypeFolders, which sets targetFolder. Every iteration method calls this before
        /// copying. The level is the number of path segments minus one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateParentIdOfFolder(RDOFolder folder)
        {
            try
            {   
                int level = 0;
                var folderName = folder.Name;
                var oldFolderPath = folder.Name;
                try
                {
                    // Worked example: FolderPath \\StoreName\Inbox\Projects; TrimStart gives
                    // StoreName\Inbox\Projects; cutting at the first backslash and trimming again
                    // gives Inbox\Projects; its two segments give level 1. \\StoreName\Inbox gives
                    // Inbox and level 0.
                    oldFolderPath = ((IRDOFolder2)folder).FolderPath;
                    oldFolderPath = oldFolderPath.TrimStart('\\');
                    // If no backslash follows the store name, as for the top folder itself, the
                    // trimmed text is kept whole as a single segment.
                    if (oldFolderPath.IndexOf('\\') > 0)
                    {
                        oldFolderPath = oldFolderPath.Substring( oldFolderPath.IndexOf('\\'));
                    }
                    oldFolderPath = oldFolderPath.TrimStart('\\');

                    var subFolderList = oldFolderPath.Split('\\');
                    if (subFolderList.Length > 0)
                    {
                        level = subFolderList.Length - 1;
                    }
                }
                catch (Exception ex)
                {
                    // If FolderPath cannot be read, level stays 0 and oldFolderPath keeps the
                    // plain name, so the folder is recreated directly under the PST root.
                    Logger.Error("ExportToPst Class calculateParentIDofFolder() parentID calculation: "+ex.Message);
                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                }
                // Percent is escaped first so the % that %5C and %2F introduce is not escaped
                // again. Example: a folder named A/B becomes A%2FB, which CreateFolders turns back
                // into A/B when it adds the folder.
                folderName = folderName.Replace(@"%", "%25");
                folderName = folderName.Replace(@"\", "%5C");
                folderName = folderName.Replace("/", "%2F");
                CreateMailTypeFolders(level, folderName, oldFolderPath, GetDefaultFolderType(folder));
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class calculateParentIDofFolder(): "+ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion
        #region iterateMailboxFolders Mails except inbox, sent items, drafts, junk e-mail
        /// <summary>
        /// Copies each item of folder into targetFolder with CopyMail, after the optional
        /// received-date filter and the demo cap, and counts and reports each one. Then, when
        /// includeDumpster is set, it copies folder's DeletedItems into a Dumpster subfolder named
        /// after it, also counted as mail. Items stay on the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportMailItems(RDOFolder folder, string name)
        {
            try
            {
                int itemNumber = 1;
                // The item count is read once; the loop indexes the live collection from 1.
                int itemCount = folder.Items.Count;
                RDOMail mail = null;
                if (folder.Items.Count > 0)
                {
                    #region migration from public folder
                    for (int index = 1; index <= itemCount; index++)
                    {
                        try
                        {
                            mail = folder.Items[index];
                            if (mail != null)
                            {
                                #region date filter mails from public folder
                                if (useDateFilter)
                                {
                                    // DateTime.Parse runs for every item. If fromDate or toDate
                                    // cannot be parsed, the exception lands in the per-item catch,
                                    // so every item is logged and skipped. Items outside the range
                                    // are skipped with continue and do not count toward the demo
                                    // cap.
                                    if (mail.ReceivedTime >= DateTime.Parse(fromDate) && mail.ReceivedTime <= DateTime.Parse(toDate))
                                    {}
                                    else
                                        continue;
                                }
                                #endregion
                                if (isDemo && itemNumber > 50)
                                    break;
                            #region clone mails from public folder to PST
                                
                                CopyMail(mail, targetFolder);
                                mailCount += 1;
                                try
                                {
                                    this.statusReport.Invoke(new MailsStatusHandler(UpdateMailsStatus), new object[] { mailCount.ToString(), name });
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error("ExportToPst Class ExportMails() [UPDATING LISTVIEW]: " + ex.Message);
                                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                                }
                                itemNumber += 1;
                            #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("ExportToPst Class ExportMails() For Loop Mails Iteration: " + ex.Message);
                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                        }
                    }
                    #endregion
                }

                #region migration from dumpster folders
                try
                {
                    if (includeDumpster)
                    {
                        // A dumpster subfolder is created only when this folder has at least one
                        // deleted item.
                        deletedItems = folder.DeletedItems;

                        if (deletedItems.Count > 0)
                        {
                            RDOMail deletedMail = null;
                            try
                            {
                                dumpsterTarget = CreateDumpsterSubFolder(folder.Name);
                                for (int index = 1; index <= deletedItems.Count; index++)
                                {
                                    try
                                    {
                                        // Item(index) is the same 1-based access as the indexer.
                                        // Deleted items are copied with RDOMail.CopyTo, not with
                                        // CopyMail.
                                        deletedMail = deletedItems.Item(index);
                                        deletedMail.CopyTo(dumpsterTarget);
                                        mailCount += 1;
                                        try
                                        {
                                            this.statusReport.Invoke(new MailsStatusHandler(UpdateMailsStatus), new object[] { mailCount.ToString(), name });
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error("ExportToPst Class ExportMails() [UPDATING LISTVIEW]: " + ex.Message);
                                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error("ExportToPst Class ExportMails() copying dumpster mails: " + ex.Message);
                                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportMails(): " + ex.Message);
                Logger.Error("Stack Strace ::"+ ex.StackTrace);
            }
        }
        #endregion
        #region for deleting exchange's mails
        /// <summary>
        /// Works like ExportMailItems, but after each successful CopyMail the source item is
        /// hard-deleted from the server and only then counted. Items skipped by the date filter, or
        /// whose copy fails, stay on the server. The dumpster step at the end copies deleted items
        /// the same way ExportMailItems does, without deleting them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportAndDeleteMails(RDOFolder folder, string name)
        {
            try
            {
                int itemNumber = 1;
                int itemCount = folder.Items.Count;
                RDOMail mail = null;
                // i is the live index into a collection that shrinks as items are deleted; j
                // counts loop rounds; itemCount keeps the original count as the bound for both.
                int i = 1;
                int j = 1;
                for (; i <= itemCount; i++, j++)
                {
                    try
                    {
                        mail = folder.Items[i];
                        if (mail != null)
                        {
                            #region date filter mails from public folder
                            if (useDateFilter)
                            {
                                if (mail.ReceivedTime >= DateTime.Parse(fromDate) && mail.ReceivedTime <= DateTime.Parse(toDate))
                                { }
                                else
                                    continue;
                            }
                            #endregion

                            if (isDemo && itemNumber > 50)
                                break;
                            // itemNumber grows before the copy, so the demo cap counts items
                            // tried, whether or not their copy succeeds.
                            itemNumber += 1;

                            // The copy is made before the hard delete. CopyMail logs its own
                            // failures and returns false, and then the item stays on the server.
                            if (!CopyMail(mail, targetFolder))
                                continue;

                            try
                            {
                                mail.Delete(redDeleteFlags.dfHardDelete);
                                mailCount += 1;
                                try
                                {
                                    this.statusReport.Invoke(new MailsStatusHandler(UpdateMailsStatus), new object[] { mailCount.ToString(), name });
                                    // A deletion shifts the later items down by one, so i is
                                    // stepped back to visit the same index again. Trace with 3
                                    // items and none filtered: index 1 is deleted three times;
                                    // then Items[1] fails on the empty folder and the catch sees j
                                    // = 4 > 3 and breaks. If the first item is filtered out, i
                                    // moves to 2, index 2 is deleted twice, and Items[2] then
                                    // fails with j = 4.
                                    i--;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error("ExportToPst Class ExportMails() [UPDATING LISTVIEW]: " + ex.Message);
                                    Logger.Error("Stack Strace ::" + ex.StackTrace);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("ExportToPst Class ExportMails() deleting mails from exchange: " + ex.Message);
                                Logger.Error("Stack Strace ::" + ex.StackTrace);
                            }
                            
                        }
                       
                    }
                    catch
                    {
                        // A failed access while j is still within the original count is treated as
                        // one bad item, and the loop moves on to the next index.
                        if (j > itemCount)
                            break;
                    }
                }
                #region migration from dumpster folders
                try
                {
                    if (includeDumpster)
                    {
                        deletedItems = folder.DeletedItems;

                        if (deletedItems.Count > 0)
                        {
                            RDOMail deletedMail = null;
                            try
                            {
                                dumpsterTarget = CreateDumpsterSubFolder(folder.Name);
                                for (int index = 1; index <= deletedItems.Count; index++)
                                {
                                    try
                                    {
                                        deletedMail = deletedItems.Item(index);
                                        deletedMail.CopyTo(dumpsterTarget);
                                        mailCount += 1;
                                        try
                                        {
                                            this.statusReport.Invoke(new MailsStatusHandler(UpdateMailsStatus), new object[] { mailCount.ToString(), name });
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error("ExportToPst Class ExportMails() [UPDATING LISTVIEW]: " + ex.Message);
                                            Logger.Error("Stack Strace ::" + ex.StackTrace);
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error("ExportToPst Class ExportMails() copying dumpster mails: " + ex.Message);
                                        Logger.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
                #endregion


            }
            #region Catch
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class ExportMails(): " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            #endregion
        }
        #endregion
        #region createDumpsterFolder
        /// <summary>
        /// Adds a mail subfolder named name under dumpsterFolder and returns it. When Add throws,
        /// for example because the name is taken, a number is appended and it tries again. The
        /// number is appended to the already changed name, so Inbox is followed by Inbox1, Inbox12
        /// and Inbox123.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder CreateDumpsterSubFolder(string name)
        {
            int suffix = 1;
            bool created = false;
            RDOFolder folder = null;
            try
            {
                // This loop ends when Add returns a non-null folder, or after 99 tries when
                // Add keeps throwing for reasons other than the name; then null is returned.
                do
                {
                    try
                    {
                        folder = dumpsterFolder.Folders.Add(name, rdoDefaultFolders.olFolderInbox);
                        if (folder != null)
                            created = true;
                    }
                    catch
                    {
                        name = name + suffix++;
                    }
                } while (created == false && suffix < 100);
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst Class createDumpsterFolder(): " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
            return folder;
        }
        #endregion
        #region copyMail
        /// <summary>
        /// Creates a new item in folder, copies mail into it, marks it as sent and saves it.
        /// Returns true on success, or false after logging any failure. Items of the listed classes
        /// (plain notes, appointments, tasks, task requests and their replies, contacts) are
        /// created with the same message class and filled by RDOMail.CopyTo. All other classes go
        /// through an MSG file that is imported into a new item of the folder's default type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CopyMail(RDOMail mail, RDOFolder folder)
        {
            try
            {
                RDOFolder2 destination = (RDOFolder2)folder;
                // The comparisons are exact and case-sensitive, so classes such as IPM.Note.SMIME
                // or IPM.Schedule.Meeting.Request take the MSG path.
                if (mail.MessageClass != "IPM.Note" && mail.MessageClass != "IPM.Appointment" && mail.MessageClass != "IPM.Task"
                    && mail.MessageClass != "IPM.TaskRequest.Accept" && mail.MessageClass != "IPM.TaskRequest.Decline"
                    && mail.MessageClass != "IPM.TaskRequest" && mail.MessageClass != "IPM.TaskRequest.Update"
                    && mail.MessageClass != "IPM.Contact" )
                {
                    // Every item on this path uses the same file in the user's temp folder. Two
                    // exports running at once would overwrite each other's file.
                    var msgFileToExport = Path.Combine(Path.GetTempPath(), "import.msg");
                    mail.SaveAs(msgFileToExport, rdoSaveAsType.olMSG);
                    // The new item gets the destination folder's default type; Import then fills
                    // in the saved message.
                    var newItem = destination.Items.Add(destination.DefaultItemType);
                    newItem.Import(msgFileToExport, rdoSaveAsType.olMSG);
                    // Sent is set before the first Save of the new item, so the copy is stored as
                    // a sent or received message and not as a draft.
                    newItem.Sent = true;
                    newItem.Save();
                }
                else
                {
                    RDOMail newMail = destination.Items.Add(mail.MessageClass);
                    mail.CopyTo(newMail);
                    newMail.Sent = true;
                    newMail.Save();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst    ->  copyMail    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return false;
        }
        #endregion
        #region iterateMailboxfolders
        /// <summary>
        /// Walks folder's subtree depth-first and adds every mail-type folder to searchFolder's
        /// search containers. searchFolder must be assigned before this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IterateMailboxFolders(RDOFolder folder)
        {
            try
            {
                foreach (RDOFolder childFolder in folder.Folders)
                {
                    if (childFolder.DefaultItemType == MailItem)
                        searchFolder.SearchContainers.Add(childFolder);
                    if (childFolder.Folders.Count > 0)
                    {
                        IterateMailboxFolders(childFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("ExportToPst class iterateMailboxFolders() : " + ex.Message);
                Logger.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Delegate types passed to statusReport.Invoke. Their signatures match the Update methods,
        /// and RemoveRowHandler matches RemoveRowStatus.
        /// </summary>
        public delegate void NotesStatusHandler(string count, string name);
        public delegate void RemoveRowHandler(string name);
        public delegate void MailsStatusHandler(string count, string name);
        public delegate void JournalStatusHandler(string count, string name);
        public delegate void ContactsStatusHandler(string count, string name);
        public delegate void CalendarStatusHandler(string count, string name);
        public delegate void TasksStatusHandler(string count, string name);
    }
}
