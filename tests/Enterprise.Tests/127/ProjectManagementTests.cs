/*
 * xUnit tests for the project-management classes, run against PlmProjectDatabase. They cover task
 * trees and dependencies read through ProjectsManager, attachments and needed roles, the licence
 * list kept in configuration, copying a project with a clone behaviour, and life-cycle checks.
 * Each test builds its own database and TasksManager, so no session is shared. The configuration
 * folder is created per test instance and disposed after each test.
 */
using System;
using System.Xml;
using Enterprise.Tests.Part073;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Foundation.ProjectManagement;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part127
{
    public class ProjectManagementTests : IDisposable
    {
        /// <summary>
        /// Used by the licence test through SetData; every test instance gets its own folder, which
        /// Dispose removes.
        /// </summary>
        private readonly ConfigurationFolder folder = new ConfigurationFolder();

        public void Dispose() { folder.Dispose(); }

        [Fact]
        public void ProjectTasksSubTasksAndNextTasksAreRetrieved()
        {
            // Project P has direct tasks Design and Build, Sketch is Design's subtask, and Build
            // depends on Design; the dependency is then read from both ends.
            PlmProjectDatabase db = new PlmProjectDatabase("admin");
            ISmObject project = db.Save(PlmProjectDatabase.Project, "NAME", "P");
            ISmObject design = db.Save(PlmProjectDatabase.Task, "NAME", "Design"), build = db.Save(PlmProjectDatabase.Task, "NAME", "Build"), sketch = db.Save(PlmProjectDatabase.Task, "NAME", "Sketch");
            db.Link(PlmProjectDatabase.ProjTaskLnk, project, design);
            db.Link(PlmProjectDatabase.ProjTaskLnk, project, build);
            db.Link(PlmProjectDatabase.Hierarchy, design, sketch);
            db.Link(PlmProjectDatabase.Dependency, design, build);
            TasksManager tasksManager = new TasksManager(db.Session);
            Project p = new ProjectsManager(tasksManager).GetProject(project);

            ITasks tasks = p.Tasks;
            // Sketch is linked only through the hierarchy, so it is not counted among the
            // project's two tasks.
            Assert.Equal(2, tasks.Count);
            // Index 0 is Design; the subtask and next-task checks depend on that order.
            Task first = (Task)tasks[0].Task;
            Assert.Equal("Sketch", ((Task)first.SubTasks[0].Task).SmObject.get_Value("NAME"));
            Assert.Equal(build.ObjectId, ((Task)first.NextTasks[0].Task).ObjectId);
            // Read from Build's side, the same dependency link makes Design its previous task.
            Assert.Equal(design.ObjectId, ((Task)tasksManager.GetTask(build).PreviousTasks[0].Task).ObjectId);
        }

        [Fact]
        public void AttachmentsAndRolesAreLinkedToTheProject()
        {
            PlmProjectDatabase db = new PlmProjectDatabase("admin");
            ISmObject project = db.Save(PlmProjectDatabase.Project, "NAME", "P");
            ISmObject doc = db.Save(PlmProjectDatabase.Doc, "NAME", "Spec");
            TasksManager tasksManager = new TasksManager(db.Session);
            Project p = new ProjectsManager(tasksManager).GetProject(project);

            // Attach and AddNeededRole add links on the project; the quantity record carries
            // TDM_QUANTITY as a float 2.0, which comes back as the role's Quantity.
            p.Attach(doc);
            JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordClass quantity = new JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordClass();
            quantity.AddHeader("TDM_QUANTITY", 8, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtFloat);
            quantity.set_Value("TDM_QUANTITY", 2.0);
            p.AddNeededRole(tasksManager.GetRoleById(PlmProjectDatabase.ProjectManagerRole), quantity);

            // Wrapping the first attachment in an array lets Assert.Single return it; the count
            // check follows separately.
            Assert.Equal(doc.ObjectId, Assert.Single(new[] { p.Attachments[0] }).AttachedObject.ObjectId);
            Assert.Equal(1, p.Attachments.Count);
            IRole role = p.NeededRoles[0];
            Assert.Equal("Project Manager", role.Role.Name);
            Assert.Equal(2.0, role.Quantity);
        }

        [Fact]
        public void OnlyAnAdministratorChangesTheLicenceList()
        {
            // The licence list is read from this configuration entry, so user 5 is licensed before
            // any TasksManager exists.
            folder.SetData("Default", "jalvovan.std.programManagement.config", "<authorizedUsers><user><id>5</id></user></authorizedUsers>");
            // Opened as admin, the administrator, so this licence object may add and remove users.
            IRawLicense licence = new TasksManager(new PlmProjectDatabase("admin").Session).License;
            Assert.True(licence.UserHasLicense(5));
            licence.AddLicenseForUser(2);
            Assert.True(licence.UserHasLicense(2));

            // A second session logged in as joe reads the same list, where user 2 was just added;
            // removing a licence as joe throws SmException.
            IRawLicense joes = new TasksManager(new PlmProjectDatabase("joe").Session).License;
            Assert.True(joes.CurrentUserHasLicense());
            Assert.Throws<SmException>(() => joes.RemoveLicenseFromUser(2));
            // Admin can remove it, and the change shows at once.
            licence.RemoveLicenseFromUser(2);
            Assert.False(licence.UserHasLicense(2));
        }
    
        [Fact]
        public void MakeProjectFromCopiesTasksRolesUsersAndAttachments()
        {
            // Source project P has task Design with subtask Sketch, a Document attachment, a
            // needed project manager role and user 2 as project manager in the project's context.
            PlmProjectDatabase db = new PlmProjectDatabase("admin");
            ISmObject project = db.Save(PlmProjectDatabase.Project, "NAME", "P");
            ISmObject design = db.Save(PlmProjectDatabase.Task, "NAME", "Design"), sketch = db.Save(PlmProjectDatabase.Task, "NAME", "Sketch");
            db.Link(PlmProjectDatabase.ProjTaskLnk, project, design);
            db.Link(PlmProjectDatabase.Hierarchy, design, sketch);
            ISmObject doc = db.Save(PlmProjectDatabase.Doc, "NAME", "Spec");
            ((ISmRawSecurity)db.Session.Security).AssignUserRoleInContext(2, PlmProjectDatabase.ProjectManagerRole, project.ClassId, project.ObjectId);
            TasksManager tasksManager = new TasksManager(db.Session);
            ProjectsManager projectsManager = new ProjectsManager(tasksManager);
            Project source = projectsManager.GetProject(project);
            source.Attach(doc);
            // An empty record carries no TDM_QUANTITY; the copied role is later checked for a
            // quantity of 1.0.
            source.AddNeededRole(tasksManager.GetRoleById(PlmProjectDatabase.ProjectManagerRole), new JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordClass());

            // Tasks and roles are copied, while resources and Document attachments are linked, so
            // the copy gets new task objects but the same user and document.
            ICloneBehavior behavior = projectsManager.NewCloneBehavior();
            behavior.InternalTasksLinkBehavior = CloneLinkBehaviorEnum.Copy;
            behavior.RolesLinkBehavior = CloneLinkBehaviorEnum.Copy;
            behavior.ResourcesLinkBehavior = CloneLinkBehaviorEnum.Link;
            behavior.AttachmentsLinkBehaviorsForClasses[db.Session.MetaInfo.get_SmClass(PlmProjectDatabase.Doc)] = CloneLinkBehaviorEnum.Link;
            Project copy = projectsManager.MakeProjectFrom(source, behavior);

            Assert.NotEqual(project.ObjectId, copy.ObjectId);
            Task task = (Task)Assert.Single(new[] { copy.Tasks[0] }).Task;
            Assert.Equal(1, copy.Tasks.Count);
            Assert.NotEqual(design.ObjectId, task.ObjectId);
            Assert.Equal("Design", task.SmObject.get_Value("NAME"));
            // The copied task is checked to be in Draft, with its subtask copied along.
            Assert.Equal(tasksManager.TaskStates.Draft, task.State);
            Assert.Equal("Sketch", ((Task)task.SubTasks[0].Task).SmObject.get_Value("NAME"));
            Assert.Equal(1.0, copy.NeededRoles[0].Quantity);
            Assert.Equal(2, copy.HumanResources[0].User.Id);
            Assert.Equal(doc.ObjectId, copy.Attachments[0].AttachedObject.ObjectId);
            // Tasks are never only linked.
            Assert.Throws<SmException>(() => behavior.InternalTasksLinkBehavior = CloneLinkBehaviorEnum.Link);
        }

        [Fact]
        public void LifeCycleCheckAsksForTheProjectManagerAndFinishedSubTasks()
        {
            // Logged in as joe, who is not an administrator and at first holds no role on the
            // task.
            PlmProjectDatabase db = new PlmProjectDatabase("joe");
            // Operation 500 targets the Completed state object of class 80, the States class.
            SmOperationClass complete = db.Session.MetaInfoObject.DefineOperation(500, "Complete");
            complete.TargetStateClassId = 80;
            complete.TargetStateObjectId = db.State("Completed");
            JalvoVan.Std.Interop.JalvoVan.SmRecList.SmRecordListClass rules = db.Rules;
            // All nine rule headers are integers; only OPERATION_ID, TDM_AUTHORIZATION,
            // TDM_PROPAGATION, TDM_CHECK_STATES and TDM_BLD_TREE_ALWAYS are set below.
            foreach (string h in new[] { "OPERATION_ID", "TDM_AUTHORIZATION", "TDM_NOTIFY", "TDM_PROPAGATION", "TDM_CHECK_STATES", "TDM_BLD_TREE_ALWAYS", "TDM_NOTIFICATION_LEVEL", "TDM_NOTIF_SUBJ", "TDM_NOTIF_BODY" })
                rules.AddHeader(h, 4, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smTypeInteger);
            // This single row ties the rule values to operation 500; the test expects it to be
            // read as propagated down and not up.
            int r = rules.AddRecord();
            rules.set_Value("OPERATION_ID", r, 500);
            rules.set_Value("TDM_AUTHORIZATION", r, 4);
            rules.set_Value("TDM_PROPAGATION", r, 4);
            rules.set_Value("TDM_CHECK_STATES", r, 1);
            rules.set_Value("TDM_BLD_TREE_ALWAYS", r, false);
            // Design is In Work and its subtask Sketch is Draft; only Design is added to the
            // checked objects, with null as the second argument.
            ISmObject design = db.Save(PlmProjectDatabase.Task, "STATE", db.State("In Work")), sketch = db.Save(PlmProjectDatabase.Task, "STATE", db.State("Draft"));
            db.Link(PlmProjectDatabase.Hierarchy, design, sketch);
            TasksManager tasksManager = new TasksManager(db.Session);
            IPmObjectsForLifeCycle objects = tasksManager.NewPmObjectsForLifeCycle();
            objects.Add(tasksManager.GetTask(design), null);

            ILifeCycleRule rule = tasksManager.GetLifeCycleRule("Complete");
            Assert.True(rule.MustBePropagatedDown);
            Assert.False(rule.CanBePropagatedUp);
            // Two errors are expected while joe lacks the project manager role on Design and
            // Sketch is still Draft; the second names Sketch as the object that caused it.
            IErrorsList errors = tasksManager.CheckLifeCycleOperation(objects, "Complete");
            Assert.Equal(2, errors.Count);
            Assert.Equal(29316, errors[0].ErrorCode);
            Assert.Equal(sketch.ObjectId, errors[1].ObjectCausedProblem.ObjectId);

            ((ISmRawSecurity)db.Session.Security).AssignUserRoleInContext(2, PlmProjectDatabase.ProjectManagerRole, design.ClassId, design.ObjectId);
            // With joe now project manager on Design and Sketch moved to Approved and updated, the
            // same check returns no errors.
            sketch.set_Value("STATE", db.State("Approved"));
            sketch.UpdateEx(null);
            Assert.Equal(0, tasksManager.CheckLifeCycleOperation(objects, "Complete").Count);
        }
    }
}
