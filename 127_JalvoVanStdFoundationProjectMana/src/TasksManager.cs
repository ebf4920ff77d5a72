using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// Entry to the tasks of a PLM session: the standard states and roles (read once), the tasks
    /// linked to an object, the life-cycle rules and their checks, and the PGM licence list.
    /// </summary>
    public class TasksManager
    {
        /// <summary>The link class of task resources.</summary>
        internal const string TaskResourceLinkClassName = "TDM_PT_TASK_RES_LNK";
        /// <summary>The class whose records are the life-cycle rules, one an operation.</summary>
        internal const string LifeCycleRulesClassName = "TDM_PT_LC_RULES";
        internal const int OperationNotAuthorized = 29316;
        internal const int ChildNotInState = 29317;
        private const string ErrorsNamespace = "JalvoVan.Std.Nls.Errors.Common";

        private ISmSession session;
        private ConstantsCache constants;
        private SmRecordList allLCRules;

        public TasksManager(ISmSession session)
        {
            this.session = session;
            constants = new ConstantsCache(session);
        }

        public ISmSession Session
        {
            get { return session; }
        }

        public ITaskStandartStates TaskStates
        {
            get { return constants.TaskStandartStates; }
        }

        public IProjectStandartStates ProjectStates
        {
            get { return constants.ProjectStandartStates; }
        }

        public IProjectStandartRoles ProjectRoles
        {
            get { return constants; }
        }

        internal ISmClass ProjectClass
        {
            get { return constants.ProjectClass; }
        }

        /// <summary>The records of the life-cycle rules class, read on first use.</summary>
        internal SmRecordList AllLCRules
        {
            get
            {
                if (allLCRules == null)
                {
                    ISmSimpleQuery query = session.ObjectStore.NewSimpleQuery();
                    query.SelectStatement = "SELECT * FROM " + session.MetaInfo.GetInternalSmClass(LifeCycleRulesClassName).TableName;
                    query.Run();
                    allLCRules = query.QueryResult;
                }
                return allLCRules;
            }
        }

        /// <summary>The message key of a module error number.</summary>
        public static string ErrorCodeToString(int errorCode)
        {
            return errorCode.ToString();
        }

        /// <summary>The error's NLS text (language "en") with the arguments filled in.</summary>
        internal string TranslateErrorMessage(string key, object[] arguments)
        {
            Translator translator = new Translator();
            translator.Init("en");
            return translator.FormatMessage(ErrorsNamespace, key, ErrorsNamespace, "1.0", arguments);
        }

        public ISmRole GetRoleById(int roleId)
        {
            return new ProjectRole(session.ObjectStore.RetrieveObject(session.MetaInfo.GetInternalSmClass("AUTH_GROUPS").ClassId, roleId));
        }

        /// <summary>The tasks linked to the object in that way (sub-tasks, next, previous, of a project).</summary>
        internal ITasks RetrieveTasks(ISmObject mainObject, LinkedTaskTypeEnum linkedTaskType)
        {
            Tasks tasks = new Tasks();
            tasks.Setup(mainObject, linkedTaskType, this);
            tasks.Retrieve();
            return tasks;
        }

        public Task GetTask(ISmObject taskObject)
        {
            Task task = new Task(taskObject);
            task.Setup(this);
            return task;
        }

        /// <summary>The PGM licence list of the session's database.</summary>
        public IRawLicense License
        {
            get { return new License(session); }
        }

        /// <summary>An empty list of WBS objects for CheckLifeCycleOperation.</summary>
        public IPmObjectsForLifeCycle NewPmObjectsForLifeCycle()
        {
            return new PmObjects();
        }

        public ILifeCycleRule GetLifeCycleRule(string operationName)
        {
            return new LCRules(this, operationName);
        }

        /// <summary>
        /// Checks the operation's rule on each object: the user must hold a right the rule gives
        /// (project manager of the object, its owner or initiator, one of its resources) and, when
        /// the rule says so, a task's sub-tasks must have reached the operation's target state.
        /// </summary>
        public IErrorsList CheckLifeCycleOperation(IPmObjectsForLifeCycle objects, string operationName)
        {
            LCRules rule = new LCRules(this, operationName);
            ErrorsList errors = new ErrorsList(this);
            int userId = session.UserMetaInfo.UserId;
            for (int i = 0; i < objects.Count; i++)
            {
                WBSObject wbsObject = (WBSObject)objects[i].PMObject;
                if (!IsAuthorized(rule, wbsObject, userId))
                    errors.Add(ErrorCategoryEnum.ecError, ErrorTypeEnumTemporary.etError, wbsObject.SmObject, OperationNotAuthorized, "", operationName);
                Task task = wbsObject as Task;
                if (rule.ChildrenStateShouldBeChecked && task != null)
                {
                    ITasks subTasks = task.SubTasks;
                    for (int j = 0; j < subTasks.Count; j++)
                    {
                        Task subTask = (Task)subTasks[j].Task;
                        if (constants.TaskStandartStates.Rank(subTask.State) < constants.TaskStandartStates.Rank(rule.DestinationState))
                            errors.Add(ErrorCategoryEnum.ecError, ErrorTypeEnumTemporary.etError, wbsObject.SmObject, subTask.SmObject, ChildNotInState, "", operationName);
                    }
                }
            }
            return errors;
        }

        private bool IsAuthorized(LCRules rule, WBSObject wbsObject, int userId)
        {
            if (!rule.AuthProjectManager && !rule.AuthOwner && !rule.AuthInitiator && !rule.AuthExecutor)
                return true;
            if (rule.AuthProjectManager)
            {
                ISmRoles roles = session.SmSecurity.AuthorizationContextFromSmObject(wbsObject.SmObject).GetRolesAssigmentsForUser(userId);
                for (int i = 0; i < roles.Count; i++)
                    if (roles[i].Id == constants.ProjectManager)
                        return true;
            }
            if (rule.AuthOwner && System.Convert.ToInt32(wbsObject.SmObject.get_Value("TDM_OWNER")) == userId)
                return true;
            if (rule.AuthInitiator && System.Convert.ToInt32(wbsObject.SmObject.get_Value("TDM_INITIATOR")) == userId)
                return true;
            if (rule.AuthExecutor && wbsObject is Task)
            {
                ISmObject user = session.ObjectStore.RetrieveObject(session.MetaInfo.GetInternalSmClass("USERS").ClassId, userId);
                return user != null && ((TaskHumanResources)((Task)wbsObject).Resources).IndexOf(user) >= 0;
            }
            return false;
        }
    }

    /// <summary>
    /// Entry to the projects of a PLM session: a project over its object and "make project from"
    /// (a new project cloned from another by an ICloneBehavior).
    /// </summary>
    public class ProjectsManager
    {
        private TasksManager tasksManager;

        public ProjectsManager(TasksManager tasksManager)
        {
            this.tasksManager = tasksManager;
        }

        public ISmSession Session
        {
            get { return tasksManager.Session; }
        }

        public TasksManager TasksManager
        {
            get { return tasksManager; }
        }

        public Project GetProject(ISmObject projectObject)
        {
            return new Project(this, projectObject);
        }

        public ICloneBehavior NewCloneBehavior()
        {
            return new CloneBehavior(this);
        }

        /// <summary>
        /// Makes a new project (in Draft) with the attributes of the source project and, as the
        /// behavior says, copies of its tasks with their sub-tasks, its roles, its users with
        /// their roles and its attachments; what is copied keeps the source's security in the new
        /// project.
        /// </summary>
        public Project MakeProjectFrom(Project sourceProject, ICloneBehavior cloneBehavior)
        {
            ISmBehavior behavior = new InformationForUpdate().intBehavior(Session.ObjectStore);
            ISmObject newObject = sourceProject.SmObject.Clone();
            newObject.ObjectId = 0;
            newObject.set_Value("STATE", tasksManager.ProjectStates.Draft);
            newObject.InsertEx(behavior);
            Project destinationProject = new Project(this, newObject);
            SecurityMakeFrom security = new SecurityMakeFrom(tasksManager, sourceProject, destinationProject);

            if (cloneBehavior.InternalTasksLinkBehavior != CloneLinkBehaviorEnum.None)
            {
                ITasks tasks = sourceProject.Tasks;
                short linkClassId = Session.MetaInfo.GetInternalSmClass("TDM_PT_PROJ_TASK_LNK").ClassId;
                for (int i = 0; i < tasks.Count; i++)
                    LinkCopy(CopyTask((Task)tasks[i].Task, security, behavior), newObject, linkClassId, behavior);
            }
            if (cloneBehavior.RolesLinkBehavior != CloneLinkBehaviorEnum.None)
                ((NeededRoles)sourceProject.NeededRoles).LinkToOtherMainObject(destinationProject);
            if (cloneBehavior.ResourcesLinkBehavior != CloneLinkBehaviorEnum.None)
                ((ProjectHumanResources)sourceProject.HumanResources).LinkToOtherMainObject(destinationProject);
            if (!cloneBehavior.IgnoreAttachments)
            {
                Attachments attachments = (Attachments)sourceProject.Attachments;
                attachments.ChangeMainObjectsForItems(sourceProject.SmObject, newObject);
                attachments.LinkToOtherMainObject(cloneBehavior.AttachmentsLinkBehaviorsForClasses, security);
            }
            return destinationProject;
        }

        /// <summary>A copy of the task (in Draft) with copies of its sub-tasks linked below it.</summary>
        private ISmObject CopyTask(Task task, SecurityMakeFrom security, ISmBehavior behavior)
        {
            ISmObject copy = task.SmObject.Clone();
            copy.ObjectId = 0;
            copy.set_Value("STATE", tasksManager.TaskStates.Draft);
            copy.InsertEx(behavior);
            security.SetDestinationSecurity(task.SmObject, copy);
            ITasks subTasks = task.SubTasks;
            for (int i = 0; i < subTasks.Count; i++)
                LinkCopy(CopyTask((Task)subTasks[i].Task, security, behavior), copy, subTasks[i].LinkObject.ClassId, behavior);
            return copy;
        }

        private void LinkCopy(ISmObject child, ISmObject parent, short linkClassId, ISmBehavior behavior)
        {
            ISmObject link = Session.ObjectStore.NewObject(linkClassId);
            link.set_Value("CLASS_ID1", parent.ClassId);
            link.set_Value("OBJECT_ID1", parent.ObjectId);
            link.set_Value("CLASS_ID2", child.ClassId);
            link.set_Value("OBJECT_ID2", child.ObjectId);
            link.InsertEx(behavior);
        }
    }

    /// <summary>Clone behavior of attachments by their class ("make project from").</summary>
    internal class CloneLinkBehaviors : ICloneLinkBehaviors
    {
        private ProjectsManager projectsManager;
        private Hashtable behaviors = new Hashtable();
        private bool ignoreAttachments;

        internal CloneLinkBehaviors(ProjectsManager projectsManager)
        {
            this.projectsManager = projectsManager;
        }

        /// <summary>The behavior set for the class, None when unset or when attachments are ignored.</summary>
        public CloneLinkBehaviorEnum this[ISmClass smClass]
        {
            get
            {
                if (ignoreAttachments || !behaviors.ContainsKey(smClass.ClassId))
                    return CloneLinkBehaviorEnum.None;
                return (CloneLinkBehaviorEnum)behaviors[smClass.ClassId];
            }
            set { behaviors[smClass.ClassId] = value; }
        }

        public bool IgnoreAttachments
        {
            get { return ignoreAttachments; }
            set { ignoreAttachments = value; }
        }
    }
}
