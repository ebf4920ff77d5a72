/*
 * Builds the Standard Items in BOM report from the product structure below the selected item. The
 * admin settings name the standard item class, which is checked before the shared settings are
 * read. The user settings carry the depth, the long-lead-only flag and the summary mode, stored in
 * the same layout the getter reads back. ProcessItem walks down the children whose link belongs to
 * the active product view. It adds each child of that class or a subclass to the tables and
 * recurses into every child until the depth limit.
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
    /// Standard Items in BOM report: walks the product structure of the selected item (in the
    /// active product view, down to the levels asked) and lists the children of the standard item
    /// class named by the "Standard Item" admin setting, long-lead ones only when asked.
    /// </summary>
    public class StandardItemsInBOM : SummaryReports
    {
        ISmClass m_smStandardItemClass;

        public StandardItemsInBOM(ISmSession smSession, ISmRecordList smRecListIn)
            : base(smSession, smRecListIn)
        {
            m_oDataSource = new StandardItemsInBOMDataSource(Session, SmObject);
            m_oDataSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DataSource_PropertyChanged);
            // Two tables, the detailed one and the summary one, in the same order as the two class
            // rows of TablesClasses.
            m_oReportDefinition = new ReportDefinition(this, PLMDBConstants.Reports.StandardItemsInBOM.cSectionName, "Header",
                new string[] { PLMDBConstants.Reports.StandardItemsInBOM.cDetailedTableName, PLMDBConstants.Reports.StandardItemsInBOM.cSummaryTableName });
        }

        internal override string Title { get { return PLMDBConstants.Reports.StandardItemsInBOM.cTitle; } }

        internal override ISmClass[][] TablesClasses
        {
            get
            {
                ISmClass smSuperClass = Session.MetaInfo.get_SmClass(SuperClassId);
                // Within a row the classes serve the main, link and parent sections in that order,
                // so the summary table reads only the item's own attributes.
                return new ISmClass[][] { new ISmClass[] { smSuperClass, Session.MetaInfo.get_SmClass(HierarchicalLinkId), smSuperClass },
                                          new ISmClass[] { smSuperClass, null, null } };
            }
        }

        protected override void GetAdminSettings()
        {
            ISmRecordList smValues = m_smSettingsFunctions.GetSettingValues("StandardReports", PLMDBConstants.Reports.cStandardItemSubjectName, true, -1);
            if (smValues == null || smValues.RecordCount == 0)
            {
                object[] parameters = { PLMDBConstants.Reports.cStandardItemSubjectName, "StandardReports" };
                throw new Exception(TranslateError("00502", Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", parameters), parameters));
            }
            string sClassName = smValues.get_ValueAsString(Globals.VBS_VALUE_1, 0);
            // CheckClass gives null for a name that is not a usable class; the report then stops
            // with a translated error before the base settings are read.
            if ((m_smStandardItemClass = CheckClass(sClassName)) == null)
            {
                object[] parameters = { sClassName, "StandardReports", PLMDBConstants.Reports.cStandardItemSubjectName };
                throw new Exception(TranslateError("00504", Utils.FormatString("First Value '{0}' in the Admin setting for section '{1}', subject '{2}' is invalid. Contact your system administrator.", parameters), parameters));
            }
            base.GetAdminSettings();
        }

        /// <summary>Value 1 holds the depth, value 2 "LLI;SummaryMode".</summary>
        protected override void SetSettings()
        {
            ISmRecordList smValues = m_smSettingsFunctions.GetEmptySettingData(false);
            SetUserSettings(smValues);
            smValues.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.NumberOfLevels.ToString());
            // Stored as, for example, "True;False": bool.ToString gives True or False, which
            // Convert.ToBoolean in GetUserSettings parses back.
            smValues.set_ValueAsString(Globals.VBS_VALUE_2, 0, TypedDataSource.LLI.ToString() + ';' + TypedDataSource.SummaryMode.ToString());
            m_smSettingsFunctions.SetSettingValues("StandardReports", PLMDBConstants.Reports.StandardItemsInBOM.cSectionName, false, Session.UserMetaInfo.UserId, smValues);
        }

        protected override void GetUserSettings()
        {
            SmRecordList smValues = m_smSettingsFunctions.GetSettingValues("StandardReports", PLMDBConstants.Reports.StandardItemsInBOM.cSectionName, false, Session.UserMetaInfo.UserId);
            if (smValues == null || smValues.RecordCount == 0) return;
            GetUserSettings(smValues);
            // An empty first value keeps the data source's current depth.
            if (!string.IsNullOrEmpty(smValues.get_ValueAsString(Globals.VBS_VALUE_1, 0)))
                TypedDataSource.NumberOfLevels = smValues.get_ValueAsSmallInt(Globals.VBS_VALUE_1, 0);
            string[] arrOptions = smValues.get_ValueAsString(Globals.VBS_VALUE_2, 0).Split(';');
            // Anything but exactly two parts, such as a bare "True", leaves both flags as they
            // were.
            if (arrOptions.Length != 2) return;
            TypedDataSource.LLI = Convert.ToBoolean(arrOptions[0]);
            TypedDataSource.SummaryMode = Convert.ToBoolean(arrOptions[1]);
        }

        /// <summary>Lists the standard items among the children in the product view and goes down through every child.</summary>
        protected override void ProcessItem(ISmObject smItem, ISmObjects smSuitableChildren, ISmObjects smChildLinks, ISmObject smParent, short nLevel)
        {
            // A depth of -1 means no limit; otherwise it counts levels below the item. With
            // NumberOfLevels 2, a call at nLevel 1 adds its children at level 2, and the calls for
            // those children return here at once.
            if (TypedDataSource.NumberOfLevels != -1 && nLevel >= TypedDataSource.NumberOfLevels) return;

            ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();
            smQueryDefinition.Roles.Add(HierarchicalLinkId, "L");
            smQueryDefinition.Roles.Add(SuperClassId, "S");
            BuildSelect(smQueryDefinition, Report.TablesSections[0]);
            smQueryDefinition.Select.Add(PLMDBConstants.Reports.NM_TDMX_LONG_LEAD_ITEM, "S", false);
            // The product-view context of each link feeds the filter below, and the long-lead flag
            // selected from the child feeds the LLI test.
            smQueryDefinition.Select.Add("TDM_PROD_VIEW_CNTXT", "L", false);
            ISmCompositeObjects smChildrenAndLinks = smItem.RetrieveChildrenAndLinksEx(smQueryDefinition, SilentBehavior);
            if (smChildrenAndLinks == null || smChildrenAndLinks.Count == 0) return;
            // Keeps only rows whose link's product-view context equals the active product view;
            // the column is addressed by the link class id, a dot and the attribute name.
            SmRecordList smData = smChildrenAndLinks.Data.OneFieldFilter(true, HierarchicalLinkId.ToString() + '.' + "TDM_PROD_VIEW_CNTXT", m_nProductViewId);
            if (smData == null || smData.RecordCount == 0) return;
            ISmCompositeObjects smInView = Session.ObjectStore.CompositeObjectsFromData(smData, false);

            nLevel++;
            for (int i = 0; i < smInView.Count; i++)
            {
                ISmObject smChild = smInView[i].ItemByClassId(SuperClassId);
                ISmObject smLink = smInView[i].ItemByClassId(HierarchicalLinkId);
                // A child counts as standard if its class is the configured class or any subclass
                // of it.
                bool bStandard = smChild.ClassId == m_smStandardItemClass.ClassId || smChild.SmClass.SubClassOf(m_smStandardItemClass.ClassId);
                // When LLI is set, only standard children flagged long-lead are listed; otherwise
                // every standard child is.
                if (bStandard && (!TypedDataSource.LLI || smChild.Data.get_ValueAsBoolean(PLMDBConstants.Reports.NM_TDMX_LONG_LEAD_ITEM)))
                    AddItemToTable(smChild, smLink, smItem, nLevel);
                // Every child in the view is descended into, standard or not, so standard items
                // under ordinary assemblies are found too; the child's level is passed on as the
                // next call's starting level.
                ProcessItem(smChild, null, null, smItem, nLevel);
            }
        }
    }

    public class StandardItemsInBOMDataSource : SummaryReportsDataSource
    {
        public StandardItemsInBOMDataSource(ISmSession smSession, ISmObject smObject) : base(smSession, smObject) { }
    }
}
