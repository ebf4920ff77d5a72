/*
 * Builds a report that lists the objects linked to the selected item, with one table section per
 * link class named in an admin-settings section. GetAdminSettings reads that section, skips the
 * header's own subject, resolves each link class to the class of the objects it can reach from
 * this item, and builds the table definitions. It marks the matching ClassInfo entries in the data
 * source as enabled and checked and listens for their Checked changes so it can hide or show
 * sections. ProcessReport then queries each visible section through the link class and fills it.
 * The checked classes persist per user as one id string.
 */
using System;
using System.ComponentModel;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Reports
{
    [Serializable]
    [ValidateAdminSetting]
    public class ItemRelatedInformation : StandardReports
    {
        #region .Ctor.
        public ItemRelatedInformation(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            m_oDataSource = new ItemRelatedInformationDataSource(Session, SmObject);
            m_sUtilityName = "Item Related Information Report";
            // No table names are passed here, since GetAdminSettings builds the tables from admin
            // settings.
            m_oReportDefinition = new ReportDefinition(this, "ItemRelatedInformationReport", "Header", null);
        }
        #endregion

        #region Members
        private ItemRelatedInformationDataSource TypedDataSource
        {
            get
            {
                return m_oDataSource as ItemRelatedInformationDataSource;
            }
        }

        #endregion

        #region Overridden Properties

        internal override string Title
        {
            get
            {
                return "Item Related Information Report";
            }
        }


        /// <summary>
        /// Stays null until GetAdminSettings fills it with one row per table section.
        /// </summary>
        private ISmClass[][] m_oTablesClasses;
        internal override ISmClass[][] TablesClasses
        {
            get { return m_oTablesClasses; }
            set { m_oTablesClasses = value; }
        }
        #endregion

        #region Event Handlers
        private void ClassInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only Checked changes matter; other property changes on the ClassInfo are
                // ignored.
                if (e.PropertyName != "Checked") return;
                ClassInfo oClasss = sender as ClassInfo;
                // The section to hide is looked up by the ClassInfo's Name, which GetAdminSettings
                // ties to the section's subject, and unchecking a class hides its section.
                Report[oClasss.Name].Hidden = !oClasss.Checked;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Protected

        protected override void GetAdminSettings()
        {
            try
            {
                // The report definition must exist, because its header subject and section name
                // are read next.
                if (Report == null)
                {
                    throw new Exception();
                }
                // The header subject is resolved before the loop so it can be passed to
                // InitHeaderTableDefinition at the end.
                string sHeaderSubject = GetTableSettings(Report.HeaderTableSubject);
                // 1) Reads from Admin Settings the names of the sections.
                string sSectionName = Report.SectionName;
                SmRecordList oSettingClasses = m_smSettingsFunctions.GetSettingsSection(true, sSectionName);    // one class.

                // An empty section means no link classes are configured, and that is reported as a
                // translated error.
                if (oSettingClasses.RecordCount == 0)
                {
                    Object[] args = { sSectionName };
                    string sError = Utils.FormatString("Section '{0}' does not exist in Admin Settings. Define valid '{0}' section!", args);
                    throw new Exception(TranslateError("01401", sError, args));
                }

                // The arrays get one slot fewer than the rows because the row whose subject equals
                // the header subject is skipped below; with two rows, for example, the arrays hold
                // one table.
                Report.TablesSubjects = new TableSubject[oSettingClasses.RecordCount - 1];
                String[] sTablesSubjects = new String[oSettingClasses.RecordCount - 1];
                TablesClasses = new ISmClass[oSettingClasses.RecordCount - 1][];

                // nClassIndex counts only tables actually built, while nSetIndex walks every
                // settings row, so rows that are skipped leave the trailing slots null.
                int nClassIndex = 0;
                for (int nSetIndex = 0; nSetIndex < oSettingClasses.RecordCount; nSetIndex++)
                {
                    string sError = string.Empty; // error in case if subject not exist in settings or not valid.
                    // subject.
                    string sSubjectValue = oSettingClasses.get_ValueAsString(Globals.VBS_SUBJECT, nSetIndex);
                    if (string.IsNullOrEmpty(sSubjectValue))
                    {
                        Object[] args = { sSectionName };
                        sError = Utils.FormatString("Subject for section '{0}' does not exist in Admin Settings. Define valid subject value for '{0}' section!", args);
                        throw new Exception(TranslateError("01402", sError, args));
                    }
                    // The header's own subject has no table of its own.
                    if (sSubjectValue == Report.HeaderTableSubject.Subject)     // ignore present object.
                    {
                        continue;
                    }

                    ISmClass oTablesClasses = CheckClass(sSubjectValue);
                    if (oTablesClasses == null)
                    {
                        Object[] args = { sSubjectValue, sSectionName };
                        sError = Utils.FormatString("Subject '{0}' of section '{1}' in AdminSettings is not valid link class name. Contact your system administrator.", args);
                        throw new Exception(TranslateError("01506", sError, args));
                    }

                    // This asks which classes this item can reach through the link class, in both
                    // link directions.
                    ISmClasses oLinkClasses = m_smSession.ObjectStore.GetPossibleLinkedClasses(SmObject, oTablesClasses.ClassId, LinkQueryDirectionEnum.QUERY_LINKS_BOTH);
                    ISmClass oSmClass = null;

                    // A link class with no possible linked class for this item gets no table.
                    if (oLinkClasses.Count == 0)
                    {
                        continue;
                    }

                    if (oLinkClasses.Count > 1)
                    {
                        // When several classes are possible, their common parent class is used so
                        // one table can hold all of them.
                        oSmClass = oLinkClasses.GetCommonParentClass();
                    }
                    else
                    {
                        oSmClass = oLinkClasses[0];
                    }

                    Report.TablesSubjects[nClassIndex] = new TableSubject(sSubjectValue);
                    // The data source must hold a ClassInfo named exactly as the subject, because
                    // its indexer returns null for an unknown name.
                    TypedDataSource[sSubjectValue].Enabled = TypedDataSource[sSubjectValue].Checked = true;
                    // This subscription lets later checks and unchecks in the data source hide or
                    // show this section through ClassInfo_PropertyChanged.
                    TypedDataSource[sSubjectValue].PropertyChanged += new PropertyChangedEventHandler(ClassInfo_PropertyChanged);

                    TablesClasses[nClassIndex] = new ISmClass[3] { oSmClass, null, null};
                    // The column settings text for each table is gathered in the same order as
                    // TablesClasses, so both arrays line up when passed to InitTablesDefinition.
                    sTablesSubjects[nClassIndex] = GetTableSettings(Report.TablesSubjects[nClassIndex]);
                    nClassIndex++;
                }

                // Paths are set up before the header and table definitions, which are built from
                // the classes and settings collected above.
                Report.InitPathes();
                Report.InitHeaderTableDefinition(HeaderClasses, sHeaderSubject);
                Report.InitTablesDefinition(TablesClasses, sTablesSubjects);
            }
            catch (Exception e) { throw e; }
        }


        protected override void SetSettings()
        {
            try
            {
                ISmRecordList recordList = m_smSettingsFunctions.GetEmptySettingData(false);
                SetUserSettings(recordList);
                // The checked classes are saved as one id string in VALUE_1, which GetUserSettings
                // writes back into the data source.
                recordList.set_ValueAsString (Globals.VBS_VALUE_1, 0, TypedDataSource.CheckedClassesIds);
                m_smSettingsFunctions.SetSettingValues("StandardReports", "ItemRelatedInformationReport", false, Session.UserMetaInfo.UserId, (SmRecordList)recordList);
            }
            catch (Exception e) { throw e; }
        }

        protected override void ProcessReport()
        {
            //Performs initial report process.
            try
            {
                base.ProcessReport();

                AddSelectedObjectToHeaderTable();

                foreach (TableSectionArray oTableSections in Report.TablesSections)
                {

                    // Slots left unfilled by GetAdminSettings appear as null here and are passed
                    // over.
                    if (oTableSections == null)
                    {
                        continue;
                    }

                    // Sections hidden by unchecking their class are not queried.
                    if (oTableSections.Hidden == true)
                    {
                        continue;
                    }

                    ISmObjects relatedObjects = SearchForRelatedObjects(oTableSections);
                    // A section with no related objects is skipped rather than filled with an
                    // empty table.
                    if (relatedObjects == null || relatedObjects.Count <= 0)
                    {
                        continue;
                    }

                    AddObjectsToTable(relatedObjects, oTableSections);
                }

                WriteReport();
            }
            catch (Exception e) { throw e; }
        }

        #endregion

        #region Private
        private ISmObjects SearchForRelatedObjects(TableSectionArray oTableSections)
        {
            try
            {
                //Creating query.
                ISmQuery oQuery = Session.ObjectStore.NewQuery();
                //Creating query definition.
                ISmQueryDefinition oQueryDef
                    = oQuery.QueryDefinition;
                // The section's subject names the link class, which fills the "L" role of the
                // query.
                ISmClass oSmClass = CheckClass(oTableSections.TableSubject.Subject);

                int nQuerySub = oSmClass.ClassId;
                // The objects listed come from the section's first class, which GetAdminSettings
                // set to the linked class or its common parent.
                int nQueryIndependent = oTableSections.Classes[0].ClassId;
                //Init query definition roles.
                oQueryDef.Roles.Add(SmObject.ClassId, "F");
                oQueryDef.Roles.Add(nQuerySub, "L");
                oQueryDef.Roles.Add(nQueryIndependent, "S");

                   //Adding selected fields.
                oQueryDef.Select.Add("OBJECT_ID", "S", true);
                oQueryDef.Select.Add("CLASS_ID", "S", true);
                // BuildSelect adds the section's configured columns, drawn from role "S" in the
                // first slot only.
                BuildSelect(oQueryDef, oTableSections, new string[3] { "S", null, null });

                //Setting conditions.
                oQueryDef.Where.Add(string.Empty, "OBJECT_ID", "=", SmObject.ObjectId.ToString(), false, "F");
                // Both the object id and the class id of role "F" are fixed, so the query starts
                // from the selected item alone.
                oQueryDef.Where.Add("and", "CLASS_ID", "=", SmObject.ClassId.ToString(), false, "F");

                ISmClassMechanism props = m_smSession.MetaInfo.get_ClassMechanismByName("TDM_PROD_VIEW_CNTXT");
                // Only link classes managed by the TDM_PROD_VIEW_CNTXT mechanism are also limited
                // to m_nProductViewId.
                if (oSmClass.MechanismManaged(props.Id) == true)
                {
                    oQueryDef.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);
                    oQueryDef.Where.Add("and", "TDM_PROD_VIEW_CNTXT", "=", m_nProductViewId.ToString(), false, "L");
                }
             
                //Performing query.
                oQuery.Run();
                //Obtaining results.
                SmRecordList oTableData = oQuery.QueryResult;
                // A query with no result rows returns null, which ProcessReport treats like an
                // empty result.
                if (oTableData == null || oTableData.RecordCount == 0) return null;

                //Adding results to objects.
                ISmCompositeObjects oSmCompositeObjects = Session.ObjectStore.CompositeObjectsFromData(oTableData, false);
                // Only the objects playing role "S" are returned, and the item and link rows are
                // dropped.
                return oSmCompositeObjects.ObjectsByRole("S");
            }
            catch
            {
                throw;
            }
        }

        protected override void GetUserSettings()
        {
            try
            {
                SmRecordList recordList = m_smSettingsFunctions.GetSettingValues("StandardReports", "ItemRelatedInformationReport", false, Session.UserMetaInfo.UserId);

                if (recordList == null || recordList.RecordCount == 0) return;
                GetUserSettings(recordList);
                // Restoring the id string sets the checked state of the matching classes, which
                // can hide sections through ClassInfo_PropertyChanged.
                TypedDataSource.CheckedClassesIds = recordList.get_ValueAsString(Globals.VBS_VALUE_1, 0);
            }
            catch (Exception e) { throw e; }
        }
        #endregion
    }
}
