/*
 * Builds the drawing list report: settings are loaded, a dialog is shown, and on OK the report
 * runs in the background. In the background step the chosen options are saved, the selected
 * object's structure is expanded to the configured depth, drawings are gathered for the items
 * found, and each drawing is written as a row with its item. Perform drives the foreground steps,
 * and ProcessReportOnBackground is the background step. Options travel through the
 * DrawingListDataSource created in the constructor, and m_smItemObjects carries the items found by
 * SearchForItems into the drawing search.
 */
using System;
using JalvoVanAPI = JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVanSession = JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession;
using JalvoVanGUISrvAPI = JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVanSolutionsAPI = JalvoVan.Solutions.PLMDB;
using JalvoVanRecList = JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using JalvoVan.Solutions.Infrastructure;
using System.Collections.Generic;

namespace JalvoVan.Std.Reports
{
    public class DrawingList : StandardReports
    {
        /// <summary>
        /// Items of the SuperClassId class found under the selected object. It is null until
        /// SearchForItems runs, and ProcessReportOnBackground checks it to decide whether to search
        /// for drawings.
        /// </summary>
        private JalvoVanAPI.ISmObjects m_smItemObjects;
        
        public DrawingList(JalvoVanAPI.ISmSession smSession, JalvoVanRecList.ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            m_oDataSource = new DrawingListDataSource(Session, SmObject);
            // There is one table name here, matching the single class array returned by
            // TablesClasses.
            m_oReportDefinition = new ReportDefinition(this, "DrawingListReport", "Header", new string[]{"Table1"});
        }

        private DrawingListDataSource TypedDataSource
        {
            get
            {
                // The constructor stores a DrawingListDataSource in m_oDataSource, so this cast
                // returns it; the as-cast would give null if another type were assigned.
                return m_oDataSource as DrawingListDataSource;
            }
        }             
        internal override string Title
        {
            get
            {
                return "Drawing List Report";
            }
        }

        internal override JalvoVanAPI.ISmClass[][] TablesClasses
        {
            get
            {
                try
                {
                    // One table is described by three class entries: the internal TDMX_DRAWING
                    // class, an empty slot, and the class of SuperClassId.
                    return new JalvoVanAPI.ISmClass[][] {new JalvoVanAPI.ISmClass[] { Session.MetaInfo.GetInternalSmClass("TDMX_DRAWING"),
                                                                                              null,
                                                                                              Session.MetaInfo.get_SmClass(SuperClassId)}};
                }
                catch 
                {
                    throw;
                }
            }
        }
        
        public override void Perform()
        {
            try
            {                        
                GetSettings();

                // The result starts as Cancel, so the report is not run unless a dialog handler
                // sets it to OK.
                JalvoVanSolutionsAPI.DialogEventArgs e = new JalvoVan.Solutions.PLMDB.DialogEventArgs(DialogResult.Cancel);
                OnShowGUI(e);

                if (e.Result != DialogResult.OK)
                    return;

                DisplayProgress();
                RunWorker();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This also runs on the early return after a cancelled dialog and when an
                // exception is rethrown.
                CloseProgress();
            }
        }

        protected override bool ProcessReportOnBackground()
        {
            try
            {
                // The options chosen in the dialog are stored before the search starts, so they
                // are used again on the next run.
                SetSettings();
                SearchForItems();                

                if ((m_smItemObjects != null)&&             
                    (m_smItemObjects.Count != 0))                                       
                {                    
                    // Latest-revision mode maps to rvLastRevisionAndView and otherwise all
                    // revisions are requested; the checked document states are passed along with
                    // the items.
                    SearchForDrawings(m_smItemObjects, TypedDataSource.ShowOnlyLatestRevision ? JalvoVanAPI.RevisionFilterEnum.rvLastRevisionAndView : JalvoVanAPI.RevisionFilterEnum.rvAllRevisions, TypedDataSource.CheckedStates);                                      
                }

                // This runs even when no items were found, so the selected object is still added
                // to the header and the report is still written.
                ProcessReport();

                return true;
            }
            catch 
            {
                throw;
            }
        }

