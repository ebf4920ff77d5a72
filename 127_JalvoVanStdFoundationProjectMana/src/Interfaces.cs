/*
 * Declares the public contracts through which callers see the project-management objects: linked
 * tasks, attachments, roles, resources, clone settings, life-cycle rules, standard states and
 * roles, collected errors and the licence list. TasksManager and ProjectsManager return these
 * interfaces and take some back as arguments. They cast those arguments to their own classes, so
 * an argument must come from this assembly, not from a separate implementation. Collections are
 * read through Count and an indexer running from 0 to Count - 1.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Collections;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    // The public interfaces of the project-management assembly, with the members its classes
    // implement.

    /// <summary>Clone ("make project from") behavior of one kind of linked objects.</summary>
    public enum CloneLinkBehaviorEnum { None, Copy, Link, CopyAndLink }

    /// <summary>The tasks a Tasks collection holds for its main object.</summary>
    public enum LinkedTaskTypeEnum { lttSubTask, lttNextTask, lttPreviousTask, lttLinkedToProject }

    /// <summary>Who is notified of a life-cycle operation (TDM_NOTIFICATION_LEVEL).</summary>
    public enum NotificationLevelEnum { nlNone, nlObject, nlPropagated }

    /// <summary>Kind of a collected error.</summary>
    public enum ErrorTypeEnumTemporary { etError, etWarning, etInformation }

    /// <summary>
    /// LinkObject is the link record from the main object to the task; MakeProjectFrom reuses its
    /// class id when it links the copies of sub-tasks.
    /// </summary>
    public interface ILinkedTask { ITask Task { get; } ISmObject LinkObject { get; } }
    /// <summary>
    /// CheckLifeCycleOperation and MakeProjectFrom cast each item's Task to the Task class, so
    /// items must hold tasks of this assembly.
    /// </summary>
    public interface ITasks { int Count { get; } ILinkedTask this[int index] { get; } }
    public interface ITask { ISmObject SmObject { get; } }
    public interface IAttachment { ISmObject AttachedObject { get; } }
    public interface IAttachments { int Count { get; } IAttachment this[int index] { get; } int Add(IAttachment attachment); }
    public interface IRole { ISmRole Role { get; } double Quantity { get; set; } }
    public interface IRoles { int Count { get; } IRole this[int index] { get; } int IndexOf(int roleId); }
    public interface IResource { ISmObject ResourceObject { get; } }
    public interface IResources { int Count { get; } IResource this[int index] { get; } }
    public interface IExecutors { ISmObjects Executors { get; } }
    public interface ITaskHumanResource : IResource { }
    public interface ITaskHumanResources { int IndexOf(ISmUser user); ITaskHumanResource this[int index] { get; } }
    public interface IProjectHumanResource { ISmUser User { get; } ISmRoles Roles { get; } }
    public interface IProjectHumanResources { int Count { get; } int IndexOf(ISmUser user); IProjectHumanResource this[int index] { get; } }
    /// <summary>
    /// The indexer is keyed by the class id; the CloneLinkBehaviors implementation returns None for
    /// a class never set and for every class while IgnoreAttachments is true.
    /// </summary>
    public interface ICloneLinkBehaviors { CloneLinkBehaviorEnum this[ISmClass smClass] { get; set; } bool IgnoreAttachments { get; set; } }
    /// <summary>
    /// MakeProjectFrom copies tasks, roles or human resources when their behavior is anything but
    /// None, and attachments unless IgnoreAttachments is true.
    /// </summary>
    public interface ICloneBehavior
    {
        CloneLinkBehaviorEnum InternalTasksLinkBehavior { get; set; }
        CloneLinkBehaviorEnum ExternalTasksLinkBehavior { get; set; }
        CloneLinkBehaviorEnum ResourcesLinkBehavior { get; set; }
        CloneLinkBehaviorEnum RolesLinkBehavior { get; set; }
        bool IgnoreAttachments { get; set; }
        ICloneLinkBehaviors AttachmentsLinkBehaviorsForClasses { get; }
    }
    public interface ILifeCycleRule
    {
        bool MustBePropagatedUp { get; }
        bool CanBePropagatedUp { get; }
        bool MustBePropagatedDown { get; }
        bool CanBePropagatedDown { get; }
        bool BuildTreeEvenStateIsAlreadyCorrect { get; }
    }
    public interface ILifeCycleInstructions { bool PropagateUp { get; set; } bool PropagateDown { get; set; } }
    /// <summary>
    /// CheckLifeCycleOperation casts PMObject to WBSObject, so it must hold a project or task
    /// object of this assembly, else the cast throws.
    /// </summary>
    public interface IPmObjectForLifeCycle : IIndexedItem { object PMObject { get; } ILifeCycleInstructions LifeCycleInstructions { get; } }
    public interface IPmObjectsForLifeCycle : IIndexedCollection
    {
        IPmObjectForLifeCycle this[int index] { get; }
        int IndexOf(object objectToBeFound);
        int Add(object objectToBeAdded, ILifeCycleInstructions lifeCycleInstructions);
    }
    /// <summary>
    /// ProjectManager is a role id; IsAuthorized compares it with the ids of the roles assigned to
    /// the user on the object.
    /// </summary>
    public interface IProjectStandartRoles { int ProjectManager { get; } }
    /// <summary>
    /// Each member is the object id of the state of that name; MakeProjectFrom puts the new project
    /// and each copied task in Draft.
    /// </summary>
    public interface IProjectStandartStates { int Draft { get; } int Initiated { get; } int InWork { get; } int Cancelled { get; } int Completed { get; } int Approved { get; } int OnHold { get; } }
    public interface ITaskStandartStates : IProjectStandartStates { int Rejected { get; } }
    /// <summary>
    /// ErrorCode holds module numbers such as OperationNotAuthorized or ChildNotInState, which
    /// CheckLifeCycleOperation adds together with the operation name.
    /// </summary>
    public interface IErrorItem
    {
        JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum ErrorCategory { get; }
        ErrorTypeEnumTemporary ErrorType { get; }
        ISmObject ProblemObject { get; }
        ISmObject ObjectCausedProblem { get; }
        int ErrorCode { get; }
        string ErrorMessage { get; }
    }
    public interface IErrorsList { int Count { get; } IErrorItem this[int index] { get; } }
    public interface IAttributes
    {
        ISmSession session { get; set; }
        void SaveUpdatedAttributeName(string attributeName);
        int UpdatedAttributesCount { get; }
        string this[int index] { get; }
        object this[string attributeName] { get; set; }
        ISmObject UpdateObject(ISmObject sourceObject);
        bool IsAttributeUpdated(string attrName);
        void ClearUpdatedAttributes();
    }
    /// <summary>The PGM licence list of the session's database.</summary>
    public interface IRawLicense
    {
        /// <summary>
        /// TasksManager.License builds a new instance over the session each time it is read.
        /// </summary>
        bool CurrentUserHasLicense();
        bool UserHasLicense(int userId);
        void AddLicenseForUser(int userId);
        void RemoveLicenseFromUser(int userId);
    }
}
