/*
 * Builds a report that lists the revisions of the selected item, optionally keeping only those
 * created within a date range. The constructor wires an ItemHistoryDataSource and a report
 * definition with a single table section, and TablesClasses describes that one table. The filter
 * index and range travel through the typed data source, which SetSettings and GetUserSettings
 * store and restore as per-user settings. ProcessReport runs the base processing, fills the
 * header, fetches and filters revisions in SearchForRevisions, adds them to the only table section
 * and writes the report.
 */
using System;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Reports
{
    [Serializable]
    [ValidateAdminSetting]
    public class ItemHistory : StandardReports
    {
        #region Ctor.
        public ItemHistory(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            // The data source is built from the base class's session and selected object, and is
            // stored in m_oDataSource, where TypedDataSource and the base report read it.
            m_oDataSource = new ItemHistoryDataSource(Session, SmObject);
            // One table section named "Table1" is declared, and it matches the one-row
            // TablesClasses array and the TablesSections[0] used by ProcessReport.
            m_oReportDefinition = new ReportDefinition(this, "ItemHistoryReport", "Header", new string[] { "Table1" });
        }
        #endregion

        #region Members
        public ItemHistoryDataSource TypedDataSource
        {
            get
            {
                // The 'as' cast yields null if m_oDataSource holds any other type, so callers rely
                // on the constructor's assignment.
                return m_oDataSource as ItemHistoryDataSource;
            }
        }
        #endregion

        #region Overridden Properties
        internal override string Title
        {
            get
            {
                return "Item History Report";
            }
        }
        #endregion

        #region Protected

        internal override ISmClass[][] TablesClasses
        {
            get
            {
                ISmClass[][] tablesClasses = new ISmClass[1][];
                // The table has one column-class slot filled with the class for SuperClassId, and
                // the two remaining slots are left null.
                tablesClasses[0] = new ISmClass[3] { m_smSession.MetaInfo.get_SmClass(this.SuperClassId), null, null};
                return tablesClasses;
            }
        }

        protected override void SetSettings()
        {
            try
            {
                ISmRecordList recordList = m_smSettingsFunctions.GetEmptySettingData(false);
                SetUserSettings(recordList);
                // Filter index, from value and to value go into VALUE_1, VALUE_2 and VALUE_3 of
                // row 0, the same slots GetUserSettings reads back.
                recordList.set_ValueAsString (Globals.VBS_VALUE_1, 0, string.IsNullOrEmpty(TypedDataSource.FilterIndex.ToString()) ? string.Empty : TypedDataSource.FilterIndex.ToString());
                recordList.set_ValueAsString (Globals.VBS_VALUE_2, 0, string.IsNullOrEmpty(TypedDataSource.FromValue) ? string.Empty : TypedDataSource.FromValue);
                recordList.set_ValueAsString (Globals.VBS_VALUE_3, 0, string.IsNullOrEmpty(TypedDataSource.ToValue) ? string.Empty : TypedDataSource.ToValue);
                // The key pair "StandardReports"/"ItemHistoryReport" plus the user id must match
                // the one in GetUserSettings, or the saved values are never found.
                m_smSettingsFunctions.SetSettingValues("StandardReports", "ItemHistoryReport", false, Session.UserMetaInfo.UserId, (SmRecordList)recordList);
            }
            catch (Exception e) { throw e; }
        }

        protected override void GetUserSettings()
        {
            try
            {
                SmRecordList recordList = m_smSettingsFunctions.GetSettingValues("StandardReports", "ItemHistoryReport", false, Session.UserMetaInfo.UserId);

                // With no saved row the data source keeps its defaults: index 0 (filter off) and
                // null bounds.
                if (recordList == null || recordList.RecordCount == 0) return;
                GetUserSettings(recordList);
                // The stored text must parse as an integer, which holds for values written by
                // SetSettings because it always stores FilterIndex.ToString().
                TypedDataSource.FilterIndex = Convert.ToInt32(recordList.get_ValueAsString(Globals.VBS_VALUE_1, 0));
                TypedDataSource.FromValue = recordList.get_ValueAsString(Globals.VBS_VALUE_2, 0);
                TypedDataSource.ToValue = recordList.get_ValueAsString(Globals.VBS_VALUE_3, 0);
            }
            catch (Exception e) { throw e; }
        }

        protected override void ProcessReport()
        {
            //Performs initial report process.
            try
            {
                // Base processing runs before any table is filled.
                base.ProcessReport();

                AddSelectedObjectToHeaderTable();
                ISmObjects objects = SearchForRevisions();
                // Every kept revision goes into the single table section declared in the
                // constructor.
                AddObjectsToTable(objects, Report.TablesSections[0]);
                WriteReport();
            }
            catch (Exception e) { throw e; }
        }

        #endregion

        #region Private

        private ISmObjects SearchForRevisions()
        {
            try
            {
                ISmClassAttributes attributes = SmObject.SmClass.Attributes;
                // The revisions come back sorted by history, and this list is returned as it
                // stands when the filter is off.
                ISmObjects revisions = SmObject.RetrieveAllRevisionsSortedByHistory(attributes);

                if (TypedDataSource.FilterEnabled == false) return revisions;

                // A fresh collection receives the matching revisions, so the full list is not
                // changed.
                ISmObjects outRevisions = m_smSession.ObjectStore.NewObjects();
                string sOperator1 = ">=", sOperator2 = "<=", sLogicalOperator = "and";
                // GetFormatedDate turns the From/To strings into the pair whose element 0 serves
                // as the lower bound and element 1 as the upper bound below.
                object[] oValues = GetFormatedDate(TypedDataSource.FromValue, TypedDataSource.ToValue, ref sOperator1, ref sOperator2, ref sLogicalOperator);
                for (int iRfowIndex = 0; iRfowIndex < revisions.Count; iRfowIndex++)
                {
                    object oCreationDateValue = revisions.Data.get_Value("CREATION_DATE", iRfowIndex);
                    // Both bounds are inclusive, so a revision whose CREATION_DATE equals either
                    // bound exactly is kept, and one a moment past the upper bound is dropped.
                    if ((Convert.ToDateTime(oCreationDateValue) >= Convert.ToDateTime(oValues[0])) && (Convert.ToDateTime(oCreationDateValue) <= Convert.ToDateTime(oValues[1])))
                    {
                        outRevisions.Add(revisions[iRfowIndex]);
                    }
                }
                return outRevisions;
            }
            catch
            {
                throw;
            }
      }
        #endregion
    }
}
