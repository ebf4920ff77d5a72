/*
 * Collects the name constants for the report features: file and folder names, attribute names, the
 * list separator, column prefixes, report element names, the internal class type numbering and,
 * for each report, its title, section name and table names. The internal nested classes inherit
 * the shared PLMDB constant groups, so code in this assembly reaches those through this one type.
 * ClassInfo.ClassType returns InternalClassType values as ints, and the Info helpers use
 * cSeparator to join and split id lists.
 */
namespace JalvoVan.Std.Reports.Constants
{
    public class PLMDBConstants
    {
        public PLMDBConstants() { }

        /// <summary>
        /// Adds no members; it only re-exposes the inherited shared constants under this class, as
        /// do the three groups below.
        /// </summary>
        internal class Classes : JalvoVan.Solutions.PLMDB.Constants.PLMDBConstants.Classes
        {
            public Classes() { }
        }

        internal class Messages : JalvoVan.Solutions.PLMDB.Constants.PLMDBConstants.Messages
        {
            public Messages() { }
        }

        internal class CreateECRFolders : JalvoVan.Solutions.PLMDB.Constants.PLMDBConstants.CreateECRFolders
        {
            public CreateECRFolders() { }
        }
        internal class MapFlowAttributes : JalvoVan.Solutions.PLMDB.Constants.PLMDBConstants.MapFlowAttributes
        {
            public MapFlowAttributes() { }
        }

        /// <summary>
        /// Holds the settings shared by every report, followed by one nested group per report type.
        /// </summary>
        public class Reports
        {
            /// <summary>
            /// These two locations carry no leading separator, unlike cImageRelativeLocation, which
            /// begins with a backslash.
            /// </summary>
            public const string cLocalApplicationDataRelativeLocation = @"JalvoVan\Reports";
            public const string cLocalConfigRelativeLocation          = @"LocalConfig\Reports";
            public const string cStylesheetName             = @"StandardReport.simple.xsl";
            public const string cTemplateName               = @"StandardReport.xls";
            public const string cIconsRelativeLocation      = @"Icons";
            public const string cLogoName                   = @"PLMDB_Report_Logo.bmp";
            public const string cOpenXMLMacroName           = "OpenXML";
            /// <summary>
            /// Begins with a backslash, unlike the other relative locations in this group.
            /// </summary>
            public const string cImageRelativeLocation      = @"\Icons\PLMDB_Standard_Report_U.png";
            public const string cHeaderName                 = "Header";
            public const string cSingleTableName            = "Table1";
            public const string cSectionName                = "StandardReports";
            public const string cECOSubjectName             = "ECO";
            public const string cECRSubjectName             = "ECR";
            public const string cStandardItemSubjectName    = "Standard Item";
            public const string cAsterix = "*";
            /// <summary>
            /// Attribute names. The flow-status name is the same text that ObjectInfo passes as a
            /// literal when it looks up a workflow state.
            /// </summary>
            public const string NM_TDMX_FLOW_PROCESS_STATUS  = "TDMX_FLOW_PROCESS_STATUS";
            public const string NM_TDMX_REASON_FOR_CHANG1    = "TDMX_REASON_FOR_CHANG1";
            public const string NM_TDMX_LONG_LEAD_ITEM       = "TDMX_LONG_LEAD_ITEM";
            public const string NM_TDMX_TOP_ITEM             = "TDMX_TOP_ITEM";
            public const string NM_TDMX_ID                   = "TDMX_ID";
            /// <summary>
            /// Info.ToIdsString joins ids with this character and Info.FromIdsString splits on it,
            /// so a stored value that itself contains ';' would be split into separate entries.
            /// </summary>
            public const char cSeparator              = ';';
            public const char cSpaceChar              = '-';
            public const string cSpaceName            = "SPACE";
            /// <summary>
            /// Prefixes for the main, link and parent columns. The main prefix is empty, so main
            /// columns keep their names unchanged.
            /// </summary>
            public const string cMainPrefix           = "";
            public const string cLinkPrefix           = "L.";
            public const string cParentPrefix         = "P.";
            public const string cParentCaptionPrefix = "Parent ";
            /// <summary>
            /// Element and attribute names for the report structure. The logo is referenced through
            /// the attribute named by cEALogo.
            /// </summary>
            public const string cEReport         = "report";
            public const string cETable          = "table";
            public const string cEHeader         = "header";
            public const string cEColumn         = "column";
            public const string cERow            = "row";
            public const string cEAName          = "name";
            public const string cEALogo          = "href";

            /// <summary>
            /// The values are implicit ordinals (ctRoot 0, ctSubroot 1, ctSuperClass 2, ctClass 3),
            /// and ClassInfo.ClassType returns them as ints, so reordering the members changes
            /// those numbers.
            /// </summary>
            public enum InternalClassType
            {
                ctRoot,
                ctSubroot,
                ctSuperClass,
                ctClass,
            }
            /// <summary>
            /// Each report group below holds a title and a section name, plus table names when the
            /// report has more than one table.
            /// </summary>
            public class ItemByState
            {
                public const string cTitle = "Item By State Report";
                public const string cSectionName = "ItemsByStateReport";
                /// <summary>
                /// The detailed and summary table names are the same strings as those in
                /// StandardItemsInBOM.
                /// </summary>
                public const string cDetailedTableName = "Table1-Detailed";
                public const string cSummaryTableName = "Table1-Summary";
                public ItemByState() { }
            }

            public class StandardItemsInBOM
            {
                public const string cTitle = "Standard Items in BOM Report";
                public const string cSectionName = "StandardItemsInBOMReport";
                public const string cDetailedTableName = "Table1-Detailed";
                public const string cSummaryTableName = "Table1-Summary";
                public StandardItemsInBOM() { }
            }

            public class TopItems
            {
                public const string cTitle = "Top Items Report";
                public const string cSectionName = "TopItemsReport";
                public TopItems() { }
            }

            public class MultiLevelBOM
            {
                public const string cTitle = "Multi Level BOM Report";
                public const string cSectionName = "MultiLevelBOMReport";
                public const string cLevelColName = "Level";
                public MultiLevelBOM() { }
            }

            public class PartList
            {
                public const string cTitle = "Parts List Report";
                public const string cSectionName = "PartsListReport";
                public const string cPartTableName = "Part";
                public const string cDrawingTableName = "Drawing";
                public PartList() { }
            }

            public class DrawingList
            {
                public const string cTitle = "Drawing List Report";
                public const string cSectionName = "DrawingListReport";
                public DrawingList() { }
            }

            public class ECRInformation
            {
                public const string cTitle = "ECR Information Report";
                public const string cSectionName = "ECRInformationReport";
                public const string cGeneralTableName = "General";
                public const string cImpactTableName = "Impact";
                public const string cAffectedFolderTableName = "AffectedFolder";
                public const string cECOTableName = "ECO";
                public const string cSignoffsTableName = "Signoffs";
                public ECRInformation() { }
            }

            public class RelatedECRsInBOM
            {
                public const string cTitle = "Related ECRs in BOM Report";
                public const string cSectionName = "RelatedECRsInBOMReport";
                public const string cECRFoldersSubjectName = "ECRFolders";
                public RelatedECRsInBOM() { }
            }

            public class ItemRelatedInformation
            {
                public const string cTitle = "Item Related Information Report";
                public const string cSectionName = "ItemRelatedInformationReport";
                public ItemRelatedInformation() { }
            }

            public class ItemHistory
            {
                public const string cTitle = "Item History Report";
                public const string cSectionName = "ItemHistoryReport";
                public ItemHistory() { }
            }

        }
    }
}
