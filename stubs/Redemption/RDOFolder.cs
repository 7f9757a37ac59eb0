// Stand-in for Redemption's folders (see RDOSession.cs). A folder is a <folder> element: its name,
// its default item type (0 mail, 1 appointment, 2 contact, 3 task, 4 journal, 5 note), its <item>
// elements, its recoverable items as <deleted> elements, and its subfolders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Redemption
{
    public enum rdoDefaultFolders
    {
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13
    }

    public interface IRDOFolder2
    {
        string FolderPath { get; }
    }

    public class RDOFolder
    {
        internal readonly XElement Element;

        internal RDOFolder(XElement element)
        {
            Element = element;
        }

        public string Name
        {
            get { return (string)Element.Attribute("name"); }
        }

        public int DefaultItemType
        {
            get { return (int?)Element.Attribute("type") ?? 0; }
        }

        public RDOFolders Folders
        {
            get { return new RDOFolders(Element); }
        }

        public RDOItems Items
        {
            get { return new RDOItems(Element, "item"); }
        }

        public RDODeletedItems DeletedItems
        {
            get { return new RDODeletedItems(Element); }
        }

        /// <summary>Copies the folder with its items and subfolders; recoverable items stay behind.</summary>
        public void CopyTo(RDOFolder folder)
        {
            XElement copy = new XElement(Element);
            copy.Descendants("deleted").Remove();
            folder.Element.Add(copy);
        }
    }

    public class RDOFolder2 : RDOFolder, IRDOFolder2
    {
        internal RDOFolder2(XElement element) : base(element)
        {
        }

        /// <summary>\\store name\folder\subfolder: the names below the IPM root, whose own path is \\store name.</summary>
        public string FolderPath
        {
            get
            {
                string path = "";
                XElement folder = Element;
                for (; folder.Parent.Name == "folder"; folder = folder.Parent)
                    path = "\\" + (string)folder.Attribute("name") + path;
                return "\\\\" + (string)folder.Parent.Attribute("name") + path;
            }
        }
    }

    public class RDOSearchFolder : RDOFolder2
    {
        private readonly List<RDOFolder> searchContainers = new List<RDOFolder>();

        internal RDOSearchFolder(XElement element) : base(element)
        {
        }

        public List<RDOFolder> SearchContainers
        {
            get { return searchContainers; }
        }
    }

    public class RDOFolders : IEnumerable
    {
        private readonly XElement parent;

        internal RDOFolders(XElement parent)
        {
            this.parent = parent;
        }

        public int Count
        {
            get { return parent.Elements("folder").Count(); }
        }

        /// <summary>Counts from 1; an index out of range throws.</summary>
        public RDOFolder this[int index]
        {
            get { return new RDOFolder2(parent.Elements("folder").ElementAt(index - 1)); }
        }

        /// <summary>type is an rdoDefaultFolders value, as the enum or an int.</summary>
        public RDOFolder Add(string name, object type)
        {
            if (Find(name) != null)
                throw new COMException("A folder named " + name + " already exists");
            int itemType = 0;
            switch ((rdoDefaultFolders)Convert.ToInt32(type))
            {
                case rdoDefaultFolders.olFolderCalendar: itemType = 1; break;
                case rdoDefaultFolders.olFolderContacts: itemType = 2; break;
                case rdoDefaultFolders.olFolderTasks: itemType = 3; break;
                case rdoDefaultFolders.olFolderJournal: itemType = 4; break;
                case rdoDefaultFolders.olFolderNotes: itemType = 5; break;
            }
            XElement folder = new XElement("folder", new XAttribute("name", name), new XAttribute("type", itemType));
            parent.Add(folder);
            return new RDOFolder2(folder);
        }

        internal XElement Find(string name)
        {
            return parent.Elements("folder").FirstOrDefault(folder => string.Equals((string)folder.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator()
        {
            return parent.Elements("folder").Select(folder => new RDOFolder2(folder)).ToList().GetEnumerator();
        }
    }
}
