#region Using Directives

// JalvoVan using directives
using JalvoVan.Solutions.PLMDB;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;


using System;
using System.Collections.Generic;
#endregion

namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// Data source for the items-by-state report that holds the states of TDMX_ITEMS and a flat
    /// list of its class tree. Checking or unchecking a class propagates down to its children and
    /// up to its ancestors.
    /// </summary>
    public class ItemByStateDataSource : SummaryReportsDataSource
    {
        StateInfo[] m_oStates;
        ClassInfo[] m_oClasses;
        /// <summary>
        /// Set while a class pushes its value down to its children, so that each child's change
        /// does not recompute ancestors partway through the loop.
        /// </summary>
        bool m_bCheckParentSuspended;

        public ItemByStateDataSource(ISmSession smSession, ISmObject smObject) : base(smSession, smObject)
        {
            m_bCheckParentSuspended = false;
            try
            {
                // States come from the internal class TDMX_ITEMS, and any change to a state's
                // Checked value raises "Enabled".
                ISmClass smSuperClass = smSession.MetaInfo.GetInternalSmClass("TDMX_ITEMS");
                short sClassId = smSuperClass.ClassId;
                ISmObjects smObjects = smSession.MetaInfo.get_StatesForClass(sClassId);
                m_oStates = new StateInfo[smObjects.Count];
                for (int i = 0; i < smObjects.Count; i++)
                {
                    this.m_oStates[i] = new StateInfo(smObjects[i]);
                    this.m_oStates[i].PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ItemByStateDataSource_PropertyChanged);
                }
                ISmClasses smClasses = smSuperClass.DirectChildClasses;
                List<ClassInfo> oItemClasses = new List<ClassInfo>();
                // The list starts with TDMX_ITEMS itself, followed by its descendants depth-first.
                this.LoadClasses(oItemClasses, smSuperClass);
                m_oClasses = oItemClasses.ToArray();

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// ClassType 1 or 2 pushes the new value down to children; ClassType 1 or 3 recomputes
        /// ancestors. For a type 1 class A: A's children are set while suspended, so their own
        /// CheckParents calls return at once; their handlers may cascade further down; suspension
        /// ends; then CheckParents(A) updates A's parent chain.
        /// </summary>
        private void ExcludedClass_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName != "Checked")
                    return;

                ClassInfo oClass = sender as ClassInfo;
                if (oClass.ClassType == 2 || oClass.ClassType == 1)
                {
                    ClassInfo[] arrChildren = oClass.GetChildren(this.m_oClasses);
                    // Saving the earlier flag means a nested call for a child never resumes while
                    // an outer push-down is still running.
                    bool bWasSuspended = m_bCheckParentSuspended;
                    SuspendCheckParents();
                    foreach (ClassInfo oChild in arrChildren)
                    {
                        // Children that already hold the value are skipped, so no extra change
                        // events are raised for them.
                        if (oChild.Checked == oClass.Checked)
                            continue;
                        oChild.Checked = oClass.Checked;
                    }
                    if (!bWasSuspended)
                        ResumeCheckParents();
                }
                if (oClass.ClassType == 3 || oClass.ClassType == 1)
                {
                    this.CheckParents(oClass);
                }
            }
            catch
            {
                throw;
            }
        }

        private void SuspendCheckParents()
        {
            m_bCheckParentSuspended = true;
        }

        private void ResumeCheckParents()
        {
            m_bCheckParentSuspended = false;
        }
        private void ItemByStateDataSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Checked")
            {
                // Any state check change makes listeners read Enabled again.
                OnPropertyChanged("Enabled");
            }
        }

        #region Properties

        public StateInfo[] States
        {
            get
            {
                return m_oStates;
            }
            set
            {
                m_oStates = value;
            }

        }

        public IInfo[] CheckedStates
        {
            get
            {
                return Info.GetCheckedState(this.m_oStates);
            }
        }

        public ClassInfo[] Classes
        {
            get
            {
                return this.m_oClasses;
            }
            set
            {
                this.m_oClasses = value;
            }
        }

        public IInfo[] UncheckedClasses
        {
            get
            {
                return Info.GetCheckedState(this.Classes, false);
            }
        }

        public bool Enabled
        {
            get
            {
                // True once any state is checked; an empty state list gives false.
                foreach (StateInfo oState in m_oStates)
                {
                    if (oState.Checked)
                        return true;
                }
                return false;
            }
        }
        public string CheckedStatesIds
        {
            get
            {
                return Info.ToIdsString(CheckedStates);
            }
            set
            {
                Info.FromIdsString(this.States, value);
            }

        }

        public string UncheckedClassesIds
        {
            get
            {
                return Info.ToIdsString(this.UncheckedClasses);

            }
            set
            {
                // Passes the same false flag used by UncheckedClasses, so a saved string restores
                // the same classes.
                Info.FromIdsString(this.Classes, value, false);
            }
        }
        #endregion

        #region Methods

        public void SelectAllStates(bool bSelect)
        {
            Info.SelectAll(this.States, bSelect);
        }

        public void SelectAllClasses(bool bSelect)
        {
            Info.SelectAll(this.Classes, bSelect);
        }

        /// <summary>
        /// Adds the class first and then recurses into each direct child, which gives a depth-first
        /// preorder list, and subscribes each entry to the class change handler.
        /// </summary>
        private void LoadClasses(List<ClassInfo> oClasses, ISmClass smParentClass)
        {
            try
            {
                ClassInfo oChildClassInfo = new ClassInfo(smParentClass);
                oChildClassInfo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ExcludedClass_PropertyChanged);
                oClasses.Add(oChildClassInfo);
                if (smParentClass.HasChildren)
                {

                    ISmClasses smClasses = smParentClass.DirectChildClasses;
                    for (int i = 0; i < smClasses.Count; i++)
                    {


                        this.LoadClasses(oClasses, smClasses[i]);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void CheckParents(ClassInfo oClassInfo)
        {
            // Does nothing while a parent is pushing its value to its children; the push-down
            // handler calls it once afterwards.
            if (m_bCheckParentSuspended) return;
            if (oClassInfo.ParentId >= 0)
            {
                ClassInfo oParent = oClassInfo.GetParent(m_oClasses);
                if (oParent == null)
                    return;
                // The parent becomes checked only when all its children are checked, and the walk
                // repeats upward until ParentId is negative or no parent is found in m_oClasses.
                oParent.CheckedSilent = oParent.GetAllChildrenChecked(m_oClasses);
                CheckParents(oParent);
            }
        }


        #endregion

    }
}
