/*
 * Builds a multi-level bill of materials report by walking the product structure recursively from
 * the selected object. ProcessReport fills the header first. ProcessItem then adds one row per
 * item at its depth, queries that item's children together with their hierarchical links, keeps
 * only the links in the active product view and recurses one level deeper. Depth is capped by
 * NumberOfLevels and shown by GetLevel as a number or as asterisks. The two per-user settings are
 * loaded from and saved to the first two value columns of the stored setting record.
 */
using System;

using System.Data;

using Excel = Microsoft.Office.Interop.Excel;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
    public class MultiLevelBOM : StandardReports
    {
        public MultiLevelBOM(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            // The typed data source holds NumberOfLevels and ShowLevelsAsAsterisk, which
            // TypedDataSource reaches by casting m_oDataSource back to its concrete type.
            m_oDataSource = new Std.Reports.MultiLevelBomDataSource(smSession, base.SmObject);
            // Table1 is the only table, so every Report.TablesSections[0] lookup below refers to
            // it.
            m_oReportDefinition = new ReportDefinition(this, "MultiLevelBOMReport", "Header", new string[] { "Table1" });
        }

        #region privates

        private MultiLevelBomDataSource TypedDataSource
        {
            // The "as" cast yields null if m_oDataSource holds another type, and member access on
            // the result would then throw.
            get { return m_oDataSource as Std.Reports.MultiLevelBomDataSource; }
        }
        #endregion

        #region  implemented

        internal override string Title
        {  get { return "Multi Level BOM Report"; }  }

        internal override ISmClass[][] TablesClasses
        {
            get
            {
                // Defines one table whose attributes come from the super class (role S) or the
                // hierarchical link class (role L), matching the two roles in ProcessItem's query.
                return new ISmClass[][]  
						    {
						        new ISmClass[]
						        {
						            base.m_smSession.MetaInfo.get_SmClass(base.SuperClassId)
						            ,base.m_smSession.MetaInfo.get_SmClass(base.HierarchicalLinkId)
						        }
						    };
            }
        }
        #endregion implemented

        #region implement abstarct

        protected override void GetUserSettings()
        {
            try
            {

                SmRecordList smRecordList = m_smSettingsFunctions.GetSettingValues("StandardReports", "MultiLevelBOMReport", false, (long)base.Session.UserMetaInfo.UserId);
                // With no stored record, the data source keeps its current values.
                if (smRecordList == null || smRecordList.RecordCount == 0) return;
                GetUserSettings(smRecordList);
                // Both values are read as small integers from record 0, although SetSettings
                // writes them as strings; for example, a stored "3" gives NumberOfLevels 3.
                TypedDataSource.NumberOfLevels = smRecordList.get_ValueAsSmallInt(Globals.VBS_VALUE_1, 0);
                TypedDataSource.ShowLevelsAsAsterisk = smRecordList.get_ValueAsSmallInt(Globals.VBS_VALUE_2, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void SetSettings()
        {
            // save user settings
            try
            {

                ISmRecordList smRecordList = m_smSettingsFunctions.GetEmptySettingData(false);
                SetUserSettings(smRecordList);
                // The column order must match GetUserSettings: VALUE_1 holds the level limit and
                // VALUE_2 holds the asterisk flag.
                smRecordList.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.NumberOfLevels.ToString());
                smRecordList.set_ValueAsString(Globals.VBS_VALUE_2, 0, TypedDataSource.ShowLevelsAsAsterisk.ToString());
                m_smSettingsFunctions.SetSettingValues("StandardReports", "MultiLevelBOMReport", false, (long)base.Session.UserMetaInfo.UserId, (SmRecordList)smRecordList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Start the report process
        /// </summary>
        protected override void ProcessReport()
        {
            try
            {
                base.ProcessReport();
                AddSelectedObjectToHeaderTable();
                // The selected object is the root at level 0 with no link, so its own row is the
                // first row of Table1.
                ProcessItem(base.SmObject, null, 0);
                // WriteReport runs only after the whole recursion has filled the tables.
                WriteReport();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Create the Data table from the table's current attribute collection
        /// </summary>
        /// <param name="oTableSections"></param>
        protected override void CreateTable(TableSectionArray oTableSections)
        {
            try
            {
                if (oTableSections == null) return;

                DataTable oDataTable = new DataTable(oTableSections.TableSubject.Title);

                // Only Table1 gets the extra column, and it is added before CreateColumns so that
                // it becomes column 0, which AddItemToTable fills with the level text.
                if (oTableSections.TableSubject.Subject == "Table1")
                {
                    DataColumn col = null;
                    col = new DataColumn("Level".ToUpper(), typeof(string));
                    col.Caption = "Level";
                    oDataTable.Columns.Add(col);
                }

                CreateColumns(oDataTable, oTableSections);

                m_oDataSet.Tables.Add(oDataTable);
            }
            catch
            {
                throw;
            }
        }

        #endregion implement abstarct
        #region privates

        protected virtual void ProcessItem(ISmObject smItem, ISmObject smLink, short nLevel)
        {
            try
            {

                // A value of -1 means no limit. With NumberOfLevels 2, items at levels 0, 1 and 2
                // get rows, and the call for a level-3 item returns before adding anything, which
                // stops the recursion there.
                if (TypedDataSource.NumberOfLevels != -1 && nLevel > TypedDataSource.NumberOfLevels) return;

                // The row is added before the children are queried, so every parent precedes its
                // own subtree in the table (depth-first order).
                AddItemToTable(smItem, smLink, nLevel);

                // search
                ISmQueryDefinition oQueryDefinition = base.Session.ObjectStore.NewQueryDefinition();
                oQueryDefinition.Roles.Add((int)base.HierarchicalLinkId, "L");
                oQueryDefinition.Roles.Add((int)base.SuperClassId, "S");
                oQueryDefinition.Select.Add("OBJECT_ID", "S", isForRetrieve: true);
                oQueryDefinition.Select.Add("CLASS_ID", "S", isForRetrieve: true);
                // The context column is fetched only for the filter below and is not retrieved
                // into the objects.
                oQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", isForRetrieve: false);

                // add the selection of the defined atttrbutes
                TableSectionArray oTableSections = Report.TablesSections[0]; // only one table (Table1)
                for (short i = 0; i < oTableSections.AttributesCount; i++)
                {
                    string strRole = string.Empty;
                    // A prefix other than "" or "L." leaves the role as an empty string.
                    switch (oTableSections.GetPrefix(i))
                    {
                        case "":
                            strRole = "S";
                            break;
                        case "L.":
                            strRole = "L";
                            break;
                    }
                    oQueryDefinition.Select.Add(oTableSections[i].Name, strRole, isForRetrieve: true);
                }

                ISmCompositeObjects smChildren = smItem.RetrieveChildrenAndLinks(oQueryDefinition);

                if (smChildren == null || smChildren.Count == 0) return;
                // filter only the children that need to display in the active context
                ISmRecordList smRecordList = ((ISmRecordList)smChildren.Data).OneFieldFilter(true,
                                                                    base.HierarchicalLinkId.ToString() + "." + "TDM_PROD_VIEW_CNTXT", m_nProductViewId);

                // Only children whose "<linkClassId>.TDM_PROD_VIEW_CNTXT" value matches
                // m_nProductViewId remain; if none remain, the item ends its branch here.
                if (smRecordList == null || smRecordList.RecordCount == 0) return;
                ISmCompositeObjects smCOChildren = base.Session.ObjectStore.CompositeObjectsFromData(smRecordList, false);

                // Items and links are split by class and paired by index, so the i-th child is
                // passed along with the i-th link.
                ISmObjects children2 = smCOChildren.ObjectsByClassId(base.SuperClassId);
                ISmObjects smLinks = smCOChildren.ObjectsByClassId(base.HierarchicalLinkId);
                // The level is incremented once before the loop, so all siblings share the same
                // level.
                nLevel++;
                for (int i = 0; i < children2.Count; i++)
                {
                    ProcessItem(children2[i], smLinks[i], nLevel);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddItemsToTable(ISmObjects smItems, ISmObjects smLinks, short nLevel)
        {
            for (int i = 0; i < smItems.Count; i++)
            {
                AddItemToTable(smItems[i], smLinks[i], nLevel);
            }
        }

        private void AddItemToTable(ISmObject smItem, ISmObject smLink, short nLevel)
        {
            try
            {
                DataRow dataRow = AddObjectToTable(smItem, smLink, null, Report.TablesSections[0]);
                // Column 0 is the LEVEL column that CreateTable placed first.
                dataRow[0] = GetLevel(nLevel);
            }
            catch
            {
                throw;
            }
        }

        protected virtual string GetLevel(short nLevel)
        {
            string strLevel = string.Empty;

            // Only the value 1 selects asterisks; any other value prints the number. For example,
            // level 3 gives "***" or "3", and level 0 gives an empty string in asterisk mode.
            if (TypedDataSource.ShowLevelsAsAsterisk == 1)
            {
                for (int i = 1; i <= nLevel; i++)
                {
                    strLevel += "*";
                }
            }
            else
            {
                strLevel = nLevel.ToString();
            }
            return strLevel;
        }
        #endregion privates
    }
}
