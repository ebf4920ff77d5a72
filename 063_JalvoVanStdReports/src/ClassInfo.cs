/*
 * Wraps a class definition as a checkable, enable-able list entry that raises PropertyChanged when
 * Checked or Enabled actually changes. Id, name, description and parent id are read live from the
 * wrapped class on every access. ClassType maps the class's kind onto the report-internal class
 * type numbers. Parent and child lookups never build a tree; they search a caller-supplied array
 * of wrappers, so they only find relatives that the array contains.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Reports
{
	public class ClassInfo 
		: INotifyPropertyChanged,
		IInfo
	{
        //members
        private ISmClass m_smClass;
        private bool m_bChecked;
        private bool m_bEnabled;

        //props
        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (value == m_bChecked) return;
                m_bChecked = value;
                OnPropertyChanged("Checked");
            }
        }
        /// <summary>
        /// Write-only setter that changes the flag without raising PropertyChanged, so bound views
        /// keep showing the old value until something else refreshes them.
        /// </summary>
        public bool CheckedSilent
        {
            set { if (value == m_bChecked) return; m_bChecked = value; }
        }
        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (value == m_bEnabled) return;
                m_bEnabled = value;
                OnPropertyChanged("Enabled");
            }
        }
		public int Id
		{
			get { return m_smClass.ClassId; }
		}
		public string Name
		{
			get { return m_smClass.Name; }
		}
		public string Description
		{
			get { return m_smClass.ExternalName; }
		}
		public int ParentId
		{
			get { return m_smClass.ParentClass; }
		}
        /// <summary>
        /// Abstract classes give ctSuperClass, root classes with children give ctSubroot, and
        /// childless roots and every other kind give ctClass, so ctRoot is never produced here.
        /// </summary>
        public int ClassType
        {
            get
            {
                try
                {
                    switch (m_smClass.ClassType)
                    {
                        case ClassTypeEnum.CTE_ABSTRACT:
                            return (int)PLMDBConstants.Reports.InternalClassType.ctSuperClass;

                        case ClassTypeEnum.CTE_ROOT:
                            if (m_smClass.HasChildren)
                                return (int)PLMDBConstants.Reports.InternalClassType.ctSubroot;

                            else return (int)PLMDBConstants.Reports.InternalClassType.ctClass;

                        default:
                            return (int)PLMDBConstants.Reports.InternalClassType.ctClass;
                    }
                }
                catch { throw; }
            }
        }
        internal bool HasChildren
        {
            get { return m_smClass.HasChildren; }
        }

        //c'tor
        public ClassInfo(ISmClass smClass) : base()
        {
            m_smClass = smClass;
        }

        //methods
        internal ClassInfo[] GetChildren(ClassInfo[] oAllClassInfos)
        {
            try
            {
                // Any wrapper whose Id is found in the wrapped class's AllChildClasses collection
                // is kept, in the order of the input array; the Id is narrowed to short for the
                // lookup.
                List<ClassInfo> oClassInfos = new List<ClassInfo>();
                ISmClasses smAllChildClasses = m_smClass.AllChildClasses;
                // A null child collection yields an empty array, so callers can iterate the result
                // without a null check.
                if (smAllChildClasses == null) return oClassInfos.ToArray();
                foreach (ClassInfo oChildClassInfo in oAllClassInfos)
                    if (smAllChildClasses.ItemByClassId((short)oChildClassInfo.Id) != null)
                        oClassInfos.Add(oChildClassInfo);
                return oClassInfos.ToArray();
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns the first entry whose Id equals ParentId, or null when no entry in the array
        /// matches.
        /// </summary>
        internal ClassInfo GetParent(ClassInfo[] oAllClassInfos)
        {
            try
            {
                foreach (ClassInfo oClassInfo in oAllClassInfos)
                    if (oClassInfo.Id == ParentId) 
                        return oClassInfo;
                return null;
            }
            catch { throw; }
        }

        /// <summary>
        /// Also returns true when the class has no children in the array, because the loop has
        /// nothing to reject.
        /// </summary>
        internal bool GetAllChildrenChecked(ClassInfo[] oAllClassInfos)
        {
            try
            {
                ClassInfo[] oChildren = GetChildren(oAllClassInfos);
                foreach (ClassInfo oChild in oChildren) if (!oChild.Checked) return false;
                return true;
            }
            catch { throw; }
        }

        // The event.
        public event PropertyChangedEventHandler PropertyChanged;

        // Invoke the PropertyChanged event.
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first so that a subscriber detaching between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
	}
}
