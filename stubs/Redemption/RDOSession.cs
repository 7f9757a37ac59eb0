// Stand-in for the Redemption (RDO) COM library, and for what stands behind it: Outlook's MAPI with
// its PST provider and an Exchange server, none of which can be had here. It does their work on XML
// files. A mailbox is the file <server folder>/<user>.xml, whose <store> elements are the stores
// the logon opens; a PST is one <store> element in a file of its own (the stand-in's XML, not
// Outlook's PST format). Only the members that ExportToPst calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Redemption
{
    public enum rdoStoreType { olStoreUnicode }

    public enum TxStoreKind { skUnknown, skPstUnicode, skPrimaryExchangeMailbox, skPublicFolders }

    public class RDOSession
    {
        private RDOStores stores;
        private XDocument mailbox;
        private string mailboxPath;
        private bool mailboxChanged;

        public bool LoggedOn
        {
            get { return stores != null; }
        }

        public RDOStores Stores
        {
            get
            {
                if (stores == null)
                    throw new COMException("The session is not logged on");
                return stores;
            }
        }

        /// <summary>Opens a session with no stores: PST stores are added to it.</summary>
        public void Logon()
        {
            stores = new RDOStores();
        }

        /// <summary>
        /// The server is a folder holding one file a mailbox; an empty server is the working folder.
        /// </summary>
        public void LogonExchangeMailbox(string user, string server)
        {
            string path = Path.Combine(server ?? "", user + ".xml");
            if (!File.Exists(path))
                throw new COMException("The server " + server + " has no mailbox for " + user);
            mailbox = XDocument.Load(path);
            mailbox.Changed += (sender, e) => mailboxChanged = true;
            mailboxPath = path;
            Logon();
            foreach (XElement store in mailbox.Root.Elements("store"))
                stores.Add(new RDOStore(store));
        }

        /// <summary>What was deleted from the mailbox reaches its file here.</summary>
        public void Logoff()
        {
            if (mailboxChanged)
                mailbox.Save(mailboxPath);
            mailboxChanged = false;
            mailbox = null;
            stores = null;
        }

        public RDOFolder GetFolderFromPath(string path)
        {
            foreach (RDOStore store in Stores)
            {
                foreach (XElement folder in store.Element.Descendants("folder"))
                {
                    RDOFolder2 found = new RDOFolder2(folder);
                    if (string.Equals(found.FolderPath, path, StringComparison.OrdinalIgnoreCase))
                        return found;
                }
            }
            throw new COMException("No folder has the path " + path);
        }
    }

    public class RDOStores : IEnumerable
    {
        private readonly List<RDOStore> stores = new List<RDOStore>();

        public int Count
        {
            get { return stores.Count; }
        }

        internal void Add(RDOStore store)
        {
            stores.Add(store);
        }

        /// <summary>Creates the PST file at once, as an empty store with that display name.</summary>
        public RDOStore AddPSTStore(string path, rdoStoreType type, string displayName)
        {
            XElement store = new XElement("store", new XAttribute("name", displayName), new XAttribute("kind", TxStoreKind.skPstUnicode));
            RDOPstStore pstStore = new RDOPstStore(new XDocument(store).Root, path);
            pstStore.Save();
            stores.Add(pstStore);
            return pstStore;
        }

        public IEnumerator GetEnumerator()
        {
            return stores.GetEnumerator();
        }
    }

    public class RDOStore
    {
        internal readonly XElement Element;

        internal RDOStore(XElement element)
        {
            Element = element;
        }

        public string Name
        {
            get { return (string)Element.Attribute("name"); }
        }

        public TxStoreKind StoreKind
        {
            get
            {
                XAttribute kind = Element.Attribute("kind");
                return kind == null ? TxStoreKind.skUnknown : (TxStoreKind)Enum.Parse(typeof(TxStoreKind), kind.Value);
            }
        }

        /// <summary>The store's first folder; null while a new PST has no IPM tree.</summary>
        public RDOFolder IPMRootFolder
        {
            get
            {
                XElement root = Element.Element("folder");
                return root == null ? null : new RDOFolder2(root);
            }
        }
    }

    public class RDOPstStore : RDOStore
    {
        private static readonly string[] standardFolders = { "Deleted Items", "Inbox", "Outbox", "Sent Items", "Calendar", "Contacts", "Journal", "Notes", "Tasks", "Drafts" };
        private static readonly rdoDefaultFolders[] standardTypes = { rdoDefaultFolders.olFolderInbox, rdoDefaultFolders.olFolderInbox, rdoDefaultFolders.olFolderInbox, rdoDefaultFolders.olFolderInbox,
            rdoDefaultFolders.olFolderCalendar, rdoDefaultFolders.olFolderContacts, rdoDefaultFolders.olFolderJournal, rdoDefaultFolders.olFolderNotes, rdoDefaultFolders.olFolderTasks, rdoDefaultFolders.olFolderInbox };
        private readonly string path;

        internal RDOPstStore(XElement element, string path) : base(element)
        {
            this.path = path;
        }

        /// <summary>Makes the IPM root and the standard folders where they are missing.</summary>
        public void ValidateIPMTree()
        {
            if (Element.Element("folder") == null)
                Element.Add(new XElement("folder", new XAttribute("name", "Top of Personal Folders")));
            RDOFolders folders = IPMRootFolder.Folders;
            for (int i = 0; i < standardFolders.Length; i++)
            {
                if (folders.Find(standardFolders[i]) == null)
                    folders.Add(standardFolders[i], standardTypes[i]);
            }
        }

        public void Save()
        {
            try
            {
                Element.Document.Save(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new COMException("The PST file " + path + " can't be written: " + ex.Message);
            }
        }
    }
}
