/*
 * Builds a report listing the engineering change records linked to the items in the selected
 * object's structure. Perform loads admin settings (ECR class, folder names), creates the typed
 * data source, applies saved user choices, and continues only if the dialog returns OK.
 * ProcessReport then walks the structure down to NumberOfLevels. For each item it finds attachment
 * folders whose TDM_ID contains a configured folder name, and takes the first ECR linked to each
 * folder that passes the chosen status and reason filters. Each ECR becomes a table row beside its
 * item. RelatedECRsInBOMDataSource holds the level depth and the checkable status and reason
 * lookup lists that feed those filters and are saved per user.
 */
using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// Report that pairs each ECR with the structure item it was reached from and writes each pair
    /// as a row of the first table section.
    /// </summary>
    public class RelatedECRsInBOM : StandardReports
    {
        #region Private Members

        /// <summary>
        /// ECR class resolved from the admin setting by CheckClass. It is needed by the data source
        /// constructor, TablesClasses and the ECR query, so GetAdminSettings must run before any of
        /// them.
        /// </summary>
        private ISmClass m_smECRClass;
        /// <summary>
        /// Attachment folder class returned by GetCreateECRFoldersSettings, used as the folder role
        /// in the affected-folder query.
        /// </summary>
        private ISmClass m_smAttachmentFolderClass;
        /// <summary>
        /// Every folder name the folder settings allow. The configured names are checked against
        /// this list.
        /// </summary>
        private string[] m_arrAttachmentFolderDefinedNames;
        /// <summary>
        /// Folder names from the report's own admin setting. Each one becomes a LIKE condition on
        /// the folder's TDM_ID.
        /// </summary>
        private string[] m_arrAttachmentFolderNames;

        #endregion Private Members

        #region Constructors & Destructor...

        public RelatedECRsInBOM(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            // Declares the report by name, with a "Header" section and one table section.
            // Report.TablesSections[0] is used below for both column selection and row output.
            m_oReportDefinition = new ReportDefinition(this, "RelatedECRsInBOMReport", "Header", new[] { "Table1" });
        }

        #endregion Constructors & Destructor...

        #region Properties...

        /// <summary>
        /// Casts the base data source to this report's type. It yields null until Perform has
        /// assigned m_oDataSource, so the settings methods must not run earlier.
        /// </summary>
        private RelatedECRsInBOMDataSource TypedDataSource
        {
            get { return m_oDataSource as RelatedECRsInBOMDataSource; }
        }

        /// <summary>
        /// Returns the same array reference, so a caller that changes it alters the names used in
        /// later queries.
        /// </summary>
        public string[] FolderNames
        {
            get { return m_arrAttachmentFolderNames; }
        }

        internal override string Title
        {
            get { return "Related ECRs in BOM Report"; }
        }

        /// <summary>
        /// One table with four class slots. Slot 0 is the ECR class and slot 2 is the item super
        /// class, which matches the role arrays passed to BuildSelect and the object order passed
        /// to AddObjectToTable.
        /// </summary>
        internal override ISmClass[][] TablesClasses
        {
            get 
            {
                return new[] 
                {   
                    new[]
                    {
                        m_smECRClass,
                        null,
                        Session.MetaInfo.get_SmClass(SuperClassId),
                        null
                    }
                 }; 
            }
        }

        #endregion Properties...

        #region Methods...

        #region Public Methods...

        /// <summary>
        /// The call order matters. Admin settings supply m_smECRClass, which the data source
        /// constructor needs, and GetUserSettings writes into that data source, so it must come
        /// after it.
        /// </summary>
        public override void Perform()
        {
            try
            {
                CheckSelected();
                GetAdminSettings();
                m_oDataSource = new RelatedECRsInBOMDataSource(Session, SmObject, m_smECRClass);
                GetUserSettings();

                // Starts as Cancel, so if no handler sets OK the report stops here without
                // running.
                DialogEventArgs oShowGUIArgs = new DialogEventArgs(DialogResult.Cancel);

                OnShowGUI(oShowGUIArgs);

                if (oShowGUIArgs.Result != DialogResult.OK)
                {
                    return;
                }

                DisplayProgress();

                RunWorker();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on cancel and on error as well as after a finished run.
                CloseProgress();
            }
        }

        #endregion

        #region Protected Methods...

        /// <summary>
        /// Adds the selected object to the header, then collects (ECR, item) pairs and writes them
        /// as rows. If nothing is found the table stays empty but the report is still written.
        /// </summary>
        protected override void ProcessReport()
        {
            try
            {
                base.ProcessReport();

                AddSelectedObjectToHeaderTable();

                ISmCompositeObjects smECRCompositeObjects = SearchForRelatedECRsInBOM();

                AddECRsToTable(smECRCompositeObjects);
            
                WriteReport();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Handles both a null result (no items in the structure) and an empty collection (items
        /// but no ECRs).
        /// </summary>
        private void AddECRsToTable(ISmCompositeObjects smECRCompositeObjects)
        {
            if (smECRCompositeObjects == null || smECRCompositeObjects.Count == 0)
            {
                return;
            }

            ISmObjects smECRs = smECRCompositeObjects.ObjectsByClassId(m_smECRClass.ClassId);
            // The BOM item is the second object added to each composite; all items share the super class.
            ISmObjects smAffectedItems = smECRCompositeObjects.ObjectsByClassId(SuperClassId);

            // Row i pairs the i-th ECR with the i-th item, relying on both ObjectsByClassId calls
            // keeping the insertion order of the composites.
            for (int i = 0; i < smECRs.Count; i++)
            {
                AddObjectToTable(smECRs[i], null, smAffectedItems[i], Report.TablesSections[0]);
            }
        }

        /// <summary>
        /// Reads this user's saved choices. If none exist, the data source keeps its defaults
        /// (NumberOfLevels -1, lookup items as constructed).
        /// </summary>
        protected override void GetUserSettings()
        {
            try
            {
                SmRecordList oSettings = m_smSettingsFunctions.GetSettingValues("StandardReports", "RelatedECRsInBOMReport", false, Session.UserMetaInfo.UserId);

                if (oSettings == null || oSettings.RecordCount == 0)
                {
                    return;
                }

                GetUserSettings(oSettings);

                // These three value slots mirror what SetSettings writes. The level count is
                // stored as text and read back as an integer from row 0.
                TypedDataSource.NumberOfLevels = oSettings.get_ValueAsInteger(Globals.VBS_VALUE_1, 0);
                TypedDataSource.CheckedProcessStatusesIds = oSettings.get_ValueAsString(Globals.VBS_VALUE_2, 0);
                TypedDataSource.CheckedReasonsIds = oSettings.get_ValueAsString(Globals.VBS_VALUE_3, 0);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Stores the current dialog choices under the same section, subject and user that
        /// GetUserSettings reads, so they come back on the next run.
        /// </summary>
        protected override void SetSettings()
        {
            try
            {
                ISmRecordList oSettings = m_smSettingsFunctions.GetEmptySettingData(false);

                SetUserSettings(oSettings);

                // The status and reason strings come from the CheckedXxxIds getters, so only the
                // currently checked lookup items are saved.
                oSettings.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.NumberOfLevels.ToString());
                oSettings.set_ValueAsString(Globals.VBS_VALUE_2, 0, TypedDataSource.CheckedProcessStatusesIds);
                oSettings.set_ValueAsString(Globals.VBS_VALUE_3, 0, TypedDataSource.CheckedReasonsIds);

                m_smSettingsFunctions.SetSettingValues("StandardReports", "RelatedECRsInBOMReport", false, Session.UserMetaInfo.UserId, oSettings as SmRecordList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads the defined folder names first, because GetRelatedECRsInBOMSettings validates the
        /// configured names against them. The base settings are loaded last.
        /// </summary>
        protected override void GetAdminSettings()
        {
            GetCreateECRFoldersSettings(out m_smAttachmentFolderClass, out m_arrAttachmentFolderDefinedNames);

            GetRelatedECRsInBOMSettings();

            base.GetAdminSettings();
        }

        /// <summary>
        /// Reads two admin settings from row 0: the ECR class name, then the folder-name list. A
        /// missing setting or an unknown class raises a translated error (codes 00502 and 00504).
        /// </summary>
        private void GetRelatedECRsInBOMSettings()
        {
            string sError = string.Empty;
            int nRow = 0;

            try
            {
                SmRecordList oRecordList = m_smSettingsFunctions.GetSettingValues("StandardReports", "ECR", true);
                object[] arrMessageParams;
                string sValue;
                string sAttachmentFolderNames;

                if (oRecordList == null || oRecordList.RecordCount == 0)//Just in case...
                {
                    arrMessageParams = new[] { "ECR", "StandardReports" };

                    sError = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", arrMessageParams);

                    throw new Exception(TranslateError("00502", sError, arrMessageParams));
                }

                sValue = oRecordList.get_ValueAsString(Globals.VBS_VALUE_1, nRow);

                // Assigns the resolved class and tests it in one step. A null from CheckClass
                // means the configured value names no usable class.
                if ((m_smECRClass = CheckClass(sValue)) == null)
                {
                    arrMessageParams = new[] { sValue, "StandardReports", "ECR" };

                    sError = Utils.FormatString("First Value '{0}' in the Admin setting for section '{1}', subject '{2}' is invalid. Contact your system administrator.",
                                                 arrMessageParams);

                    throw new Exception(TranslateError("00504", sError, arrMessageParams));
                }

                oRecordList = m_smSettingsFunctions.GetSettingValues("RelatedECRsInBOMReport", "ECRFolders", true);

                if (oRecordList == null || oRecordList.RecordCount == 0)//Just in case...
                {
                    arrMessageParams = new[] { "ECRFolders", "RelatedECRsInBOMReport" };

                    sError = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", arrMessageParams);

                    throw new Exception(TranslateError("00502", sError, arrMessageParams));
                }

                // The folder list is read from the long value column as one semicolon-separated
                // string.
                sAttachmentFolderNames = oRecordList.get_ValueAsString(Globals.VBS_LONG_VALUE, nRow);

                // "A;B" gives {"A","B"}. A null value gives an empty array, which adds no
                // folder-name filter and passes the check below.
                m_arrAttachmentFolderNames = sAttachmentFolderNames != null ? sAttachmentFolderNames.Split(';') : new string[0];

                CheckFolderNamesAgainstDefined();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Throws error 01507 for the first configured name not found among the defined names. The
        /// message lists all defined names joined with " or ".
        /// </summary>
        private void CheckFolderNamesAgainstDefined()
        {
            try
            {
                foreach (string sFolderName in m_arrAttachmentFolderNames)
                {
                    if (!Contains(m_arrAttachmentFolderDefinedNames, sFolderName))
                    {
                        object[] arrMessageParams = new object[] { sFolderName, string.Join(" or ", m_arrAttachmentFolderDefinedNames) };
                        string sError = Utils.FormatString("Attachment folder '{0}' is not equal to any from defined attachment folders '{1}'. Contact your system administrator.", arrMessageParams);

                        throw new Exception(TranslateError("01507", sError, arrMessageParams));
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive string equality and returns false for an empty defined list.
        /// </summary>
        private bool Contains(string[] arrAttachmentFolderDefinedNames, string sFolderName)
        {
            try
            {
                foreach (string sDefinedName in arrAttachmentFolderDefinedNames)
                {
                    if (sFolderName == sDefinedName)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch 
            {
                throw;
            }
        }

        #endregion Protected Methods...

        #region Private Methods...

        /// <summary>
        /// Returns null when the structure has no items. Otherwise it returns a collection,
        /// possibly empty, holding one composite per (ECR, item) pair found.
        /// </summary>
        private ISmCompositeObjects SearchForRelatedECRsInBOM()
        {
            try
            {
                ISmObjects smItemsInBOM = SearchForItemsInBOM();

                if (smItemsInBOM == null || smItemsInBOM.Count == 0)
                {
                    return null;
                }

                ISmCompositeObjects smECRCompositeObjects = Session.ObjectStore.NewCompositeObjects();

                for (int i = 0; i < smItemsInBOM.Count; i++)
                {
                    SearchForRelatedECRsToItem(smECRCompositeObjects, smItemsInBOM[i]);
                }

                return smECRCompositeObjects;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Expands the selected object's structure and returns only the objects of the item super
        /// class. The link-side column TDM_PROD_VIEW_CNTXT and the table columns for role "S" are
        /// selected so the rows can be filled later.
        /// </summary>
        private ISmObjects SearchForItemsInBOM()
        {
            try
            {
                ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();

                smQueryDefinition.Roles.Add(SmObject.SmClass.SuperClassId, "S");
                smQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);

                BuildSelect(smQueryDefinition, Report.TablesSections[0], new string[] { null, null, "S" });

                ISmCompositeObjects smChildren = Session.ObjectStore.NewCompositeObjects();
                ISmCompositeObject oParent = Session.ObjectStore.NewCompositeObject();

                // The start object is registered under a role named by the super class id as text.
                oParent.AddObjectByRole(SmObject, SuperClassId.ToString());

                // Expansion starts at level 0 and is bounded by the user's NumberOfLevels, which
                // defaults to -1 in the data source.
                RetrieveChildrenAndLinks(smChildren, oParent, 0, TypedDataSource.NumberOfLevels, smQueryDefinition);

                return smChildren.ObjectsByClassId(SuperClassId);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// One composite is added per folder that yields an ECR, so an item reached through two
        /// folders appears in two rows. The ECR is added before the item.
        /// </summary>
        private void SearchForRelatedECRsToItem(ISmCompositeObjects smECRCompositeObjects, ISmObject smItemInBOM)
        {
            try
            {
                ISmObjects smAffectedFolders = SearchForRelatedAffectedFolders(smItemInBOM);

                if (smAffectedFolders == null || smAffectedFolders.Count == 0)
                {
                    return;
                }

                for (int i = 0; i < smAffectedFolders.Count; i++)
                {
                    ISmObject smECR = SearchForECROfAffectedFolder(smAffectedFolders[i]);

                    if (smECR == null)
                    {
                        continue;
                    }

                    ISmCompositeObject smECRCompositeObject = Session.ObjectStore.NewCompositeObject();
                    smECRCompositeObject.AddObject(smECR);
                    smECRCompositeObject.AddObject(smItemInBOM);

                    smECRCompositeObjects.Add(smECRCompositeObject);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Finds folders linked to one item whose TDM_ID contains any configured folder name. It
        /// returns null when the query yields no rows.
        /// </summary>
        private ISmObjects SearchForRelatedAffectedFolders(ISmObject smItemInBOM)
        {
            try
            {
                // Uses the first link class between the item's class and the folder class.
                ISmClass smAffectedFolderClass = smItemInBOM.SmClass.GeneralLinks.GetLinkClasses(m_smAttachmentFolderClass.ClassId)[0];

                ISmQuery smQuery = Session.ObjectStore.NewQuery();
                ISmQueryDefinition smQueryDefinition = smQuery.QueryDefinition;

                // The case-sensitive flag is set before the LIKE conditions on folder names are
                // added.
                smQueryDefinition.CaseSensitive = true;

                smQueryDefinition.Roles.Add(m_smAttachmentFolderClass.ClassId, "F");
                smQueryDefinition.Roles.Add(smAffectedFolderClass.ClassId, "L");
                smQueryDefinition.Roles.Add(smItemInBOM.ClassId, "S");

                smQueryDefinition.Select.Add("OBJECT_ID", "F", false);
                smQueryDefinition.Select.Add("CLASS_ID", "F", false);

                smQueryDefinition.Where.Add(string.Empty, "OBJECT_ID", "=", smItemInBOM.ObjectId, false, "S");

                string sContinueCondition = string.Empty;

                // The names become one bracketed OR group after the item-id condition. For
                // {"A","B"} this gives AND( TDM_ID LIKE %A% or TDM_ID LIKE %B% ).
                for (int i = 0; i < m_arrAttachmentFolderNames.Length; i++)
                {
                    if (i == 0)
                    {
                        smQueryDefinition.Where.Add("AND(", string.Empty, string.Empty, DBNull.Value, false, DBNull.Value);
                    }
                    else
                    {
                        // Only the first condition inside the group has no connector. Every later
                        // name is joined with "or".
                        sContinueCondition = "or";
                    }

                    smQueryDefinition.Where.Add(sContinueCondition, "TDM_ID", "LIKE", "%" + m_arrAttachmentFolderNames[i] + "%", false, "F");

                    if (i == m_arrAttachmentFolderNames.Length - 1)
                    {
                        smQueryDefinition.Where.Add(")", "", "", DBNull.Value, false, DBNull.Value);
                    }
                }

                smQuery.RunEx(SilentBehavior);

                if (smQuery.RecordCount == 0)
                {
                    return null;
                }

                // Builds the folder objects from the "F" columns, which are OBJECT_ID and CLASS_ID
                // only.
                return Session.ObjectStore.ObjectsFromDataByGroup(smQuery.QueryResult, "F", false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the first ECR linked to the folder that passes the status and reason filters, or
        /// null. Any further matches are dropped.
        /// </summary>
        private ISmObject SearchForECROfAffectedFolder(ISmObject smAffectedFolder)
        {
            try
            {
                ISmClass smECRClass = smAffectedFolder.SmClass.GeneralLinks.GetLinkClasses(m_smECRClass.ClassId)[0];

                ISmQuery smQuery = Session.ObjectStore.NewQuery();
                ISmQueryDefinition smQueryDefinition = smQuery.QueryDefinition;

                smQueryDefinition.Roles.Add(m_smECRClass.ClassId, "F");
                smQueryDefinition.Roles.Add(smECRClass.ClassId, "L");
                smQueryDefinition.Roles.Add(smAffectedFolder.ClassId, "S");

                // Selects the table columns for slot 0 only, the ECR class, under role "F".
                BuildSelect(smQueryDefinition, Report.TablesSections[0], new string[] { "F", null, null });
                
                smQueryDefinition.Where.Add(string.Empty, "OBJECT_ID", "=", smAffectedFolder.ObjectId, false, "S");
                // Adds the user's status and reason groups after the folder-id condition.
                BuildWhere(smQueryDefinition, "F");

                smQuery.RunEx(SilentBehavior);

                if (smQuery.RecordCount == 0)
                {
                    return null;
                }

                ISmObjects smECRs = Session.ObjectStore.ObjectsFromDataByGroup(smQuery.QueryResult, "F", false);

                if (smECRs == null || smECRs.Count == 0)
                {
                    return null;
                }

                return smECRs[0];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds up to two bracketed OR groups on the given role, one for checked statuses and one
        /// for checked reasons. For "3;7" the status group is AND( status = 3 or status = 7 ). An
        /// empty list adds no group, so that attribute is not filtered.
        /// </summary>
        private void BuildWhere(ISmQueryDefinition smQueryDefinition, string sRole)
        {
            try
            {
                // RemoveEmptyEntries drops blanks, so an empty string or a trailing ";" adds no
                // empty-id condition.
                string[] arrProcessStatusesIds = TypedDataSource.CheckedProcessStatusesIds.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] arrReasonsIds = TypedDataSource.CheckedReasonsIds.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries); 

                string sContinueCondition = string.Empty;

                for (int i = 0; i < arrProcessStatusesIds.Length; i++)
                {
                    if (i == 0)
                    {
                        smQueryDefinition.Where.Add("AND(", string.Empty, string.Empty, DBNull.Value, false, DBNull.Value);
                    }
                    else
                    {
                        sContinueCondition = "or";
                    }

                    smQueryDefinition.Where.Add(sContinueCondition, "TDMX_FLOW_PROCESS_STATUS", "=", arrProcessStatusesIds[i], false, sRole);

                    if (i == arrProcessStatusesIds.Length - 1)
                    {
                        smQueryDefinition.Where.Add(")", "", "", DBNull.Value, false, DBNull.Value);
                    }
                }

                // Reset so that the first reason condition inside its new bracket has no "or"
                // connector.
                sContinueCondition = string.Empty;

                for (int i = 0; i < arrReasonsIds.Length; i++)
                {
                    if (i == 0)
                    {
                        smQueryDefinition.Where.Add("AND(", "", "", DBNull.Value, false, DBNull.Value);
                    }
                    else
                    {
                        sContinueCondition = "or";
                    }

                    smQueryDefinition.Where.Add(sContinueCondition, "TDMX_REASON_FOR_CHANG1", "=", arrReasonsIds[i], false, sRole);

                    if (i == arrReasonsIds.Length - 1)
                    {
                        smQueryDefinition.Where.Add(")", "", "", DBNull.Value, false, DBNull.Value);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion Private Methods...

        #endregion Methods...

    }

    /// <summary>
    /// Holds the report's user-selectable state: the structure depth and checkable lists of ECR
    /// process statuses and change reasons, loaded from the ECR class's lookup attributes.
    /// </summary>
    public class RelatedECRsInBOMDataSource : StandardReportsDataSource
    {
        #region Private Members

        private LookUpInfo[] m_oProcessStatuses;
        private LookUpInfo[] m_oReasons;
        /// <summary>
        /// Structure depth passed to RetrieveChildrenAndLinks. It stays -1 unless user settings or
        /// the dialog set it.
        /// </summary>
        private int m_nNumberOfLevels;

        #endregion Private Members

        #region Constructors & Destructor...

        /// <summary>
        /// Builds one LookUpInfo per lookup entry for each of the two ECR attributes, so the dialog
        /// can show them and the Ids properties have arrays to work on.
        /// </summary>
        public RelatedECRsInBOMDataSource(ISmSession smSession, ISmObject smObject, ISmClass smECRClass)
            : base(smSession, smObject)
        {
            try
            {
                m_nNumberOfLevels = -1;

                ISmClassAttribute oECRFlowStatusAttribute = smECRClass.GetAttribute("TDMX_FLOW_PROCESS_STATUS", true);
                // The attribute's referenced class id is cast to short to select its lookup list.
                ISmLookUpObjects oLookUpStatuses = smSession.ObjectStore.GetLookUpList((short)oECRFlowStatusAttribute.ReferencedClassId);

                m_oProcessStatuses = new LookUpInfo[oLookUpStatuses.Count];

                for (int i = 0; i < oLookUpStatuses.Count; i++)
                {
                    m_oProcessStatuses[i] = new LookUpInfo(oLookUpStatuses[i]);
                }

                ISmClassAttribute oReasonAttribute = smECRClass.GetAttribute("TDMX_REASON_FOR_CHANG1", true);
                ISmLookUpObjects oLookUpReasons = smSession.ObjectStore.GetLookUpList((short)oReasonAttribute.ReferencedClassId);

                m_oReasons = new LookUpInfo[oLookUpReasons.Count];

                for (int i = 0; i < oLookUpReasons.Count; i++)
                {
                    m_oReasons[i] = new LookUpInfo(oLookUpReasons[i]);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion Constructors & Destructor...

        #region Properties...

        public int NumberOfLevels
        {
            get { return m_nNumberOfLevels; }
            set { m_nNumberOfLevels = value; }
        }

        public LookUpInfo[] ProcessStatuses
        {
            get { return m_oProcessStatuses; }
            set { m_oProcessStatuses = value; }
        }

        /// <summary>
        /// Rebuilds a new array on each call, holding only the statuses whose Checked flag is set,
        /// in list order.
        /// </summary>
        public LookUpInfo[] CheckedProcessStatuses
        {
            get 
            { 
                List<LookUpInfo> oCheckedProcessStatuses = new List<LookUpInfo>();

                for (int i = 0; i < m_oProcessStatuses.Length; i++)
                {
                    if (m_oProcessStatuses[i].Checked)
                    {
                        oCheckedProcessStatuses.Add(m_oProcessStatuses[i]);
                    }
                }

                return oCheckedProcessStatuses.ToArray();
            }
        }

        /// <summary>
        /// No field stores this string. The getter derives it from the Checked flags, and the
        /// setter hands the value and the existing ProcessStatuses array to Info.FromIdsString, so
        /// the array must already be built, as the constructor does.
        /// </summary>
        public string CheckedProcessStatusesIds
        {
            get { return Info.ToIdsString(CheckedProcessStatuses); }
            set { Info.FromIdsString(ProcessStatuses, value); }
        }

        public LookUpInfo[] Reasons
        {
            get { return m_oReasons; }
            set { m_oReasons = value; }
        }

        /// <summary>
        /// Rebuilds a new array on each call, holding only the reasons whose Checked flag is set,
        /// in list order.
        /// </summary>
        public LookUpInfo[] CheckedReasons
        {
            get
            {
                List<LookUpInfo> oCheckedReasons = new List<LookUpInfo>();

                for (int i = 0; i < m_oReasons.Length; i++)
                {
                    if (m_oReasons[i].Checked)
                    {
                        oCheckedReasons.Add(m_oReasons[i]);
                    }
                }

                return oCheckedReasons.ToArray();
            }
        }

        /// <summary>
        /// Same arrangement as CheckedProcessStatusesIds, applied to the Reasons array.
        /// </summary>
        public string CheckedReasonsIds
        {
            get { return Info.ToIdsString(CheckedReasons); }
            set { Info.FromIdsString(Reasons, value); }
        }

        #endregion Properties...

        #region Methods...

        /// <summary>
        /// Passes the whole status list and the flag to Info.SelectAll, for a select-all or
        /// clear-all action.
        /// </summary>
        public void SelectAllStatuses(bool bSelect)
        {
            Info.SelectAll(ProcessStatuses, bSelect);
        }

        /// <summary>
        /// Passes the whole reason list and the flag to Info.SelectAll, for a select-all or
        /// clear-all action.
        /// </summary>
        public void SelectAllReasons(bool bSelect)
        {
            Info.SelectAll(Reasons, bSelect);
        }

        #endregion Methods...
    }
}
