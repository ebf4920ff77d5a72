/*
 * Base class for hierarchical summary reports. ProcessReport fills the header, starts ProcessItem
 * at the selected object with level 0, and then writes the report; subclasses override ProcessItem
 * to walk the structure and call AddItemToTable. The data source's SummaryMode picks the target
 * table each time a row is written: Table1-Detailed gets a leading LEVEL column per row, while
 * Table1-Summary is deduplicated through m_smProcessedItems.
 */
#region Using Directives

using System;
using System.Data;

using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.Infrastructure;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
#endregion

namespace JalvoVan.Std.Reports
{
    public class SummaryReports : StandardReports
    {
        /// <summary>
        /// Created only when SummaryMode is on at report start, and used only by summary-mode row
        /// writes.
        /// </summary>
        protected ISmObjects m_smProcessedItems;
        
        public SummaryReports(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
        }

        #region Properties

        protected SummaryReportsDataSource TypedDataSource
        {
            get
            {
                return m_oDataSource as SummaryReportsDataSource;
            }
        }
        #endregion

        protected virtual void DataSource_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SummaryMode")
                return;

            SummaryReportsDataSource oDataSource = sender as SummaryReportsDataSource;
            // The two tables always get opposite Hidden values, so exactly one of them is visible.
            Report["Table1-Detailed"].Hidden = oDataSource.SummaryMode;
            Report["Table1-Summary"].Hidden = !oDataSource.SummaryMode;
        }

        protected override void ProcessReport()
        {
            try
            {
                base.ProcessReport();
                AddSelectedObjectToHeaderTable();
                short nLevel = 0;
                if (TypedDataSource.SummaryMode)
                    m_smProcessedItems = Session.ObjectStore.NewObjects();

                // Passing null qualifying children means the root object itself is not added as a
                // row.
                this.ProcessItem(SmObject, null, null, null, nLevel);
                WriteReport();

            }
            catch
            {
                throw;
            }


        }

        protected virtual void ProcessItem(ISmObject smItem, ISmObjects smSuitableChildren, ISmObjects smChildLinks, ISmObject smParent, short nLevel)
        {

        }

        protected override void CreateTable(TableSectionArray oTableSections)
        {
            try
            {
                if (oTableSections == null)
                    return;
                DataTable oDataTable = new DataTable(oTableSections.TableSubject.Title);
                // The LEVEL column is added only to non-header tables in detailed mode and becomes
                // column 0, which AddItemToTable fills through oDataRow[0]; SummaryMode must
                // therefore not change between table creation and row writing.
                if (oTableSections.TableSubject.Subject != "Header" && !TypedDataSource.SummaryMode)
                {
                    DataColumn oDataColumn = null;
                    oDataColumn = new DataColumn("Level".ToUpper().ToString(), typeof(System.String));
                    oDataColumn.Caption = "Level";
                    oDataTable.Columns.Add(oDataColumn);
                }


                // Add columns to table
                CreateColumns(oDataTable, oTableSections);
                m_oDataSet.Tables.Add(oDataTable);
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// smLinks is read by the same index as smItems, so it needs at least as many entries in
        /// matching order.
        /// </summary>
        protected virtual void AddItemsToTable(ISmObjects smItems, ISmObjects smLinks, ISmObject smParent, short nLevel)
        {
            for (int i = 0; i < smItems.Count; i++)
            {
                this.AddItemToTable(smItems[i], smLinks[i], smParent, nLevel);
            }
        }

        protected virtual void AddItemToTable(ISmObject smItem, ISmObject smLink, ISmObject smParent, short nLevel)
        {
            try
            {
                TableSectionArray oTablesSections = TypedDataSource.SummaryMode ? Report["Table1-Summary"] : Report["Table1-Detailed"];
                // In summary mode an item reached through several paths is written once; detailed
                // mode writes it once per path, each time with its level.
                if (TypedDataSource.SummaryMode && CheckObjectProcessed(smItem))
                    return;
                if (!TypedDataSource.SummaryMode)
                {
                    DataRow oDataRow = AddObjectToTable(smItem, smLink, smParent, oTablesSections);
                    oDataRow[0] = GetLevel(nLevel);
                }
                else
                    this.AddObjectToTable(smItem, smLink, smParent, oTablesSections);

                if (TypedDataSource.SummaryMode)
                {
                    m_smProcessedItems.Add(smItem);
                }


            }
            catch
            {
                throw;
            }

        }

        private bool CheckObjectProcessed(ISmObject smObject)
        {
            try
            {
                // An empty list returns false without a search.
                if (m_smProcessedItems.Count <= 0)
                    return false;


                return m_smProcessedItems.IndexOf(smObject) >= 0;
            }
            catch
            {
                throw;
            }
        }

        private string GetLevel(short nLevel)
        {
            return nLevel.ToString();
        }
    }

}
