/*
 * Builds a report from settings and session objects, off the UI thread, while a progress window
 * stays live. Perform reads admin and user settings, shows the dialog raised through OnShowGUI,
 * and stops unless it returns OK. It then starts a BackgroundWorker whose DoWork calls SetSettings
 * and ProcessReport. RunWorker pumps messages until the completion handler sets
 * m_bProcessReportCompleted. Each report table is a DataTable named after its subject's Title, so
 * CreateTable, AddObjectToTable, AddSelectedObjectToHeaderTable and CheckRecordCount all depend on
 * that name. Column prefixes "", "L." and "P." choose whether a value comes from the object, its
 * link or its parent.
 */
namespace JalvoVan.Std.Reports
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmRecList;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using JalvoVan.Solutions.Infrastructure;
    using JalvoVan.Solutions.PLMDB;

    /// <summary>
    /// Abstract base for report utilities; subclasses supply the ReportDefinition, the table
    /// classes and the Title, and fill rows through the protected helpers.
    /// </summary>
    public abstract class StandardReports : ReportsItemHook
    {
        protected string m_sSupportedClassName;
        /// <summary>
        /// The maximum number of selected records that CheckSelectedCount accepts; -1 switches the
        /// count check off.
        /// </summary>
        protected int m_nSupportedCount = 1;
        protected string m_sUtilityName;
        protected StandardReportsDataSet m_oDataSet;
        protected ReportDefinition m_oReportDefinition;
        protected StandardReportsDataSource m_oDataSource;
        protected ReportsProgress m_oProgress;
        protected System.ComponentModel.BackgroundWorker m_oBackgroundWorker;
        /// <summary>
        /// Shared by the UI thread's wait loop in RunWorker and the completion handler, which runs
        /// on that same thread, so the message pump is what lets the loop see the change.
        /// </summary>
        protected bool m_bProcessReportCompleted;

        /// <summary>
        /// Resolves the supported class name and wires both worker events here, so RunWorker can
        /// start the worker without any further setup.
        /// </summary>
        public StandardReports(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            try
            {
                // The name comes from the session metadata for the internal class "TDMX_ITEMS", so
                // messages show the session's class name rather than the internal key.
                m_sSupportedClassName = m_smSession.MetaInfo.GetInternalSmClass("TDMX_ITEMS").Name;
                m_oProgress = new ReportsProgress();
                m_oBackgroundWorker = new System.ComponentModel.BackgroundWorker();
                m_oBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
                m_oBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        //-------------------------------------------------------------------
        #region Properties
        //-------------------------------------------------------------------
        internal virtual string Title
        {
            // Also becomes the DataSet name and the progress label, so the base report shows an
            // empty label and an unnamed data set.
            get { return string.Empty; }
        }

        /// <summary>
        /// Null unless a subclass sets m_oReportDefinition; GetAdminSettings and CreateDataSet
        /// throw when it is null.
        /// </summary>
        internal virtual ReportDefinition Report
        {
            get { return m_oReportDefinition; }
        }

        public virtual StandardReportsDataSource DataSource
        {
            get { return m_oDataSource; }
        }

        internal virtual ISmClass[] HeaderClasses
        {
            get
            {
                // Three slots are allocated but only the first is filled, with the class of
                // SuperClassId; the other two stay null for InitHeaderTableDefinition.
                ISmClass[] arrHeaderClass = new ISmClass[3];
                arrHeaderClass[0] = m_smSession.MetaInfo.get_SmClass(SuperClassId);
                return arrHeaderClass;
            }
        }

        internal virtual ISmClass[][] TablesClasses
        {
            // The base report has no table classes; the setter discards what it is given.
            get { return null; }
            set { }
        }

        public ReportsProgress Progress
        {
            get { return m_oProgress; }
        }
        #endregion Properties
        //-------------------------------------------------------------------
        #region BackgroundWorker
        //-------------------------------------------------------------------
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Runs on a pool thread; an exception here does not reach Perform but arrives as
                // e.Error in the completion handler.
                e.Result = ProcessReportOnBackground();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker. This is the only place that sets
        /// m_bProcessReportCompleted to true, and every outcome sets it.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    m_bProcessReportCompleted = true;
                    // Only the message of the worker's exception is carried over, and the catch
                    // below shows it to the user instead of passing it to RunWorker's caller.
                    throw new Exception(e.Error.Message);
                }

                if (e.Cancelled)
                    m_bProcessReportCompleted = true;
                else
                    m_bProcessReportCompleted = true;
            }
            catch (Exception ex)
            {
                Utils.DisplayError(Session, ex);
            }
        }
        #endregion BackgroundWorker
        //-------------------------------------------------------------------
        #region Perform
        //-------------------------------------------------------------------
        public override void Perform()
        {
            try
            {
                // Settings are read before the dialog is shown, so a missing admin setting stops
                // the run before any UI appears.
                GetSettings();

                // Defaults to Cancel, so a handler that never sets a result ends Perform without
                // running the report.
                DialogEventArgs e = new DialogEventArgs(System.Windows.Forms.DialogResult.Cancel);
                OnShowGUI(e);

                if (e.Result != DialogResult.OK)
                    return;

                // The progress window must be showing before RunWorker blocks, because only the
                // DoEvents loop keeps it repainting.
                DisplayProgress();
                RunWorker();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every path, cancel included; CloseProgress checks for null first, and
                // Close is called even when Show was never reached.
                CloseProgress();
            }
        }
        #endregion Perform
        //-------------------------------------------------------------------
        #region Public
        //-------------------------------------------------------------------
        public string GetLegend(ISmObject smObject)
        {
            return base.GetLegend(smObject);
        }

        /// <summary>
        /// Blocks the caller until the background work has finished, while the progress window
        /// keeps repainting. The flag is reset before each run, so a second call on the same
        /// instance waits for its own run to finish.
        /// </summary>
        protected virtual void RunWorker()
        {
            try
            {
                // Reset before starting, so a flag left true by an earlier run cannot end this
                // wait at once.
                m_bProcessReportCompleted = false;
                m_oBackgroundWorker.RunWorkerAsync();
                do
                {
                    // RunWorkerAsync captured this thread's synchronization context, so the
                    // completion handler can run only while messages are pumped here; without this
                    // call the loop would never end.
                    Application.DoEvents();
                }
                while (!m_bProcessReportCompleted);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true to the worker as e.Result; failures propagate as the worker's error, not as
        /// false.
        /// </summary>
        protected virtual bool ProcessReportOnBackground()
        {
            try
            {
                // Both steps run on the worker thread; SetSettings comes first, so settings are
                // saved even if building the data set then fails.
                SetSettings();
                ProcessReport();
                return true;
            }
            catch
            {
                throw;
            }
        }

        public string TranslateError(string sErrorId, string sDefaultMessage, object[] parameters)
        {
            return base.TranslateError(sErrorId, sDefaultMessage, parameters);
        }
        #endregion Public
        //-------------------------------------------------------------------
        #region Protected Methods
        //-------------------------------------------------------------------
        protected override void GetSettings()
        {
            try
            {
                // Admin settings come first; they define the tables, and GetUserSettings in a
                // subclass can then set output options on the data source.
                GetAdminSettings();
                GetUserSettings();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        public string GetAttributeValue(string sAttributeName)
        {
            return SmObject.Data.get_ValueAsString(sAttributeName);
        }

        /// <summary>
        /// Runs the count check before the class check, so a multi-record selection is reported as
        /// a count error even when the class is also wrong.
        /// </summary>
        protected virtual void CheckSelected()
        {
            CheckSelectedCount();
            CheckSelectedClass();
        }

        protected virtual void CheckSelectedCount()
        {
            try
            {
                if (m_nSupportedCount == -1)
                    return;

                // With the default count of 1, selecting two records gives 2 > 1 and a translated
                // error naming the class and utility.
                if (m_smRecListIn.RecordCount > m_nSupportedCount)
                {
                    object[] parameters = { m_sSupportedClassName, m_sUtilityName };
                    string sDefaultMessage = Utils.FormatString("You can select a single object of '{0}' class to run {1} utility.", parameters);
                    throw new Exception(TranslateError("01502", sDefaultMessage, parameters));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected virtual void CheckSelectedClass()
        {
            try
            {
                short nSupportedClassId = Session.MetaInfo.get_SmClassByName(m_sSupportedClassName).ClassId;

                // Accepts the exact supported class or any subclass of it; any other class raises
                // the translated error.
                if (SmObject.SmClass.ClassId != nSupportedClassId && !SmObject.SmClass.SubClassOf(nSupportedClassId))
                {
                    object[] parameters = { m_sSupportedClassName, m_sUtilityName };
                    string sDefaultMessage = Utils.FormatString("You must select object of '{0}' class to run {1} utility.", parameters);
                    throw new Exception(TranslateError("01501", sDefaultMessage, parameters));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected virtual void GetAdminSettings()
        {
            try
            {
                // Nothing can be configured without a definition, so the method throws at once
                // when Report is null.
                if (Report == null)
                    throw new Exception();

                // All setting strings are fetched first, so a missing or empty setting throws
                // before any Init call changes the definition.
                string sHeaderValueString = GetTableSettings(Report.HeaderTableSubject);
                string[] arrTableValueString = new string[Report.TablesSubjects.Length];

                // Each entry lines up with TablesSubjects by index; GetTableSettings also sets
                // each subject's Title as a side effect.
                for (int nIndex = 0; nIndex < Report.TablesSubjects.Length; nIndex++)
                    arrTableValueString[nIndex] = GetTableSettings(Report.TablesSubjects[nIndex]);

                // Paths are set up first, then the header definition and then the table
                // definitions, each built from the class arrays and the strings read above.
                Report.InitPathes();
                Report.InitHeaderTableDefinition(HeaderClasses, sHeaderValueString);
                Report.InitTablesDefinition(TablesClasses, arrTableValueString);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// No user settings by default; subclasses override this and may call the overload below
        /// with their own record list.
        /// </summary>
        protected virtual void GetUserSettings()
        {
        }

        /// <summary>
        /// Expects the long value in the first record in the form written by SetUserSettings, for
        /// example "TRUE;FALSE", which sets HTML to true and Excel to false.
        /// </summary>
        protected void GetUserSettings(ISmRecordList smValues)
        {
            try
            {
                if (smValues == null || smValues.RecordCount == 0)
                    return;

                string sValue = smValues.get_ValueAsString(Globals.VBS_LONG_VALUE, 0);
                // A missing or empty value leaves the data source's current output flags
                // unchanged.
                if (string.IsNullOrEmpty(sValue))
                    return;

                string[] arrSettings = sValue.Split(';');
                // Any value that does not split into exactly two parts, such as "TRUE" alone, is
                // ignored rather than rejected.
                if (arrSettings.Length != 2)
                    return;

                // Convert.ToBoolean accepts "TRUE" or "true" but throws FormatException on other
                // text such as "1".
                m_oDataSource.HTML = Convert.ToBoolean(arrSettings[0]);
                m_oDataSource.Excel = Convert.ToBoolean(arrSettings[1]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the two flags upper-cased and joined by ';', for example HTML true and Excel
        /// false gives "TRUE;FALSE", the form GetUserSettings reads back.
        /// </summary>
        protected void SetUserSettings(ISmRecordList smValues)
        {
            try
            {
                // Nothing is written when there is no record to hold the value; the settings row
                // is not created here.
                if (smValues == null || smValues.RecordCount == 0)
                    return;

                smValues.set_ValueAsString(Globals.VBS_LONG_VALUE, 0, m_oDataSource.HTML.ToString().ToUpper() + ';' + m_oDataSource.Excel.ToString().ToUpper());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the first record of the admin setting for the report's section and the given
        /// subject, returns its long value, and sets the subject's Title.
        /// </summary>
        protected string GetTableSettings(TableSubject oTableSubject)
        {
            try
            {
                short nIndex = 0;
                string sSection = Report.SectionName;

                ISmRecordList smValues = m_smSettingsFunctions.GetSettingValues(sSection, oTableSubject.Subject, true, -1);
                if (smValues == null || smValues.RecordCount == 0)
                {
                    object[] parameters = { oTableSubject, sSection };
                    string sDefaultMessage = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", parameters);
                    // A missing setting and an empty value raise different translated errors, so
                    // the message tells which part of the setting is absent.
                    throw new Exception(TranslateError("00502", sDefaultMessage, parameters));
                }

                string sValueString = smValues.get_ValueAsString(Globals.VBS_LONG_VALUE, nIndex);
                if (string.IsNullOrEmpty(sValueString))
                {
                    object[] parameters = { oTableSubject, sSection };
                    string sDefaultMessage = Utils.FormatString("No value found in the Admin setting  for '{0}' subject of '{1}' section", parameters);
                    throw new Exception(TranslateError("00503", sDefaultMessage, parameters));
                }

                string sValue = smValues.get_ValueAsString(Globals.VBS_VALUE_1, nIndex);
                // The title falls back to the subject itself; a subject "Parts" with an empty
                // first value gets the Title "Parts". The Title later becomes the DataTable name.
                oTableSubject.Title = string.IsNullOrEmpty(sValue) ? oTableSubject.Subject : sValue;

                return sValueString;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the "ECRfolders" subject of the "ECMsetting" section: its first value names a
        /// class and its long value lists folder names.
        /// </summary>
        protected void GetCreateECRFoldersSettings(out ISmClass smAttachmentFolderClass, out string[] arrAttchmentFolderDefinedNames)
        {
            string sDefaultMessage = string.Empty;
            int nIndex = 0;
            try
            {
                ISmRecordList smValues = m_smSettingsFunctions.GetSettingValues("ECMsetting", "ECRfolders", true, -1);
                if (smValues == null || smValues.RecordCount == 0)
                {
                    object[] parameters = { "ECRfolders", "ECMsetting" };
                    sDefaultMessage = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", parameters);
                    throw new Exception(TranslateError("00502", sDefaultMessage, parameters));
                }

                string ClassName = smValues.get_ValueAsString(Globals.VBS_VALUE_1, nIndex);
                // CheckClass resolves the name; a null result means the configured class is not
                // usable and raises the invalid-value error.
                smAttachmentFolderClass = CheckClass(ClassName);
                if (smAttachmentFolderClass == null)
                {
                    object[] parameters = { ClassName, "ECMsetting", "ECRfolders" };
                    sDefaultMessage = Utils.FormatString("Second Value '{0}' in the Admin setting for section '{1}', subject '{2}' is invalid. Contact your system administrator", parameters);
                    throw new Exception(TranslateError("00505", sDefaultMessage, parameters));
                }

                string sValueString = smValues.get_ValueAsString(Globals.VBS_LONG_VALUE, nIndex);
                if (string.IsNullOrEmpty(sValueString))
                {
                    object[] parameters = { "ECRfolders", "ECMsetting" };
                    sDefaultMessage = Utils.FormatString("No value found in the Admin setting  for '{0}' subject of '{1}' section", parameters);
                    throw new Exception(TranslateError("00503", sDefaultMessage, parameters));
                }

                // The out values are assigned only when every check passes; "A;B;C" yields three
                // names, and a trailing ';' yields an empty last name.
                arrAttchmentFolderDefinedNames = sValueString.Split(';');
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The base report only builds the empty tables; subclasses add the rows.
        /// </summary>
        protected virtual void ProcessReport()
        {
            try
            {
                CreateDataSet();
            }
            catch
            {
                throw;
            }
        }

        protected virtual void DisplayProgress()
        {
            try
            {
                m_oProgress.Show();
                // The label is set after Show, from the subclass's Title.
                m_oProgress.FormatLabel(Title);
            }
            catch
            {
                throw;
            }
        }

        protected virtual void CloseProgress()
        {
            if (m_oProgress == null)
                return;

            m_oProgress.Close();
        }

        /// <summary>
        /// The default roles map unprefixed attributes to "S", "L." attributes to "L" and "P."
        /// attributes to "F".
        /// </summary>
        protected void BuildSelect(ISmQueryDefinition smQueryDefinition, TableSectionArray oTableSections)
        {
            BuildSelect(smQueryDefinition, oTableSections, new string[] { "S", "L", "F" });
        }

        /// <summary>
        /// sRoles must hold at least three entries, indexed by prefix; an empty entry drops every
        /// attribute with that prefix from the select list.
        /// </summary>
        protected virtual void BuildSelect(ISmQueryDefinition smQueryDefinition, TableSectionArray oTableSections, string[] sRoles)
        {
            try
            {
                for (short nIndex = 0; nIndex < oTableSections.AttributesCount; nIndex++)
                {
                    string sRoleToUse = string.Empty;
                    // A prefix other than the three handled here adds its attribute with an empty
                    // role.
                    switch (oTableSections.GetPrefix(nIndex))
                    {
                        case "":
                            {
                                if (string.IsNullOrEmpty(sRoles[0]))
                                {
                                    continue;
                                }

                                sRoleToUse = sRoles[0]; break;
                            }
                        case "L.":
                            {
                                if (string.IsNullOrEmpty(sRoles[1]))
                                {
                                    continue;
                                }

                                sRoleToUse = sRoles[1]; break;
                            }
                        case "P.":
                            {
                                if (string.IsNullOrEmpty(sRoles[2]))
                                {
                                    continue;
                                }

                                sRoleToUse = sRoles[2]; break;
                            }
                    }
                    ISmClassAttribute smClassAttribute = oTableSections[nIndex];
                    // Slots with no class attribute are skipped, so they add nothing to the select
                    // list.
                    if (smClassAttribute == null) continue;
                    smQueryDefinition.Select.Add(smClassAttribute.Name, sRoleToUse);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected virtual void WriteReport()
        {
            try
            {
                // When no visible table has any rows, the user gets an information message and no
                // file is written or opened.
                if (CheckRecordCount() == false)
                {
                    object[] parameters = { m_oDataSet.DataSetName };
                    string sDefaultMessage = Utils.FormatString("No Data found for {0}.", parameters);
                    DisplayMessage("01508", sDefaultMessage, parameters, PLMDB_MsgDlgDegree.PLMDB_MSGDLG_INFORMATION);
                    return;
                }

                // The file is written before ShowReport, which opens Report.FileName and, for
                // Excel, reads it again.
                m_oDataSet.WriteReport(Report);

                ShowReport();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true as soon as any visible, non-null table section has at least one row; the
        /// header table is not counted.
        /// </summary>
        private bool CheckRecordCount()
        {
            try
            {
                for (int nIndex = 0; nIndex < Report.TablesSections.Length; nIndex++)
                {
                    if (Report.TablesSections[nIndex] == null)
                        continue;

                    if (!Report.TablesSections[nIndex].Hidden)
                        if (m_oDataSet.Tables[Report.TablesSections[nIndex].TableSubject.Title].Rows.Count > 0)
                            return true;                    
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each output flag is handled on its own, so both the HTML file and the Excel workbook can
        /// be produced in one run.
        /// </summary>
        protected virtual void ShowReport()
        {
           try
           {
               if (m_oDataSource.HTML)
               {
                   // Hands the file to the shell's default program for its type, then pumps
                   // messages once.
                   Process.Start(Report.FileName);
                   Application.DoEvents();
               }

               if (m_oDataSource.Excel)
               {
                   // The Excel work runs between SuspendCultureInfo and ResumeCultureInfo; the
                   // finally block below resumes it on every path.
                   Localization hld = new Localization();
                   try
                   {
                       hld.SuspendCultureInfo();
                       Microsoft.Office.Interop.Excel.Application oExcelFile = null;
                       try
                       {
                           // Reuses a running Excel instance if one is registered; the failure to
                           // find one is ignored, and a new instance is created instead.
                           oExcelFile = Marshal.GetActiveObject("Excel.Application") as Microsoft.Office.Interop.Excel.Application;
                       }
                       catch
                       {
                       }
                       if (oExcelFile == null)
                       {
                           oExcelFile = new Microsoft.Office.Interop.Excel.ApplicationClass();
                       }
                       if (oExcelFile == null)
                       {
                           throw new CommonException();
                       }
                       // Opens the template read-only, so the macro it provides is available to
                       // the Run call below.
                       Microsoft.Office.Interop.Excel.Workbook oWorkBook = oExcelFile.Workbooks.Open(Report.TemplateFileName, 0, true, 5, string.Empty, string.Empty, true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, false, Type.Missing, Type.Missing);
                       if (oWorkBook == null)
                       {
                           throw new CommonException();
                       }

                       // Runs the "OpenXML" macro on the written report file; the workbook it
                       // returns is the one saved below.
                       Microsoft.Office.Interop.Excel.Workbook oWorkbookXML = oExcelFile.Run("OpenXML", Report.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing) as Microsoft.Office.Interop.Excel.Workbook;
                       if (oWorkbookXML == null)
                       {
                           throw new CommonException();
                       }

                       // The template is closed without saving once the macro has produced its
                       // workbook.
                       oWorkBook.Close(false, Type.Missing, Type.Missing);

                       // An existing output file is deleted first so SaveAs does not stop on a
                       // file that is already there.
                       if (File.Exists(Report.XLFileName))
                       {
                           File.Delete(Report.XLFileName);
                       }

                       oWorkbookXML.SaveAs(Report.XLFileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Microsoft.Office.Interop.Excel.XlSaveConflictResolution.xlLocalSessionChanges, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                       // Excel is left open and visible with the saved workbook for the user.
                       oExcelFile.Visible = true;
                   }
                   catch (CommonException)
                   {
                       // Each null check above throws CommonException, which is turned here into
                       // one translated message naming the target file; other exceptions pass
                       // through unchanged.
                       object[] parameters = { Report.XLFileName };
                       string sDefaultMessage = Utils.FormatString("Creating of the Excel report file {0} failed!", parameters);
                       throw new Exception(TranslateError("01509", sDefaultMessage, parameters));
                   }
                   catch
                   {
                       throw;
                   }
                   finally
                   {
                       hld.ResumeCultureInfo();
                   }
               }
           }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Builds one empty table for the header and one for each visible section; the data set
        /// takes its name from Title.
        /// </summary>
        protected virtual void CreateDataSet()
        {
            try
            {
                if (Report == null)
                {
                    throw new Exception();
                }

                m_oDataSet = new StandardReportsDataSet(Title);

                CreateTable(Report.HeaderTableSections);

                for (int nIndex = 0; nIndex < Report.TablesSections.Length; nIndex++)
                {
                    // Null and hidden sections get no table, which is why CheckRecordCount skips
                    // the same sections.
                    if (Report.TablesSections[nIndex] == null) continue;
                    if (Report.TablesSections[nIndex].Hidden) continue;
                    CreateTable(Report.TablesSections[nIndex]);
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Creates the table named after the section's subject Title, adds its columns and
        /// registers it in the data set.
        /// </summary>
        protected virtual void CreateTable(TableSectionArray oTableSections)
        {  
            try
            {
                if(oTableSections==null)
                    return;

                // A table is built only when ClassesAreNotInitialized is true; otherwise the
                // method returns without adding one.
                if (!oTableSections.ClassesAreNotInitialized)
                    return;

                DataTable oDataTable = new DataTable(oTableSections.TableSubject.Title);
                CreateColumns(oDataTable, oTableSections);
                // The table is added after its columns, so a failure in CreateColumns leaves the
                // data set without it.
                m_oDataSet.Tables.Add(oDataTable);
            }
            catch (ArgumentNullException)
            {
            }
            catch
            {
                throw;
            }
        }
        
        protected void CreateColumns(DataTable oDataTable, TableSectionArray oTableSections)
        {
            try
            {
                // Throws for a null section, which CreateTable treats as "no table".
                if (oTableSections == null)
                {
                    throw new ArgumentNullException();
                }

                int nAttributesCount = oTableSections.AttributesCount;
                DataColumn oDataColumn = null;
                for (short nIndex = 0; nIndex < nAttributesCount; nIndex++)
                {
                    ISmClassAttribute smClassAttribute = oTableSections[nIndex];
                    string sAttributePrefixedName = oTableSections.GetAttributePrefixedName(nIndex);

                    if (smClassAttribute != null)
                    {
                        // Columns are named by the prefixed name, such as "L.NAME", so values from
                        // an object, its link and its parent can share one table without clashing.
                        oDataColumn = new DataColumn(sAttributePrefixedName, typeof(string));
                        oDataColumn.Caption = smClassAttribute.ExternalName;
                    }
                    else if ((!string.IsNullOrEmpty(sAttributePrefixedName)) && sAttributePrefixedName == '-'.ToString())
                    {
                        oDataColumn = new DataColumn("SPACE");
                        oDataColumn.Caption = '-'.ToString();
                    }
                    else
                    {
                        continue;
                    }

                    oDataTable.Columns.Add(oDataColumn);
                }
            }
            catch
            {
                throw;
            }
        }

        protected void AddSelectedObjectToHeaderTable()
        {
            try
            {
                // The header row holds only the selected object's own values, written into the
                // header table by its subject Title.
                DataRow oNewDataRow = m_oDataSet.Tables[Report.HeaderTableSections.TableSubject.Title].NewRow();
                for (short nIndex = 0; nIndex < Report.HeaderTableSections.AttributesCount; nIndex++)
                {
                    ISmClassAttribute smClassAttribute = Report.HeaderTableSections[nIndex];
                    if (smClassAttribute == null) continue;
                    // Only unprefixed attributes get a value, written by the prefixed column name
                    // that CreateColumns used.
                    switch (Report.HeaderTableSections.GetPrefix(nIndex))
                    {
                        case "":
                            {
                                oNewDataRow[Report.HeaderTableSections.GetAttributePrefixedName(nIndex)] = GetValue(SmObject, smClassAttribute); break;
                            }
                    }
                }
                m_oDataSet.Tables[Report.HeaderTableSections.TableSubject.Title].Rows.Add(oNewDataRow);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds one row per object, with no link or parent, so any "L." or "P." columns are filled
        /// with empty strings; a null or empty collection adds nothing.
        /// </summary>
        protected void AddObjectsToTable(ISmObjects smObjects, TableSectionArray oTableSections)
        {
            try
            {
                if (smObjects == null || smObjects.Count == 0)
                    return;

                for (int nIndex = 0; nIndex < smObjects.Count; nIndex++)
                    AddObjectToTable(smObjects[nIndex], null, null, oTableSections);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills one row from the object, its link and its parent by prefix, adds it to the table
        /// named by the subject Title, and returns it.
        /// </summary>
        protected DataRow AddObjectToTable(ISmObject smObject, ISmObject smLink, ISmObject smParent, TableSectionArray oTableSections)
        {
            try
            {
                DataRow oNewDataRow = m_oDataSet.Tables[oTableSections.TableSubject.Title].NewRow();

                for (short nIndex = 0; nIndex < oTableSections.AttributesCount; nIndex++)
                {
                    ISmClassAttribute smClassAttribute = oTableSections[nIndex];
                    if (smClassAttribute == null) continue;

                    string sAttributePrefixedName = oTableSections.GetAttributePrefixedName(nIndex);
                    // Columns with any other prefix are left unset in the new row.
                    switch (oTableSections.GetPrefix(nIndex))
                    {
                        case "":
                            {
                                oNewDataRow[sAttributePrefixedName] = GetValue(smObject, smClassAttribute); break;
                            }
                        case "L.":
                            {
                                // With no link object the column gets an empty string, not a null.
                                oNewDataRow[sAttributePrefixedName] = smLink == null ? string.Empty : GetValue(smLink, smClassAttribute); break;
                            }
                        case "P.":
                            {
                                oNewDataRow[sAttributePrefixedName] = smParent == null ? string.Empty : GetValue(smParent, smClassAttribute); break;
                            }
                    }
                }
                m_oDataSet.Tables[oTableSections.TableSubject.Title].Rows.Add(oNewDataRow);
                return oNewDataRow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// Formats one attribute value as text: references become the referenced object's name,
        /// booleans become Yes or No, and other values are read as strings.
        /// </summary>
        protected string GetValue(ISmObject smObject, ISmClassAttribute smClassAttribute)
        {
            try
            {
                if (smObject == null)
                {
                    throw new ArgumentNullException("smObject");
                }

                if (smClassAttribute == null)
                {
                    throw new ArgumentNullException("smClassAttribute");
                }
                
                switch (smClassAttribute.AttributeType)
                {
                    case SmDataTypesEnum.SM_CLASS:
                        short nClassId = (short)smClassAttribute.ReferencedClassId;
                        ISmClass smClass = Session.MetaInfo.get_SmClass(nClassId);
                        // The class looked up just above is not used; the value comes from the
                        // referenced object itself.
                        return GetClassReferencedValue(smObject, smClassAttribute);
                    case SmDataTypesEnum.SM_BOOLEAN:
                        return GetBooleanValue(smObject, smClassAttribute);
                    default:
                        {
                            string sValue = smObject.Data.get_ValueAsString(smClassAttribute.Name);
                            // A class id attribute is shown by class name; a stored "12" is read
                            // as 12 and replaced by that class's external name.
                            if (smClassAttribute.Name == "CLASS_ID")
                            {
                                sValue = m_smSession.MetaInfo.get_SmClass(Convert.ToInt16(sValue)).ExternalName;
                            }
                            return sValue;
                        }
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Lower-cases the literals and title-cases them with the current culture, giving "Yes" or
        /// "No".
        /// </summary>
        protected string GetBooleanValue(ISmObject smItem, ISmClassAttribute smClassAttribute)
        {
            TextInfo ti = Thread.CurrentThread.CurrentCulture.TextInfo;
            return smItem.Data.get_ValueAsBoolean(smClassAttribute.Name) ? ti.ToTitleCase("YES".ToLower()) : ti.ToTitleCase("NO".ToLower());
        }
        
        protected string GetClassReferencedValue(ISmObject smObject, ISmClassAttribute smClassAttribute)
        {
            // A negative id means there is no reference and gives an empty string.
            int nObjectId = smObject.Data.get_ValueAsInteger(smClassAttribute.Name);
            if (nObjectId >= 0)
            {
                // Loads the referenced object by the attribute's referenced class and the stored
                // id, and shows its "TDM_NAME" value.
                ISmObject smReferencedObject = Session.ObjectStore.RetrieveObject((short)smClassAttribute.ReferencedClassId, nObjectId);
                return smReferencedObject.Data.get_ValueAsString("TDM_NAME"); 
            }

            return string.Empty;
        }
        #endregion Protected Methods
    }
}
