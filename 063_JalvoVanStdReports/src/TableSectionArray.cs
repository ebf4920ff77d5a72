// The report table definitions: which class attributes make the columns of a
// report table, split into the sections of the selected object (main), its link and its parent.
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
    /// <summary>The sections of a table: attributes without prefix, with "L." and with "P.".</summary>
    public enum Sections { sMain = 0, sLink = 1, sParent = 2 }

    /// <summary>A table of a report: the admin-setting subject and the title the table is shown under.</summary>
    public class TableSubject
    {
        public TableSubject() { }
        public TableSubject(string sSubject) { Subject = sSubject; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public override string ToString() { return Subject; }
    }

    /// <summary>The attributes of one section by column position, and the class they are read from.</summary>
    public class TableSection
    {
        public TableSection(ISmClass smClass) { SmClass = smClass; }
        public ISmClass SmClass { get; set; }
        public Dictionary<short, string> Attributes { get; } = new Dictionary<short, string>();
    }

    /// <summary>The columns of a report table over its three sections, in column order.</summary>
    public class TableSectionArray
    {
        static readonly string[] s_arrPrefixes = { "", "L.", "P." };
        readonly TableSection[] m_arrSections = new TableSection[3];

        public TableSectionArray(TableSubject oTableSubject, ISmClass[] smClasses)
        {
            TableSubject = oTableSubject;
            Classes = smClasses;
        }

        public TableSubject TableSubject { get; }
        public ISmClass[] Classes { get; private set; }
        /// <summary>A hidden table is neither created nor filled.</summary>
        public bool Hidden { get; set; }
        /// <summary>The table is chosen for the report: the other side of Hidden.</summary>
        public bool Checked { get { return !Hidden; } set { Hidden = !value; } }

        public TableSection this[Sections eSection]
        {
            get { return m_arrSections[(int)eSection]; }
            set { m_arrSections[(int)eSection] = value; }
        }

        /// <summary>The class attribute of the column, or null for a "-" column or a section without class.</summary>
        public ISmClassAttribute this[short nIndex]
        {
            get
            {
                int nSection = SectionOf(nIndex);
                if (nSection < 0) return null;
                TableSection oSection = m_arrSections[nSection];
                string sName = oSection.Attributes[nIndex];
                if (oSection.SmClass == null || sName.StartsWith("-")) return null;
                return oSection.SmClass.Attributes.ItemByName(sName);
            }
        }

        public int AttributesCount
        {
            get
            {
                int nCount = 0;
                foreach (TableSection oSection in m_arrSections)
                    if (oSection != null)
                        foreach (short nIndex in oSection.Attributes.Keys)
                            if (nIndex + 1 > nCount) nCount = nIndex + 1;
                return nCount;
            }
        }

        /// <summary>True once the table has a class to read (named the other way round by its callers).</summary>
        public bool ClassesAreNotInitialized
        {
            get
            {
                if (Classes == null) return false;
                foreach (ISmClass smClass in Classes) if (smClass != null) return true;
                return false;
            }
        }

        /// <summary>Sets the classes of the table and of its sections (a folder table, per class of its objects).</summary>
        public void InitializeClasses(ISmClass[] smClasses)
        {
            Classes = smClasses;
            for (int i = 0; i < m_arrSections.Length; i++)
                if (m_arrSections[i] != null) m_arrSections[i].SmClass = i < smClasses.Length ? smClasses[i] : null;
        }

        public void UninitializeClasses() { InitializeClasses(new ISmClass[3]); }

        public string GetPrefix(short nIndex)
        {
            int nSection = SectionOf(nIndex);
            return nSection < 0 ? null : s_arrPrefixes[nSection];
        }

        /// <summary>The column name: prefix and attribute name ("L.TDM_QUANTITY"); "-" for a spacer column.</summary>
        public string GetAttributePrefixedName(short nIndex)
        {
            int nSection = SectionOf(nIndex);
            return nSection < 0 ? null : s_arrPrefixes[nSection] + m_arrSections[nSection].Attributes[nIndex];
        }

        int SectionOf(short nIndex)
        {
            for (int i = 0; i < m_arrSections.Length; i++)
                if (m_arrSections[i] != null && m_arrSections[i].Attributes.ContainsKey(nIndex)) return i;
            return -1;
        }
    }
}
