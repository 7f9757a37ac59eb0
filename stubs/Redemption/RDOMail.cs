// Stand-in for Redemption's items (see RDOSession.cs). An item is an <item> element (a recoverable
// one a <deleted> element) whose attributes are all its properties: MessageClass, ReceivedTime,
// Sent, Subject, Body and whatever else it carries. A .msg file is the item's element on its own.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Redemption
{
    public enum redDeleteFlags { dfHardDelete }

    public enum rdoSaveAsType { olMSG }

    public class RDOMail
    {
        /// <summary>The message class of each item type, by the type's number.</summary>
        internal static readonly string[] ItemClasses = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" };
        internal readonly XElement Element;
        private readonly XElement folder;

        internal RDOMail(XElement element, XElement folder)
        {
            Element = element;
            this.folder = folder;
        }

        internal static RDOMail Wrap(XElement element, XElement folder)
        {
            string messageClass = (string)element.Attribute("MessageClass") ?? "";
            switch (Array.FindIndex(ItemClasses, itemClass => messageClass.StartsWith(itemClass, StringComparison.OrdinalIgnoreCase)))
            {
                case 1: return new RDOAppointmentItem(element, folder);
                case 2: return new RDOContactItem(element, folder);
                case 3: return new RDOTaskItem(element, folder);
                case 4: return new RDOJournalItem(element, folder);
                case 5: return new RDONoteItem(element, folder);
                default: return new RDOMail(element, folder);
            }
        }

        public string MessageClass
        {
            get { return (string)Element.Attribute("MessageClass"); }
        }

        public DateTime ReceivedTime
        {
            get { return (DateTime?)Element.Attribute("ReceivedTime") ?? DateTime.MinValue; }
        }

        public bool Sent
        {
            get { return (bool?)Element.Attribute("Sent") ?? false; }
            set { Element.SetAttributeValue("Sent", value); }
        }

        /// <summary>Into a folder: a new item there with every property. Onto an item: every property copied over.</summary>
        public void CopyTo(object destination)
        {
            RDOFolder targetFolder = destination as RDOFolder;
            if (targetFolder != null)
                targetFolder.Element.Add(new XElement("item", Element.Attributes()));
            else
            {
                foreach (XAttribute property in Element.Attributes())
                    ((RDOMail)destination).Element.SetAttributeValue(property.Name, property.Value);
            }
        }

        /// <summary>A hard delete removes the item for good, not into the recoverable items.</summary>
        public void Delete(redDeleteFlags flags)
        {
            Element.Remove();
        }

        public void SaveAs(string path, rdoSaveAsType type)
        {
            new XElement("item", Element.Attributes()).Save(path);
        }

        public void Import(string path, rdoSaveAsType type)
        {
            Element.ReplaceAttributes(XElement.Parse(File.ReadAllText(path)).Attributes());
        }

        /// <summary>An item made by Items.Add joins its folder here.</summary>
        public void Save()
        {
            if (Element.Parent == null)
                folder.Add(Element);
        }
    }

    public class RDOContactItem : RDOMail
    {
        internal RDOContactItem(XElement element, XElement folder) : base(element, folder) { }
    }

    public class RDOAppointmentItem : RDOMail
    {
        internal RDOAppointmentItem(XElement element, XElement folder) : base(element, folder) { }
    }

    public class RDOJournalItem : RDOMail
    {
        internal RDOJournalItem(XElement element, XElement folder) : base(element, folder) { }
    }

    public class RDOTaskItem : RDOMail
    {
        internal RDOTaskItem(XElement element, XElement folder) : base(element, folder) { }
    }

    public class RDONoteItem : RDOMail
    {
        internal RDONoteItem(XElement element, XElement folder) : base(element, folder) { }
    }

    public class RDOItems : IEnumerable
    {
        private readonly XElement folder;
        private readonly string elementName;

        internal RDOItems(XElement folder, string elementName)
        {
            this.folder = folder;
            this.elementName = elementName;
        }

        public int Count
        {
            get { return folder.Elements(elementName).Count(); }
        }

        /// <summary>Counts from 1; an index out of range throws.</summary>
        public RDOMail this[int index]
        {
            get { return RDOMail.Wrap(folder.Elements(elementName).ElementAt(index - 1), folder); }
        }

        /// <summary>type is an item type's number or a message class. The item joins the folder on Save.</summary>
        public RDOMail Add(object type)
        {
            string messageClass = type as string ?? RDOMail.ItemClasses[Convert.ToInt32(type)];
            return RDOMail.Wrap(new XElement("item", new XAttribute("MessageClass", messageClass)), folder);
        }

        public IEnumerator GetEnumerator()
        {
            return folder.Elements(elementName).Select(item => RDOMail.Wrap(item, folder)).ToList().GetEnumerator();
        }
    }

    public class RDODeletedItems : RDOItems
    {
        internal RDODeletedItems(XElement folder) : base(folder, "deleted")
        {
        }

        public RDOMail Item(int index)
        {
            return this[index];
        }
    }
}
