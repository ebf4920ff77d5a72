/*
 * Builds a single-level parts list of the selected object's direct children, optionally followed
 * by the drawings of those parts. Perform loads the settings and shows the dialog, and it starts
 * the background worker only on OK. On the worker, ProcessReportOnBackground saves the settings,
 * then SearchForItems stores the filtered children and links in m_smObjectsAndLinks.
 * SearchForDrawings may then collect drawings for those parts, and ProcessReport writes the parts
 * to the Part table and the drawings to the Drawing table. m_smObjectsAndLinks is the state shared
 * between the search stage and the write stage, so SearchForItems must run before ProcessReport.
 */
using System;
using System.Collections.Generic;


using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Solutions.PLMDB;

namespace JalvoVan.Std.Reports
{
    public class PartList : StandardReports
    {

        #region Ctor

        public PartList(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            m_oDataSource = new JalvoVan.Std.Reports.PartListDataSource(base.Session, base.SmObject);
            // The Part section is TablesSections[0] and the Drawing section is TablesSections[1];
            // ProcessReport fills them in that order.
            m_oReportDefinition = new ReportDefinition(this, "PartsListReport", "Header", new string[] { "Part", "Drawing" });
        }

        #endregion Ctor

        #region privates

        private PartListDataSource TypedDataSource
        {
            get { return m_oDataSource as PartListDataSource; }
        }

        // part level
        private ISmCompositeObjects m_smObjectsAndLinks;
        #endregion privates
        #region  implemented


        internal override string Title
        {
            get { return "Parts List Report"; }
        }

        internal override ISmClass[][] TablesClasses
        {
            get
            {
                // If this internal class is not defined, the second table entry below becomes null
                // instead of an array.
                ISmClass docSystemClass = base.Session.MetaInfo.GetInternalSmClass("TDMX_DOCUMENTS"); ;

                // The Part table takes attributes from the super class and the link class. The
                // Drawing table takes them from the document class and the super class, matching
                // AddDrawingToTable, which passes a drawing together with its item.
                return new ISmClass[][]
						    {
						        new ISmClass[]
						        {
						            base.m_smSession.MetaInfo.get_SmClass(base.SuperClassId)
						            ,base.m_smSession.MetaInfo.get_SmClass(base.HierarchicalLinkId)
						        }
						        ,null != docSystemClass  
						            ? new ISmClass[]
						            {
						                 docSystemClass
						                ,m_smSession.MetaInfo.get_SmClass(base.SuperClassId)
						            } 
						            : null
						    };
            }
        }

        public override void Perform()
        {
            try
            {
                GetSettings();
                // The result starts as Cancel, so the report stops unless a dialog handler sets it
                // to OK.
                DialogEventArgs dialogResult = new DialogEventArgs(System.Windows.Forms.DialogResult.Cancel);

                this.OnShowGUI(dialogResult);
                if (dialogResult.Result != System.Windows.Forms.DialogResult.OK) return;

                DisplayProgress();
                RunWorker();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The progress display is closed on every exit path, including cancel and
                // exceptions.
                CloseProgress();
            }
        }

