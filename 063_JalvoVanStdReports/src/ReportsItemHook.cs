/*
 * Extends the item hook with drawing searches and a multi-level child expansion for reports. The
 * constructor records the product view id of the active view window, and RetrieveChildrenAndLinks
 * keeps only links whose view-context column equals it. SearchForDrawings handles each item in
 * turn. It collects the item's directly linked documents, drops those that have a CAD link or
 * whose class lacks FILE_CONTROL, and optionally drops those not in the given states. Each
 * remaining document is appended together with its item to two parallel collections in
 * m_sm2DObjects. Then, if the 3D search finds any, it collects the 2D objects through the item's
 * 3D objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Solutions.PLMDB;

namespace JalvoVan.Std.Reports
{
    public class ReportsItemHook : ItemHook
    {
        protected int m_nProductViewId;

        public ReportsItemHook(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            // If the service is not an SmGUIServices, the as-cast yields null and the next line
            // throws; an active view window is also required.
            SmGUIServices smGUIService = smSession.GetService("SmGUISrv.SmGUIServices") as SmGUIServices;
            m_nProductViewId = smGUIService.ActiveViewWindow.SmView.ProductViewId;
        }

        protected void SearchForDrawings(ISmObjects smItemObjects, RevisionFilterEnum eRevisionFilter,
            IInfo[] arrStates)
        {
            try
            {
                // Items are visited from last to first.
                for (int i = smItemObjects.Count - 1; i >= 0; i--)
                {
                    ISmObject smItemObject = smItemObjects[i];
                    ISmObjects sm3DObjects = null;
                    // The state filter applies only when the array's runtime type is StateInfo[];
                    // an IInfo[] holding StateInfo elements casts to null, and no state check is
                    // then made.
                    SearchForDirect2DObjects(smItemObject, eRevisionFilter, arrStates as StateInfo[]);
                    SearchFor3DObjects(smItemObject, ref sm3DObjects, eRevisionFilter);
                    // sm3DObjects starts as null, so SearchFor3DObjects must assign it before
                    // Count is read.
                    if (sm3DObjects.Count > 0) SearchFor2DObjects(smItemObject, sm3DObjects, eRevisionFilter,
                               arrStates as StateInfo[], false);
                }
            }
            catch (Exception oEx) { throw oEx; }
        }

        private void SearchForDirect2DObjects(ISmObject smItemObject, RevisionFilterEnum eRevisionFilter,
            StateInfo[] arrStates)
        {
            try
            {
                ISmObjects sm2DObjects = Session.ObjectStore.NewObjects();
                short nLinkClassId =
                    Session.MetaInfo.get_SmClassByTableName("TDM_SPECIFICATION_DEP").ClassId;
                short nSecondClassId =
                    Session.MetaInfo.GetInternalSmClass("TDMX_DOCUMENTS").ClassId;
                sm2DObjects = RetrieveRelatedDirect2DObjects(smItemObject, nLinkClassId, nSecondClassId);
                CheckNon3DObjectsClassMechanism(ref sm2DObjects);
                CheckDirect2DObjectsClassMechanism(ref sm2DObjects);
                if (arrStates != null) Check2DObjectsState(arrStates, ref sm2DObjects);
                if (sm2DObjects != null)
                {
                    for (int j = 0; j < sm2DObjects.Count; j++)
                    {
                        // The two collections are created on the first match. Entry 0 holds
                        // documents, keyed by the first document's class name, and entry 1 holds
                        // the owning items. Both are appended in step, so position j in one pairs
                        // with position j in the other.
                        if (m_sm2DObjects[0] == null) m_sm2DObjects.Add(sm2DObjects[j].SmClass.Name, Session.ObjectStore.NewObjects());
                        if (m_sm2DObjects[1] == null) m_sm2DObjects.Add(string.Empty, Session.ObjectStore.NewObjects());
                        m_sm2DObjects[0].Add(sm2DObjects[j]);
                        m_sm2DObjects[1].Add(smItemObject);
                    }
                }
            }
            catch (Exception oEx) { throw oEx; }
        }

        /// <summary>
        /// Removes every object for which GetCAD returns a value. Iterating backwards keeps the
        /// indices not yet visited valid after each removal.
        /// </summary>
        private void CheckNon3DObjectsClassMechanism(ref ISmObjects sm2DObjects)
        {
            try
            {
                for (int j = sm2DObjects.Count - 1; j >= 0; j--)
                {
                    if (GetCAD(sm2DObjects[j]) != null)
                    {
                        sm2DObjects.Remove(j);
                    }
                }
            }
            catch (Exception oEx) { throw oEx; }
        }

        /// <summary>
        /// Keeps only objects whose class is managed by the FILE_CONTROL mechanism, again iterating
        /// backwards so removals do not skip entries.
        /// </summary>
        private void CheckDirect2DObjectsClassMechanism(ref ISmObjects sm2DObjects)
        {
            try
            {
                ISmClassMechanism smMechanism =
                    Session.MetaInfo.get_ClassMechanismByName("FILE_CONTROL");
                for (int j = sm2DObjects.Count - 1; j >= 0; j--)
                {
                    if (!sm2DObjects[j].SmClass.MechanismManaged(smMechanism.Id))
                    {
                        sm2DObjects.Remove(j);
                    }
                }
            }
            catch (Exception oEx) { throw oEx; }
        }

        private ISmObjects RetrieveRelatedDirect2DObjects(ISmObject smItemObject, short nLinkClassId, short nSecondClassId)
        {
            try
            {
                // The query relates the item through the specification-dependency link class (role
                // "L") to the documents class (role "S").
                ISmQuery smQuery = Session.ObjectStore.NewQuery();
                ISmQueryDefinition smQueryDefinition = smQuery.QueryDefinition;
                smQueryDefinition.Roles.Add(nLinkClassId, "L");
                smQueryDefinition.Roles.Add(nSecondClassId, "S");
                return smItemObject.RetrieveRelationsEx(smQueryDefinition, SilentBehavior);
            }
            catch (Exception oEx) { throw oEx; }
        }

        /// <summary>
        /// Depth-first expansion that adds each composite before checking the depth, so nodes one
        /// level past the limit are listed but not expanded; a limit of -1 means unlimited.
        /// Starting at level 0 with limit 2, levels 0 to 2 are expanded and level-3 nodes are added
        /// as leaves.
        /// </summary>
        protected void RetrieveChildrenAndLinks(ISmCompositeObjects smItemsAndLinks,
            ISmCompositeObject smItemAndLink, int nCurrentLevel, int nNumberOfLevels,
            ISmQueryDefinition smQueryDefinition)
        {
            try
            {
                smItemsAndLinks.Add(smItemAndLink);
                if (nNumberOfLevels > -1 && nCurrentLevel > nNumberOfLevels)
                {
                    return;
                }
                ISmObject smItem = smItemAndLink.ItemByClassId(SuperClassId);
                ISmCompositeObjects smRelatedItemsAndLinks =
                    smItem.RetrieveChildrenAndLinksEx(smQueryDefinition, SilentBehavior);
                if (smRelatedItemsAndLinks == null || smRelatedItemsAndLinks.Count == 0) return;
                // The filter column is built as the hierarchical link id, a dot and
                // TDM_PROD_VIEW_CNTXT (for example "42.TDM_PROD_VIEW_CNTXT"), and matched against
                // the recorded product view id.
                SmRecordList smData = (SmRecordList)smRelatedItemsAndLinks.Data.OneFieldFilter(
                    true, HierarchicalLinkId.ToString() + '.' + "TDM_PROD_VIEW_CNTXT", m_nProductViewId);
                if (smData == null || smData.RecordCount == 0) return;
                ISmCompositeObjects smJustRelatedItemsAndLink =
                    Session.ObjectStore.CompositeObjectsFromData(smData, false);
                for (int i = 0; i < smJustRelatedItemsAndLink.Count; i++)
                {
                    RetrieveChildrenAndLinks(smItemsAndLinks, smJustRelatedItemsAndLink[i],
                        nCurrentLevel + 1, nNumberOfLevels, smQueryDefinition);
                }
            }
            catch { throw; }
        }
    }
}
