// Stand-in for the PLM client (SmApplic COM server): the enumerations its callers use.
// Where the callers name one value in several ways (type library versions), the names share a value.
namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    public enum ClassTypeEnum
    {
        SM_CLASS_NORMAL = 0, SM_CLASS_TYPE_CLASS = 0, ClassType_SubClass = 0, ctENGINEERING_CLASS = 0,
        SM_CLASS_TYPE_PARENT = 1, ClassType_SuperClass = 1, CTE_ABSTRACT = 1, PLM_BOM_CLASS = 1,
        SM_CLASS_LINK = 2, SM_CLASS_TYPE_LINK = 2, ClassType_OneLevelLink = 2,
        SM_CLASS_1_N_LINK = 3, ClassType_HierarchicalLink = 3, SM_CLASS_TYPE_LINK_WITH_FROM_TO_CARD = 3,
        SM_CLASS_N_N_REFERENCE = 4, ClassType_ComplexLink = 4, SM_CLASS_TYPE_LINK_WITH_FROM_TO_MANY = 4,
        SM_CLASS_TYPE_ATTACHMENT_LINK = 5, ClassType_LinkSubClass = 5,
        SM_CLASS_REFERENCE = 6, ClassType_LookUp = 6,
        ClassType_InternalLookUp = 7, ClassType_InternalClass = 8, storedFolders = 9, CTE_ROOT = 10, ClassStructure = 11,
    }

    public enum RevisionFilterEnum
    {
        smAllRevisions = 0, rvAllRevisions = 0,
        smLatestRevision = 1, REVISION_FILTER_ONLY_LATEST_REVISION = 1, rvLastRevisionAndView = 1,
        smReleasedRevision = 2, rfCheckedOutRevisionOnly = 3, REVISION_FILTER_BY_TYPE = 4,
    }

    public enum LinkQueryDirectionEnum
    {
        lqdChildren = 0, LQD_LINKED_CLASSES_FROM = 0,
        lqdRelatedToChild = 1, LQD_LINKED_CLASSES_TO = 1,
        QUERY_LINKS_BOTH = 2, SM_LINK_DIRECTION_BOTH = 2,
    }

    public enum OrderByTypeEnum { SM_ORDERBY_ASC = 0, sortatDESCENDING = 1 }
    public enum ColumnNameModeEnum { cnmInternal = 0, cnmExcludeAll = 1 }
    public enum RunQueryModeEnum { RunQueryModeIncludeNonNlsInfo = 1 }
    public enum ConfirmOperationEnum { siConfirmOnNone = 0, msConfirmNo = 0, smmConfirmIgnoreWarnings = 1 }
    public enum CheckLinksOnDeleteEnum { smConfirmIgnoreWarnings = 1 }
    public enum ViewObjectAuthorizationEnum { siView = 1 }
}