        protected override void GetSettings()
        {
            try
            {
                // User values are applied after admin ones, so where both set the same field the
                // user's value remains.
                GetAdminSettings();
                GetUserSettings();
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        protected override void SetSettings()
        {
            try
            {
                JalvoVanRecList.ISmRecordList smRecList = m_smSettingsFunctions.GetEmptySettingData(false);

                SetUserSettings(smRecList);

                // Row 0 holds the levels in slot 1, the latest-revision flag as "True" or "False"
                // in slot 2, and the checked state ids in slot 3. GetUserSettings reads the same
                // slots back.
                smRecList.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.NumberOfLevels.ToString());
                smRecList.set_ValueAsString(Globals.VBS_VALUE_2, 0, TypedDataSource.ShowOnlyLatestRevision.ToString());
                smRecList.set_ValueAsString(Globals.VBS_VALUE_3, 0, TypedDataSource.CheckedStatesIds);
                
                m_smSettingsFunctions.SetSettingValues("StandardReports", "DrawingListReport", false, Session.UserMetaInfo.UserId, smRecList as JalvoVanRecList.SmRecordList);                
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        protected override void GetUserSettings()
        {
            try
            {                
                JalvoVanRecList.SmRecordList smUserRecList = m_smSettingsFunctions.GetSettingValues("StandardReports", "DrawingListReport", false, Session.UserMetaInfo.UserId);

                // With no stored record the data source keeps its defaults, such as NumberOfLevels
                // of -1.
                if ((smUserRecList == null)||
                    (smUserRecList.RecordCount == 0))
                    return;

                GetUserSettings(smUserRecList);

                TypedDataSource.NumberOfLevels = smUserRecList.get_ValueAsInteger(Globals.VBS_VALUE_1, 0);
                // Convert.ToBoolean parses the "True" or "False" text written by bool.ToString in
                // SetSettings.
                TypedDataSource.ShowOnlyLatestRevision = Convert.ToBoolean(smUserRecList.get_ValueAsString(Globals.VBS_VALUE_2,0));
                TypedDataSource.CheckedStatesIds = smUserRecList.get_ValueAsString(Globals.VBS_VALUE_3,0);
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }
        
        private void SearchForItems()
        {
            try
            {
                JalvoVanAPI.ISmQueryDefinition smQueryDef = Session.ObjectStore.NewQueryDefinition();                

                smQueryDef.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);

                JalvoVanAPI.ISmCompositeObjects smTopLevelCompositeObjects = Session.ObjectStore.NewCompositeObjects();
                JalvoVanAPI.ISmCompositeObject smTopLevelCompositeObject = Session.ObjectStore.NewCompositeObject();
                // The selected object is the root, added under a role named by the SuperClassId
                // number as text.
                smTopLevelCompositeObject.AddObjectByRole(SmObject, SuperClassId.ToString());

                // Expands the structure below the root, starting at level 0 with NumberOfLevels as
                // the limit, and fills smTopLevelCompositeObjects.
                RetrieveChildrenAndLinks(smTopLevelCompositeObjects, smTopLevelCompositeObject, 0, TypedDataSource.NumberOfLevels, smQueryDef);                
                
                // Only objects of the SuperClassId class are kept from the expanded structure for
                // the drawing search.
                m_smItemObjects = smTopLevelCompositeObjects.ObjectsByClassId(SuperClassId);
            }
            catch (Exception ex)
            {
                throw ex;
            }                    
        }
        
        protected override void ProcessReport()
        {
            try
            {
                base.ProcessReport();

                AddSelectedObjectToHeaderTable();

                // m_sm2DObjects is read as two parallel lists: entry 0 holds drawings and entry 1
                // holds the item at the same index, so row i pairs drawing i with item i.
                if((m_sm2DObjects.Count > 0)&&
                   (m_sm2DObjects[0].Count > 0))                
                {
                    for (int i = 0; i < m_sm2DObjects[0].Count; i++)
                    {

                        AddDrawingToTable(m_sm2DObjects[0][i], m_sm2DObjects[1][i]);
                    }
                }
                
                WriteReport();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddDrawingToTable(JalvoVanAPI.ISmObject smDrawing, JalvoVanAPI.ISmObject smItem)
        {
            try
            {
                // The drawing is cloned and the clone is retrieved; that copy, not the listed
                // object, is written to the first table section together with its item.
                JalvoVanAPI.ISmObject smClone = smDrawing.Clone();                
                smClone.Retrieve();

                AddObjectToTable(smClone, null, smItem, Report.TablesSections[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    
    }
}