        protected override bool ProcessReportOnBackground()
        {
            try
            {
                // Settings are saved here, so they are stored only after the user has confirmed
                // the dialog.
                SetSettings();
                // start the search
                SearchForItems();

                // if includeDrawings
                if (TypedDataSource.IncludeDrawingList)
                {
                    // Drawings are searched only for the parts that SearchForItems found, so with
                    // no parts no drawing lookup happens.
                    if (null != m_smObjectsAndLinks && m_smObjectsAndLinks.Count > 0)
                    {
                        ISmObjects parts = m_smObjectsAndLinks.ObjectsByClassId(base.SuperClassId);
                        // ShowOnlyLatestRevision selects the latest-revision filter; otherwise
                        // revisions are filtered by type. CheckedStates is passed as the state
                        // filter.
                        SearchForDrawings(parts,
                                            TypedDataSource.ShowOnlyLatestRevision
                                                    ? RevisionFilterEnum.REVISION_FILTER_ONLY_LATEST_REVISION
                                                    : RevisionFilterEnum.REVISION_FILTER_BY_TYPE,
                                                    TypedDataSource.CheckedStates);
                    }
                }

                ProcessReport();
                return true;
            }
            catch
            {
                throw;
            }
        }
        protected override void SetSettings()
        {
            // save user settings
            try
            {

                ISmRecordList smRecordList = m_smSettingsFunctions.GetEmptySettingData(false);
                SetUserSettings(smRecordList);
                // The booleans are stored as their ToString text ("True" or "False"), which
                // Convert.ToBoolean in GetUserSettings parses back.
                smRecordList.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.IncludeDrawingList.ToString());
                smRecordList.set_ValueAsString(Globals.VBS_VALUE_2, 0, TypedDataSource.ShowOnlyLatestRevision.ToString());
                // VALUE_3 holds the state ids string unchanged.
                smRecordList.set_ValueAsString(Globals.VBS_VALUE_3, 0, TypedDataSource.CheckedStatesIds);

                m_smSettingsFunctions.SetSettingValues("StandardReports", "PartsListReport", false, (long)base.Session.UserMetaInfo.UserId, (SmRecordList)smRecordList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// get the user saved setting from IFS
        /// </summary>
        protected override void GetUserSettings()
        {
            try
            {

                SmRecordList smRecordList2 = m_smSettingsFunctions.GetSettingValues("StandardReports", "PartsListReport", false, (long)base.Session.UserMetaInfo.UserId);
                // With no stored record, the data source keeps its current values.
                if (smRecordList2 == null || smRecordList2.RecordCount == 0) return;
                GetUserSettings(smRecordList2);
                // A stored text that is not a valid boolean makes Convert.ToBoolean throw a
                // FormatException, which is rethrown.
                TypedDataSource.IncludeDrawingList = Convert.ToBoolean(smRecordList2.get_ValueAsString(Globals.VBS_VALUE_1, 0));
                TypedDataSource.ShowOnlyLatestRevision = Convert.ToBoolean(smRecordList2.get_ValueAsString(Globals.VBS_VALUE_2, 0));
                TypedDataSource.CheckedStatesIds = (smRecordList2.get_ValueAsString(Globals.VBS_VALUE_3, 0));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Start the report process after the Parts structure and the relevant drawings were compiled
        /// </summary>
        protected override void ProcessReport()
        {
            try
            {
                base.ProcessReport();
                AddSelectedObjectToHeaderTable();

                // add parts data to report's tables
                if (null != m_smObjectsAndLinks && m_smObjectsAndLinks.Count > 0)
                {
                    ISmObjects parts = m_smObjectsAndLinks.ObjectsByClassId(base.SuperClassId);
                    // Parts and links are paired by index, so the i-th part is written with the
                    // i-th link.
                    ISmObjects partLinks = m_smObjectsAndLinks.ObjectsByClassId(base.HierarchicalLinkId);

                    // add the parts level's data
                    for (int i = 0; i < parts.Count; i++)
                    {
                        AddChildToTable(parts[i], partLinks[i]);
                    }
                }

                // add drawings data to the report's tables
                if (m_sm2DObjects.Count > 0 && m_sm2DObjects[0].Count > 0)
                {
                    for (int i = 0; i < m_sm2DObjects[0].Count; i++)
                    {
                        AddDrawingToTable(m_sm2DObjects[0][i], m_sm2DObjects[1][i]);
                    }
                }

                // The report is written only after both tables have been filled.
                WriteReport();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Used during the ProcessReportOnBackground() stage
        /// This function search for all the parts in this product (using the attributes collection as template) and
        /// collects them to the m_smObjectsAndLinks
        /// </summary>
        private void SearchForItems()
        {
            try
            {
                // Builds the same query shape as ProcessItem in the multi-level report, but runs
                // it once on the selected object, so only its direct children are listed.
                ISmQueryDefinition oQueryDefinition = base.Session.ObjectStore.NewQueryDefinition();
                oQueryDefinition.Roles.Add((int)base.HierarchicalLinkId, "L");
                oQueryDefinition.Roles.Add((int)base.SuperClassId, "S");
                oQueryDefinition.Select.Add("OBJECT_ID", "S", isForRetrieve: true);
                oQueryDefinition.Select.Add("CLASS_ID", "S", isForRetrieve: true);
                // The context column is fetched only for the product-view filter and is not
                // retrieved into the objects.
                oQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", isForRetrieve: false);

                // add the selection of the defined atttrbutes
                TableSectionArray oTableSections = Report.TablesSections[0]; // only the parts table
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

                ISmCompositeObjects smChildren = base.SmObject.RetrieveChildrenAndLinks(oQueryDefinition);
                if (smChildren == null || smChildren.Count == 0) return;

                // filter only the children that need to display in the active context
                ISmRecordList smRecordList = ((ISmRecordList)smChildren.Data).OneFieldFilter(true,
                                                                    base.HierarchicalLinkId.ToString() + "." + "TDM_PROD_VIEW_CNTXT", m_nProductViewId);

                // Only children whose link context matches m_nProductViewId remain; if none
                // remain, m_smObjectsAndLinks keeps its previous value.
                if (smRecordList == null || smRecordList.RecordCount == 0) return;
                // The composite result keeps both the parts and their links, which ProcessReport
                // and the drawing search later split by class id.
                m_smObjectsAndLinks = base.Session.ObjectStore.CompositeObjectsFromData(smRecordList, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Used during the ProcessReport stage
        /// This function adds a child of the product (part) to the parts table
        /// </summary>
        /// <param name="smItem"></param>
        /// <param name="smLink"></param>
        private void AddChildToTable(ISmObject smItem, ISmObject smLink)
        {
            try
            {
                // add part table row
                AddObjectToTable(smItem, smLink, null, Report.TablesSections[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddDrawingToTable(ISmObject smDrawing, ISmObject smItem)
        {
            try
            {
                // The clone is retrieved instead of the object held in m_sm2DObjects. It is
                // written to TablesSections[1] with no link and with the owning item as the third
                // argument.
                ISmObject smDrawingClone = smDrawing.Clone();
                smDrawingClone.Retrieve();
                AddObjectToTable(smDrawingClone, null, smItem, Report.TablesSections[1]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion privates
    }
}
