/*
 * Builds the Top Items report by walking up the where-used links of the selected item.
 * SearchForTopItems climbs through parents whose link lies in the active product view. It collects
 * each item that has no such parent or carries the top-item flag. ProcessReport then lists those
 * whose lifecycle state is among the states checked in the data source. The checked states are
 * saved per user as a string of ids in the third setting value and restored from it.
 */
using System;
using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;

namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// Top Items report: goes up the where-used structure of the selected item (in the active
    /// product view) and lists the items at its top, those used in no other item or flagged as top
    /// item, in the checked lifecycle states.
    /// </summary>
    public class TopItems : StandardReports
    {
        public TopItems(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            m_oDataSource = new TopItemsDataSource(Session, SmObject);
            m_oReportDefinition = new ReportDefinition(this, PLMDBConstants.Reports.TopItems.cSectionName, "Header", new string[] { "Table1" });
        }

        TopItemsDataSource TypedDataSource { get { return m_oDataSource as TopItemsDataSource; } }

        internal override string Title { get { return PLMDBConstants.Reports.TopItems.cTitle; } }

        internal override ISmClass[][] TablesClasses
        {
            // One table with only the main section, holding the item's own attributes.
            get { return new ISmClass[][] { new ISmClass[] { Session.MetaInfo.get_SmClass(SuperClassId), null, null } }; }
        }

        /// <summary>Value 3 holds the checked state ids.</summary>
        protected override void SetSettings()
        {
            ISmRecordList smValues = m_smSettingsFunctions.GetEmptySettingData(false);
            SetUserSettings(smValues);
            smValues.set_ValueAsString(Globals.VBS_VALUE_3, 0, TypedDataSource.CheckedStatesIds);
            m_smSettingsFunctions.SetSettingValues("StandardReports", PLMDBConstants.Reports.TopItems.cSectionName, false, Session.UserMetaInfo.UserId, smValues);
        }

        protected override void GetUserSettings()
        {
            SmRecordList smValues = m_smSettingsFunctions.GetSettingValues("StandardReports", PLMDBConstants.Reports.TopItems.cSectionName, false, Session.UserMetaInfo.UserId);
            if (smValues == null || smValues.RecordCount == 0) return;
            GetUserSettings(smValues);
            TypedDataSource.CheckedStatesIds = smValues.get_ValueAsString(Globals.VBS_VALUE_3, 0);
        }

        protected override void ProcessReport()
        {
            // The base work runs first, then the header row for the selected object and the
            // search; the file is written last, once every row is added.
            base.ProcessReport();
            AddSelectedObjectToHeaderTable();
            ISmObjects smTopItems = Session.ObjectStore.NewObjects();
            SearchForTopItems(SmObject, smTopItems, Session.ObjectStore.NewObjects());
            IInfo[] arrStates = TypedDataSource.CheckedStates;
            for (int i = 0; i < smTopItems.Count; i++)
            {
                // An item without a STATE column gets -1, so it is listed only if a checked state
                // has id -1.
                int nState = smTopItems[i].Data.Headers.HeaderExists("STATE") ? smTopItems[i].Data.get_ValueAsInteger("STATE") : -1;
                if (Array.Exists(arrStates, oState => oState.Id == nState))
                    AddObjectToTable(smTopItems[i], null, null, Report.TablesSections[0]);
            }
            WriteReport();
        }

        /// <summary>Collects the tops above the item; each item is visited once.</summary>
        void SearchForTopItems(ISmObject smItem, ISmObjects smTopItems, ISmObjects smVisited)
        {
            // The visited list, keyed by class and object id, keeps an item reached by several
            // paths from being processed or added twice.
            if (smVisited.GetObjectIndex(smItem.ClassId, smItem.ObjectId) >= 0) return;
            smVisited.Add(smItem);
            ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();
            smQueryDefinition.Roles.Add(HierarchicalLinkId, "L");
            smQueryDefinition.Roles.Add(SuperClassId, "S");
            // Queries the relations toward the parents, that is, the items this one is used in.
            smQueryDefinition.LinkQueryDirection = LinkQueryDirectionEnum.lqdRelatedToChild;
            smQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);
            ISmCompositeObjects smParentsAndLinks = smItem.RetrieveRelationsAndLinks(smQueryDefinition);
            SmRecordList smData = smParentsAndLinks == null || smParentsAndLinks.Count == 0 ? null :
                smParentsAndLinks.Data.OneFieldFilter(true, HierarchicalLinkId.ToString() + '.' + "TDM_PROD_VIEW_CNTXT", m_nProductViewId);
            bool bTopFlag = smItem.Data.Headers.HeaderExists(PLMDBConstants.Reports.NM_TDMX_TOP_ITEM) && smItem.Data.get_ValueAsBoolean(PLMDBConstants.Reports.NM_TDMX_TOP_ITEM);
            if (smData == null || smData.RecordCount == 0 || bTopFlag)
            {
                // The selected object itself is never listed, even when it has no parent.
                if (smItem.ObjectId != SmObject.ObjectId || smItem.ClassId != SmObject.ClassId) smTopItems.Add(smItem);
                // A flagged top item is listed, and the search still continues above it. For
                // example, with A selected, A used in B, B used in flagged C, and C used in D that
                // has no parent, the result is C and D.
                if (!bTopFlag) return;
            }
            if (smData == null || smData.RecordCount == 0) return;
            ISmObjects smParents = Session.ObjectStore.CompositeObjectsFromData(smData, false).ObjectsByClassId(SuperClassId);
            for (int i = 0; i < smParents.Count; i++)
                SearchForTopItems(Session.ObjectStore.RetrieveObject(smParents[i].ClassId, smParents[i].ObjectId), smTopItems, smVisited);
        }
    }

    public class TopItemsDataSource : StandardReportsDataSource
    {
        readonly StateInfo[] m_oStates;

        public TopItemsDataSource(ISmSession smSession, ISmObject smObject) : base(smSession, smObject)
        {
            // The states offered are those of the internal class TDMX_ITEMS, with one StateInfo
            // per state in the order returned.
            ISmObjects smStates = smSession.MetaInfo.get_StatesForClass(smSession.MetaInfo.GetInternalSmClass("TDMX_ITEMS").ClassId);
            m_oStates = new StateInfo[smStates.Count];
            for (int i = 0; i < smStates.Count; i++) m_oStates[i] = new StateInfo(smStates[i]);
        }

        public StateInfo[] States { get { return m_oStates; } }
        public IInfo[] CheckedStates { get { return Info.GetCheckedState(m_oStates); } }
        public string CheckedStatesIds
        {
            get { return Info.ToIdsString(CheckedStates); }
            // Marks the states in m_oStates from the id string; CheckedStates then reflects the
            // marks through Info.GetCheckedState.
            set { Info.FromIdsString(m_oStates, value); }
        }
    }
}
