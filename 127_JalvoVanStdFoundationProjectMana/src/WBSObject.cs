using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// An item of the work breakdown structure (a project or a task) over its PLM object: its
    /// attachments, needed roles and resources.
    /// </summary>
    public abstract class WBSObject
    {
        internal ISmObject smObject;
        internal TasksManager tasksManager;

        internal WBSObject(ISmObject smObject)
        {
            this.smObject = smObject;
        }

        internal void Setup(TasksManager tasksManager)
        {
            this.tasksManager = tasksManager;
        }

        public ISmObject SmObject
        {
            get { return smObject; }
        }

        public int ObjectId
        {
            get { return smObject.ObjectId; }
        }

        public short ClassId
        {
            get { return smObject.ClassId; }
        }

        /// <summary>The objects attached to this item (all attachment classes).</summary>
        public IAttachments Attachments
        {
            get
            {
                Attachments attachments = new Attachments();
                attachments.Setup(tasksManager, smObject);
                attachments.Retrieve(null, false);
                return attachments;
            }
        }

        /// <summary>The roles this item needs, with their quantities.</summary>
        public IRoles NeededRoles
        {
            get
            {
                NeededRoles roles = new NeededRoles();
                roles.Setup(tasksManager, smObject);
                roles.Retrieve(null);
                return roles;
            }
        }

        /// <summary>Attaches the object to this item (a new attachment link).</summary>
        public IAttachment Attach(ISmObject attachmentObject)
        {
            Attachment attachment = new Attachment(smObject, attachmentObject);
            attachment.Setup(tasksManager);
            attachment.Save();
            return attachment;
        }

        /// <summary>Links the role to this item, with the link attributes given (quantity...).</summary>
        public IRole AddNeededRole(ISmRole role, ISmRecord linkAttributes)
        {
            ISmObject roleObject = tasksManager.Session.ObjectStore.RetrieveObject(tasksManager.Session.MetaInfo.GetInternalSmClass("AUTH_GROUPS").ClassId, role.Id);
            NeededRole neededRole = new NeededRole(smObject, roleObject);
            neededRole.Setup(tasksManager);
            neededRole.SetLinkAttributes(linkAttributes);
            neededRole.Save();
            return neededRole;
        }

        /// <summary>Links the resource (a user object) to this item, with the link attributes given.</summary>
        public IResource AttachResource(ISmObject resourceObject, ISmRecord linkAttributes)
        {
            Resource resource = new Resource(smObject, resourceObject, null);
            resource.Setup(tasksManager);
            resource.SetLinkAttributes(linkAttributes);
            resource.Save();
            return resource;
        }
    }

    /// <summary>A project: its tasks and its human resources (users and their roles in the project).</summary>
    public class Project : WBSObject
    {
        private ProjectsManager projectsManager;

        internal Project(ProjectsManager projectsManager, ISmObject smObject) : base(smObject)
        {
            this.projectsManager = projectsManager;
            Setup(projectsManager.TasksManager);
        }

        /// <summary>The tasks linked to the project.</summary>
        public ITasks Tasks
        {
            get { return tasksManager.RetrieveTasks(smObject, LinkedTaskTypeEnum.lttLinkedToProject); }
        }

        public IProjectHumanResources HumanResources
        {
            get
            {
                ProjectHumanResources resources = new ProjectHumanResources(projectsManager, this);
                resources.Retrieve();
                return resources;
            }
        }

        /// <summary>The users holding the project manager role in the project.</summary>
        public bool IsProjectManager(int userId)
        {
            ISmRoles roles = tasksManager.Session.SmSecurity.AuthorizationContextFromSmObject(smObject).GetRolesAssigmentsForUser(userId);
            for (int i = 0; i < roles.Count; i++)
                if (roles[i].Id == tasksManager.ProjectRoles.ProjectManager)
                    return true;
            return false;
        }
    }

    /// <summary>A task: its sub-tasks, next and previous tasks and its resources.</summary>
    public class Task : WBSObject, ITask
    {
        internal Task(ISmObject smObject) : base(smObject)
        {
        }

        public ITasks SubTasks
        {
            get { return tasksManager.RetrieveTasks(smObject, LinkedTaskTypeEnum.lttSubTask); }
        }

        public ITasks NextTasks
        {
            get { return tasksManager.RetrieveTasks(smObject, LinkedTaskTypeEnum.lttNextTask); }
        }

        public ITasks PreviousTasks
        {
            get { return tasksManager.RetrieveTasks(smObject, LinkedTaskTypeEnum.lttPreviousTask); }
        }

        /// <summary>The sub-tasks that no unfinished preceding task blocks.</summary>
        public ITasks IndependentSubTasks
        {
            get
            {
                Tasks tasks = new Tasks();
                tasks.Setup(smObject, LinkedTaskTypeEnum.lttSubTask, tasksManager);
                tasks.RetrieveIndepended();
                return tasks;
            }
        }

        public ITaskHumanResources Resources
        {
            get
            {
                TaskHumanResources resources = new TaskHumanResources();
                resources.Setup(tasksManager, TasksManager.TaskResourceLinkClassName);
                resources.mainObject = smObject;
                resources.Retrieve(null, (ISmBehavior)null);
                return resources;
            }
        }

        public int State
        {
            get { return System.Convert.ToInt32(smObject.get_Value("STATE")); }
        }
    }

    /// <summary>A task with the link object that relates it to the main object of its collection.</summary>
    internal class LinkedTask : ILinkedTask
    {
        internal ISmObject mainObject;
        private Task task;
        private ISmObject linkObject;

        internal LinkedTask(ISmObject taskObject, ISmObject linkObject)
        {
            task = new Task(taskObject);
            this.linkObject = linkObject;
        }

        public ITask Task
        {
            get { return task; }
        }

        public ISmObject LinkObject
        {
            get { return linkObject; }
        }
    }

    /// <summary>A resource (user object) linked to a task.</summary>
    internal class Resource : LinkedObject, ITaskHumanResource, ISmObjectForGUI
    {
        internal Resource(ISmObject mainObject, ISmObject resourceObject, ISmObject linkObject)
        {
            this.mainObject = mainObject;
            basicObject = resourceObject.Clone();
            if (linkObject != null)
                intLinkObject = linkObject.Clone();
            else if (mainObject != null)
                intLinkObject = resourceObject.ObjectStore.NewObject(LinkClassId());
        }

        /// <summary>The first general link class between the main object's class and the resource's.</summary>
        protected override short LinkClassId()
        {
            return mainObject.SmClass.GeneralLinks.GetLinkClasses(basicObject.ClassId)[0].ClassId;
        }

        public ISmObject ResourceObject
        {
            get { return basicObject; }
        }
    }

    /// <summary>A user of a project with the roles the user holds in it.</summary>
    internal class ProjectHumanResource : IProjectHumanResource, ISmObjectForGUI
    {
        private ProjectsManager projectsManager;
        private ISmUser user;
        private ISmRoles roles;

        internal ProjectHumanResource(ProjectsManager projectsManager, ISmUser user, ISmRoles roles)
        {
            this.projectsManager = projectsManager;
            this.user = user;
            this.roles = roles;
        }

        public ISmUser User
        {
            get { return user; }
        }

        public ISmRoles Roles
        {
            get { return roles; }
        }

        /// <summary>The user's object (class USERS).</summary>
        internal ISmObject UserObject
        {
            get
            {
                ISmSession session = projectsManager.Session;
                return session.ObjectStore.RetrieveObject(session.MetaInfo.GetInternalSmClass("USERS").ClassId, user.Id);
            }
        }

        public ISmCompositeObject LinkedObjectForGUI
        {
            get
            {
                SmCompositeObjectClass composite = new SmCompositeObjectClass();
                composite.AddObject(UserObject);
                return composite;
            }
        }
    }

    /// <summary>A role (authorization group) of the PLM security.</summary>
    internal class ProjectRole : ISmRole
    {
        private ISmObject group;

        internal ProjectRole(ISmObject group)
        {
            this.group = group;
        }

        public int Id
        {
            get { return group.ObjectId; }
        }

        public string Name
        {
            get { return System.Convert.ToString(group.get_Value("NAME")); }
        }
    }
}
