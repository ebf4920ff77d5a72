/*
 * Keeps, for the selected item, one ClassInfo per link class that can attach to it, and always
 * includes the class of the TDM_SPECIFICATION_DEP mechanism. The report looks entries up by name,
 * turns them on, and listens to their Checked state. The checked subset can be turned into an id
 * string and set back from one so it persists between sessions. SelectAll changes every enabled
 * entry at once.
 */
using System;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
    #region Items Related

    public class ItemRelatedInformationDataSource : StandardReportsDataSource
    {
        #region .Ctor
        public ItemRelatedInformationDataSource(ISmSession smSession, ISmObject smObject)
            : base(smSession, smObject)
        {
            try
            {
                // The class list is loaded once, here, so Classes is filled before any lookup.
                LoadLinkClasses(smSession, smObject);
            }
            catch (Exception e) { throw e; }
        }
        #endregion

        #region Data Members
        private ClassInfo[] m_oClasses;
        #endregion

        #region Public Properties

        public ClassInfo[] Classes
        {
            get { return m_oClasses; }
        }

        public ClassInfo this[string sName]
        {
            get
            {
                foreach (ClassInfo oClass in m_oClasses)
                {
                    // The search is linear and returns the first class with an exactly equal Name,
                    // or null when none matches.
                    if (oClass.Name == sName) return oClass;
                }

                return null;    //If there is no class with this name return null.
            }
        }

        public IInfo[] CheckedClasses
        {
            get { return Info.GetCheckedState(Classes, true); }
        }

        public string CheckedClassesIds
        {
            get { return Info.ToIdsString(CheckedClasses); }
            // Setting the id string updates the Checked state of Classes in place; it does not
            // replace the array.
            set { Info.FromIdsString(Classes, value); }
        }
        #endregion

        #region Public Methods
        
        public void SelectAll(bool bSelect)
        {
            try
            {
                foreach (ClassInfo oClasss in Classes)
                {
                    if (oClasss.Enabled == false) continue;
                    // Disabled classes and those already in the wanted state are left untouched,
                    // so Checked is assigned only where it really changes.
                    if (oClasss.Checked == bSelect) continue;
                    oClasss.Checked = bSelect;
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private
        private void LoadLinkClasses(ISmSession smSession, ISmObject smObject)
        {
            try
            {
                ISmClasses oLinkClasses;
                ISmClasses oLinkClassesTemp = smSession.ObjectStore.GetPossibleLinkClassesForObject(smObject, LinkQueryDirectionEnum.QUERY_LINKS_BOTH);
                ISmClass oSpecificationDep = Utils.SmClassByClassMechanismName(smSession, "TDM_SPECIFICATION_DEP");
                
                // If the specification-dependency class is not among the possible link classes, a
                // copy is made so it can be added without changing the returned collection.
                if (oLinkClassesTemp.ItemByClassId(oSpecificationDep.ClassId) == null)
                {
                    oLinkClasses = smSession.MetaInfo.NewSmClasses();
                    for (int i = 0; i < oLinkClassesTemp.Count; i++)
                    {
                        oLinkClasses.Add(oLinkClassesTemp[i].ClassId);
                    }
                    // The specification-dependency class is always added last, after the possible
                    // link classes.
                    oLinkClasses.AddClass(oSpecificationDep.ClassId);
                }
                else
                {
                    oLinkClasses = oLinkClassesTemp;
                }
                m_oClasses = new ClassInfo[oLinkClasses.Count];
                for (int i = 0; i < oLinkClasses.Count; i++)
                {
                    // Each ClassInfo is made from its class in collection order, so Classes keeps
                    // that same order.
                    Classes[i] = new ClassInfo(oLinkClasses[i]);
                }
            }
            catch (Exception e) { throw e; }
        }

        private ISmClasses RemoveHierarchical(ISmSession smSession, ISmClasses smLinkClasses)
        {
            try
            {
                ISmClasses smLinkClassesTemp = smSession.MetaInfo.NewSmClasses();
                // The loop runs backward, so the result lists the remaining classes in reverse of
                // the input order.
                for (int i = smLinkClasses.Count - 1; i >= 0; i--)
                {
                    ClassTypeEnum classType = smLinkClasses[i].ClassType;
                    // Classes of type PLM_BOM_CLASS are left out of the result.
                    if (classType == ClassTypeEnum.PLM_BOM_CLASS)
                    {
                        continue;
                    }
                    smLinkClassesTemp.Add(smLinkClasses[i].ClassId);

                }
                return smLinkClassesTemp;
            }
            catch (Exception e) { throw e; }
        }

        private void RemoveNonAuthorized(ISmSession smSession, ISmObject smObject, ISmClasses smLinkClasses)
        {
            try
            {
            }
            catch (Exception e) { throw e; }

        }
        #endregion
    }
    #endregion
}
