namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// Error numbers of the project-management module (NLS messages 29304 to 29345 in
    /// JalvoVan.Std.Nls.Errors.Common); TasksManager.ErrorCodeToString gives their message key.
    /// </summary>
    internal class TasksManagerErrors
    {
        internal const int NO_SESSION = 29304;
        internal const int NO_MAIN_OBJECT = 29305;
        internal const int PROJECT_MANAGER_ROLE_UNDEFINED = 29306;
        internal const int PROJECT_CLASS_ENTITY_NOT_DEFINED = 29307;
        internal const int PROJECT_STATE_MECHANISM_NOT_DEFINED = 29308;
        internal const int TASK_SECURITY_MECHANISM_NOT_DEFINED = 29309;
    }

    internal class ProjectManagementMessageCodes
    {
        internal const int errProjectManagmentOnlyAdminAllowed = 29310;
    }

    internal enum ProjectManagementErrorCodes
    {
        ECInvalidLinkType = 29311,
        ECNoParentLink = 29312,
        ECNoAttachmentLinkFound = 29313
    }

    internal enum ErrorCode
    {
        ObjectIsNotOfExpectedClass = 29314,
        ObjectManagerNotValid = 29315
    }

    /// <summary>Bits of the TDM_AUTHORIZATION column of a life-cycle rule: who may run the operation.</summary>
    internal enum Authorization : short { TAUTH_INITIATOR = 1, TAUTH_OWNER = 2, TAUTH_PROJECT_MANAGER = 4, TAUTH_EXECUTOR = 8 }

    /// <summary>Bits of the TDM_NOTIFY column: who is notified.</summary>
    internal enum Notification : short { TNOTIFY_INITIATOR = 1, TNOTIFY_OWNER = 2, TNOTIFY_PROJECT_MANAGER = 4, TNOTIFY_EXECUTOR = 8 }

    /// <summary>Bits of the TDM_PROPAGATION column.</summary>
    internal enum Propagation : short
    {
        TPROP_MUST_PROP_BUT_AFTER_RESPONSE_FROM_PARENT = 1,
        TPROP_CAN_PROP_AFTER_INDEPENDET_FROM_PARENT = 2,
        TPROP_MUST_PROP_DOWN = 4,
        TPROP_CAN_PROP_ONLY_TO_ONE_CHILD = 8
    }

    /// <summary>Bits of the TDM_CHECK_STATES column.</summary>
    internal enum CheckStates : short { TCHK_CHILD = 1, TCHK_PARENT = 2 }
}
