/*
 * Builds the items-by-state report by walking the hierarchical link structure down from the
 * selected item, keeping only links in the current product view. For each item, ProcessItem runs
 * two lookups on one query definition. First, a retrieval without conditions finds every child in
 * the product view, and all of these are recursed into. Second, a query with Where conditions on
 * class, state, product view and, optionally, the long lead item flag finds the children that
 * qualify for rows. This qualifying set is passed down, and each child adds its own row only if it
 * appears there. Report options are stored per user as four setting values that SetSettings and
 * GetUserSettings write and read in matching order.
 */
#region Using Directives

using JalvoVan.Solutions.Infrastructure;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;


using System;
#endregion

namespace JalvoVan.Std.Reports
{
    public class ItemByState : SummaryReports
    {
        public ItemByState(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            // The data source is subscribed before the report definition exists, and
            // SummaryReports.DataSource_PropertyChanged uses that subscription to hide one of the
            // two tables whenever SummaryMode changes.
            this.m_oDataSource = new ItemByStateDataSource(Session, SmObject);
            this.m_oDataSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.DataSource_PropertyChanged);
            // These table names must match the ones SummaryReports uses to pick and hide tables.
            this.m_oReportDefinition = new ReportDefinition(this, "ItemsByStateReport", "Header", new string[] { "Table1-Detailed", "Table1-Summary" });
        }

        #region Properties

        protected ItemByStateDataSource TypedDataSource
        {
            get
            {
                return m_oDataSource as ItemByStateDataSource;
            }
        }

        internal override string Title
        {
            get
            {
                return "Item By State Report";
            }
        }

        internal override ISmClass[][] TablesClasses
        {
            get
            {
                // Each inner array belongs to one table: the detailed table gets the super class,
                // the hierarchical link class and the super class again, and the summary table
                // gets only the super class.
                ISmClass smSuperClass = Session.MetaInfo.get_SmClass(SuperClassId);
                return new ISmClass[][]
                {new ISmClass[] {smSuperClass, Session.MetaInfo.get_SmClass(HierarchicalLinkId), smSuperClass},
                 new ISmClass[] {smSuperClass, null, null}}; 
            }

        }
        #endregion

