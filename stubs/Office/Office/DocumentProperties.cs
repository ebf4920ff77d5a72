// Stand-in for the Office core document properties (Microsoft.Office.Core DocumentProperty, DocumentProperties,
// MsoDocProperties): a document's built-in and custom properties kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }

    /// <summary>One document property, in the accessor form the interop assembly gives it.</summary>
    public interface DocumentProperty
    {
        /// <summary>
        /// Application is always null and Creator (declared next) is always 0 in this stub; in
        /// Office they give the host application object and its creator code.
        /// </summary>
        object get_Application();
        int get_Creator();
        void Delete();
        string get_LinkSource();
        void set_LinkSource(string value);
        bool get_LinkToContent();
        void set_LinkToContent(bool value);
        string get_Name();
        void set_Name(string value);
        object get_Parent();
        MsoDocProperties get_Type();
        void set_Type(MsoDocProperties value);
        object get_Value();
        void set_Value(object value);
    }

    public class DocumentProperties : IEnumerable
    {
        readonly List<DocumentProperty> items = new List<DocumentProperty>();
        public int Count { get { return items.Count; } }

        /// <summary>1-based index or the property's name (case-insensitive); an unknown name throws.</summary>
        public DocumentProperty this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    DocumentProperty p = items.Find(i => string.Equals(i.get_Name(), (string)Index, StringComparison.OrdinalIgnoreCase));
                    if (p == null) throw new ArgumentException("Invalid procedure call or argument: " + Index);
                    return p;
                }
                return items[Convert.ToInt32(Index) - 1];
            }
        }

        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            if (items.Exists(i => string.Equals(i.get_Name(), Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A property named " + Name + " already exists");
            Property p = new Property(this) { name = Name, linkToContent = LinkToContent, value = Value, linkSource = LinkSource as string };
            // A Type passed as a plain number rather than this enum is ignored here, and the
            // property becomes a string. Office takes the numeric value and requires Type when
            // LinkToContent is false.
            p.type = Type is MsoDocProperties ? (MsoDocProperties)Type : MsoDocProperties.msoPropertyTypeString;
            items.Add(p);
            return p;
        }

        internal void Remove(DocumentProperty p) { items.Remove(p); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        class Property : DocumentProperty
        {
            readonly DocumentProperties owner;
            internal string name, linkSource; internal bool linkToContent; internal object value; internal MsoDocProperties type;
            internal Property(DocumentProperties owner) { this.owner = owner; }
            public object get_Application() { return null; }
            public int get_Creator() { return 0; }
            public void Delete() { owner.Remove(this); }
            public string get_LinkSource() { return linkSource; }
            public void set_LinkSource(string v) { linkSource = v; }
            public bool get_LinkToContent() { return linkToContent; }
            public void set_LinkToContent(bool v) { linkToContent = v; }
            public string get_Name() { return name; }
            public void set_Name(string v) { name = v; }
            public object get_Parent() { return owner; }
            public MsoDocProperties get_Type() { return type; }
            public void set_Type(MsoDocProperties v) { type = v; }
            public object get_Value() { return value; }
            public void set_Value(object v) { value = v; }
        }
    }
}