        #region Methods
        protected override void SetSettings()
        {
            try
            {
                ISmRecordList smRecListSettingData = this.m_smSettingsFunctions.GetEmptySettingData(false);

                this.SetUserSettings(smRecListSettingData);

                // Number of levels 
                smRecListSettingData.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.NumberOfLevels.ToString());

                // LLI and SummaryMode are packed into one value, so true and false become
                // "True;False"; GetUserSettings splits on ';' and expects exactly two parts.
                string[] sAdditionalOptions = new string[] { TypedDataSource.LLI.ToString(), TypedDataSource.SummaryMode.ToString() };  
                smRecListSettingData.set_ValueAsString(Globals.VBS_VALUE_2, 0, String.Join(';'.ToString(), sAdditionalOptions));

                // Checked States IDs
                smRecListSettingData.set_ValueAsString(Globals.VBS_VALUE_3, 0, TypedDataSource.CheckedStatesIds);

                // Unchecked classes IDs
                smRecListSettingData.set_ValueAsString(Globals.VBS_VALUE_4, 0, TypedDataSource.UncheckedClassesIds);


                // Settings are saved per user under "StandardReports" and "ItemsByStateReport",
                // the same keys GetUserSettings reads.
                m_smSettingsFunctions.SetSettingValues("StandardReports",
                        "ItemsByStateReport", false, Session.UserMetaInfo.UserId, (SmRecordList)smRecListSettingData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected override void GetUserSettings()
        {
            try
            {
                SmRecordList smUserSettingsData = m_smSettingsFunctions.GetSettingValues("StandardReports",
                                                                            "ItemsByStateReport", false, Session.UserMetaInfo.UserId);
                // With no stored settings, the data source keeps its defaults: unlimited levels
                // (-1) with LLI and SummaryMode off.
                if (smUserSettingsData == null || smUserSettingsData.RecordCount == 0)
                    return;
                this.GetUserSettings(smUserSettingsData);
                // Number of levels     
                TypedDataSource.NumberOfLevels = smUserSettingsData.get_ValueAsSmallInt(Globals.VBS_VALUE_1, 0);

                string sAdditionalOptions = smUserSettingsData.get_ValueAsString(Globals.VBS_VALUE_2, 0);
                if (!string.IsNullOrEmpty(sAdditionalOptions))
                {
                    string[] sAdditionalOptionsArray = sAdditionalOptions.Split(';');
                    // A value that does not split into exactly two parts is ignored and leaves
                    // both flags unchanged; Convert.ToBoolean throws on text other than a boolean.
                    if (sAdditionalOptionsArray.Length == 2)
                    {
                        TypedDataSource.LLI = Convert.ToBoolean(sAdditionalOptionsArray[0]);
                        // Setting SummaryMode raises PropertyChanged, which swaps which of the two
                        // tables is hidden.
                        TypedDataSource.SummaryMode = Convert.ToBoolean(sAdditionalOptionsArray[1]);
                    }
                }
                //Checked States IDs
                TypedDataSource.CheckedStatesIds = smUserSettingsData.get_ValueAsString(Globals.VBS_VALUE_3, 0);

                // Unchecked classes IDs
                TypedDataSource.UncheckedClassesIds = smUserSettingsData.get_ValueAsString(Globals.VBS_VALUE_4, 0);


            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Called first with the report's selected object at level 0 and null collections, so the
        /// root itself never becomes a row; each deeper call gets the parent's qualifying children
        /// and links.
        /// </summary>
        protected override void ProcessItem(ISmObject smItem, ISmObjects smSuitableChildren, ISmObjects smSuitableLinks, ISmObject smParent, short nLevel)
        {

            ISmObjects smCompositeChildrenLongLeadItem = null, smCompositeLinksLongLeadItem = null;
            try
            {
                // -1 means no limit; with NumberOfLevels 2, levels 0 to 2 are handled and a
                // level-3 item returns before adding a row or recursing.
                if (TypedDataSource.NumberOfLevels != -1 && nLevel > TypedDataSource.NumberOfLevels)
                    return;

                if (smSuitableChildren != null)
                {
                    // The link is taken by the same index as the child, so the child and link
                    // collections must be in matching order.
                    int nIndex = smSuitableChildren.GetObjectIndex(smItem.ClassId, smItem.ObjectId);
                    if (nIndex >= 0)
                    {
                        this.AddItemToTable(smItem, smSuitableLinks[nIndex], smParent, nLevel);
                    }
                }


                // One query definition serves two lookups: the retrieval below before any Where is
                // added, then Run after BuildWhere.
                ISmQuery smQuery = this.Session.ObjectStore.NewQuery();
                ISmQueryDefinition smQueryDefinition = smQuery.QueryDefinition;


                // Roles 
                smQueryDefinition.Roles.Add(smItem.ClassId, "F");
                smQueryDefinition.Roles.Add(HierarchicalLinkId, "L");
                smQueryDefinition.Roles.Add(SuperClassId, "S");

                // Select 
                this.BuildSelect(smQueryDefinition, this.Report.TablesSections[0]);
                // The long lead item flag on children and the product view on links are selected
                // so the results can be filtered on them below.
                smQueryDefinition.Select.Add("TDMX_LONG_LEAD_ITEM", "S", false);
                smQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);

                // Since no Where exists yet, this returns all children and links of smItem; an
                // item with none ends the recursion here.
                ISmCompositeObjects smCompositeItemsSync = smItem.RetrieveChildrenAndLinks(smQueryDefinition);
                if (smCompositeItemsSync == null || smCompositeItemsSync.Count == 0)
                    return;

                // Keeps only rows whose link belongs to m_nProductViewId; these children drive the
                // recursion whatever their state or class, so an item that fails the filters can
                // still lead to deeper items that pass them.
                SmRecordList smSyncdata = smCompositeItemsSync.Data.OneFieldFilter(true, string.Concat(HierarchicalLinkId, '.', "TDM_PROD_VIEW_CNTXT"), m_nProductViewId);

                if (smSyncdata == null || smSyncdata.RecordCount == 0)
                    return;

                ISmCompositeObjects smCompositeItemsFiltered = Session.ObjectStore.CompositeObjectsFromData(smSyncdata, false);


                // Adding the conditions only now keeps them from limiting the navigation set built
                // above.
                BuildWhere(smQueryDefinition, smItem);

                smQuery.Run();

                SmRecordList smAsyncData = smQuery.QueryResult;

                if (smAsyncData != null && smAsyncData.RecordCount > 0)
                {
                    ISmCompositeObjects smCompositeItems = Session.ObjectStore.CompositeObjectsFromData(smAsyncData, false);
                    ISmCompositeObjects smCompositeItemsLLI = null;
                    // With LLI on, only qualifying rows whose child has TDMX_LONG_LEAD_ITEM set to
                    // true remain.
                    if (TypedDataSource.LLI)
                    {
                        SmRecordList smSyncDataLLI = smCompositeItems.Data.OneFieldFilter(true, string.Concat("S", '.', "TDMX_LONG_LEAD_ITEM"), true);

                        smCompositeItemsLLI = Session.ObjectStore.CompositeObjectsFromData(smSyncDataLLI, true);
                    }
                    else
                    {
                        smCompositeItemsLLI = smCompositeItems;
                    }

                    // If nothing qualifies, both collections stay null, so the children below are
                    // still walked but none of them adds a row.
                    if (smCompositeItemsLLI != null && smCompositeItemsLLI.Count > 0)
                    {
                        smCompositeChildrenLongLeadItem = smCompositeItemsLLI.ObjectsByRole("S");
                        smCompositeLinksLongLeadItem = smCompositeItemsLLI.ObjectsByRole("L");
                    }
                }

                // At this stage use only the items that belong to the relevant product view.
                ISmObjects smItemsFiltered = smCompositeItemsFiltered.ObjectsByClassId(SuperClassId);

                // All children of this item share the next level number.
                nLevel++;
                for (int i = 0; i < smItemsFiltered.Count; i++)
                {
                    this.ProcessItem(smItemsFiltered[i], smCompositeChildrenLongLeadItem, smCompositeLinksLongLeadItem, smItem, nLevel);
                }


            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Produces (F.OBJECT_ID = item and F.CLASS_ID = item class), then an optional "and(" group
        /// of S.CLASS_ID alternatives, an optional "and(" group of S.STATE alternatives, and
        /// finally L.TDM_PROD_VIEW_CNTXT equal to the product view.
        /// </summary>
        private void BuildWhere(ISmQueryDefinition smQueryDefinition, ISmObject smItem)
        {
            try
            {
                smQueryDefinition.Where.Add("(", "OBJECT_ID", "=", smItem.ObjectId.ToString(), false, "F");
                smQueryDefinition.Where.Add("and", "CLASS_ID", "=", smItem.ClassId.ToString(), false, "F");
                smQueryDefinition.Where.Add(")", string.Empty, string.Empty, DBNull.Value, false, DBNull.Value);


                IInfo[] arrUncheckedClasses = TypedDataSource.UncheckedClasses;
                if (arrUncheckedClasses.Length > 0)
                {

                    int nCountElements = 0;

                    for (int i = 0; i < arrUncheckedClasses.Length; i++)
                    {
                        ClassInfo oClass = arrUncheckedClasses[i] as ClassInfo;
                        // Classes with ClassType 2 add no condition; if every class is skipped, no
                        // class group is opened.
                        if (oClass.ClassType == 2)
                            continue;
                        // The first class opens a group with "and(" and the rest join it with
                        // "or". The closing ")" below is added only if a group was opened.
                        string sAndOr = nCountElements == 0 ? "and(" : "or";
                        smQueryDefinition.Where.Add(sAndOr, "CLASS_ID", "=", oClass.Id.ToString(), false, "S");
                        nCountElements++;

                    }

                    if (nCountElements > 0)
                        smQueryDefinition.Where.Add(")", string.Empty, string.Empty, DBNull.Value, false, DBNull.Value);
                }

                IInfo[] arrCheckedStates = TypedDataSource.CheckedStates;
                // With no checked states, no state group is added and state does not restrict the
                // result.
                if (arrCheckedStates.Length > 0)
                {
                    for (int i = 0; i < arrCheckedStates.Length; i++)
                    {
                        IInfo oState = arrCheckedStates[i];
                        string sAndOr = i == 0 ? "and(" : "or";
                        smQueryDefinition.Where.Add(sAndOr, "STATE", "=", oState.Id.ToString(), false, "S");
                    }
                    smQueryDefinition.Where.Add(")", string.Empty, string.Empty, DBNull.Value, false, DBNull.Value);
                }

                // The product view restriction is applied to the link role here as well as in the
                // navigation filter in ProcessItem.
                smQueryDefinition.Where.Add("and", "TDM_PROD_VIEW_CNTXT", "=", this.m_nProductViewId.ToString(), false, "L"); 

            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
