/*
 * Checks that a task binder shows a Perform command for node 100's tasks and, when Perform is
 * clicked, runs only the selected tasks it may run. The constructor builds one fixture:
 * meta-classes, two inserted class-20 objects, a flow store registered as a session service, and a
 * process whose chart holds node 100 with an approve task and a release task, plus one inbox item
 * at that node. Bind sets up a fresh grid and bar against that fixture and data-binds them. Html
 * renders a control to text so that assertions can search it. xUnit makes a new instance for each
 * test, so each test gets its own fixture, and Dispose logs out afterwards.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Web.UI.SmartMenu;
using JalvoVan.Std.Web.UI.WebControls.Commands.CommandBarBinder;
using JalvoVan.Std.Web.UI.WebControls.WorkFlow;
using Xunit;

namespace Enterprise.Tests.Part142
{
    public class TasksBinderTests : IDisposable
    {
        /// <summary>
        /// Opened in each test instance and ended by Dispose through SessionUtility.Logout.
        /// </summary>
        readonly SmSessionClass session = PlmObjects.Open("tim");
        /// <summary>
        /// Bind sets the grid's NodeObjectId to this same 100, and that ties the grid to this node.
        /// </summary>
        readonly SmNodeClass node = new SmNodeClass { ObjectID = 100, Description = "Check" };
        /// <summary>
        /// The tests read this item's Accepted flag and its SelectedObjects to see whether Perform
        /// ran.
        /// </summary>
        readonly SmFlowQueueItemClass item;
        readonly SmTaskClass approve, release;
        /// <summary>
        /// Ids returned by inserting two class-20 records; 20 is also the class id that the tasks
        /// and the leading object use.
        /// </summary>
        readonly int drawing, part;

        /// <summary>Node 100 of a review asks the session's user to approve a drawing and to release a part.</summary>
        public TasksBinderTests()
        {
            // Class 50 is the process class given to AddProcess, and class 60 is the class Bind
            // instantiates as the executor.
            session.MetaInfoObject.DefineClass(50, "Process", "TDM_SF_PROCESS", ClassTypeEnum.SM_CLASS_NORMAL, 49);
            session.MetaInfoObject.DefineClass(60, "Users", "USERS", ClassTypeEnum.ClassType_InternalClass);
            // Operation 2 is bound to mechanism 3, so the release task (operation 2) is a
            // revision-control task; operation 1 of the approve task gets no mechanism, and the
            // first test shows that Perform runs only the approve task.
            session.MetaInfoObject.DefineMechanism(3, "Revision Control");
            session.MetaInfoObject.DefineOperation(2, "Release").MechanismId = 3;
            drawing = PlmObjects.Insert(session, 20, "NAME", "Gear");
            part = PlmObjects.Insert(session, 20, "NAME", "Axle");
            SmFlowStoreClass flow = new SmFlowStoreClass(session);
            // The second test fetches the store back through this same service key to add a second
            // inbox item.
            session.Services["SmartFlow.SmFlowStore"] = flow;
            SmFlowProcessClass process = flow.AddProcess(50, 1, "Review");
            approve = new SmTaskClass { Name = "Approve", OperationID = 1, ClassID = 20, ObjectID = drawing };
            release = new SmTaskClass { Name = "Release", OperationID = 2, ClassID = 20, ObjectID = part };
            node.TaskList.Add(approve);
            node.TaskList.Add(release);
            // Only the session's own user is listed, so the third test's bind as user id + 1 gets
            // a hidden bar.
            node.UserIds.Add(session.UserMetaInfo.UserId);
            process.Chart.NodeList.Add(node);
            item = flow.AddInboxItem(process, node);
        }

        public void Dispose()
        {
            SessionUtility.Logout();
        }

        /// <summary>Node 100's task grid and its Perform bar for the user of that id (its user object the executor) on the document, bound.</summary>
        TasksBinder Bind(TaskGrid grid, int document, int userId)
        {
            // The bar's context and command names match the two command-bar entries given to the
            // binder below, so a PERFORM postback on this bar reaches the binder.
            CommandBar bar = new CommandBar();
            bar.AddCommand("Tasks", "PERFORM", "Perform");
            grid.NodeObjectId = 100;
            // The leading object is the class-20 object with the given id. It is set here on the
            // grid and, as an identifier, on the binder.
            grid.LeadingObjectAsISmObject = session.ObjectStore.RetrieveObject((short)20, document);
            // A new class-60 object whose id is overwritten with userId, so a test can bind as a
            // user who is not the session's.
            grid.Executor = session.ObjectStore.NewObject(60);
            grid.Executor.ObjectId = userId;
            TasksBinder binder = new TasksBinder(bar, grid);
            binder.CommandBarContexts["InternalPerformContext"] = "Tasks";
            binder.CommandBarCommands["InternalPerformCommand"] = "PERFORM";
            binder.LeadingObject = new ObjectIdentifier(20, document, null, null);
            // Runs last, once every property is set; the first test calls it again after clearing
            // the node's users so that visibility is worked out again.
            binder.DataBind();
            return binder;
        }

        static string Html(Control control)
        {
            // Renders into a StringWriter so the markup can be searched as a string.
            StringWriter text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        [Fact]
        public void PerformRunsTheSelectedOperationTasksButNoLifecycleOne()
        {
            TaskGrid grid = new TaskGrid();
            TasksBinder binder = Bind(grid, drawing, session.UserMetaInfo.UserId);
            CommandBar bar = (CommandBar)binder.CommandBar;
            Assert.True(bar.Visible);
            Assert.Contains(">Perform</a>", Html(bar));

            // Both rows checked and Perform clicked: the operation task runs and leaves the node, the revision-control one does not.
            NameValueCollection form = new NameValueCollection();
            // Each row is sent as classId|objectId, and rows are separated by commas; here both
            // the drawing (approve) and the part (release) are checked.
            form["Tasks"] = "20|" + drawing + ",20|" + part;
            // The selection has to be in the grid before the postback event is raised, because
            // Perform reads it from there.
            grid.LoadPostData("Tasks", form);
            bar.RaisePostBackEvent("PERFORM");
            // Worked result: of the two tasks, approve ran and was removed, so one task (release)
            // is left, and the drawing is the first selected object.
            Assert.True(item.Accepted);
            Assert.Equal(1, node.Tasks.Count);
            Assert.Same(release, node.Tasks[0]);
            Assert.Equal(drawing, item.SelectedObjects[0][0].ObjectId);

            // A user who is not among the node's users gets no command bar.
            node.UserIds.Clear();
            // With no users on the node, binding again hides the bar.
            binder.DataBind();
            Assert.False(bar.Visible);
        }

        [Fact]
        public void PerformWithSeveralInboxItemsAtTheNodeRunsNoTaskAndRebinds()
        {
            SmFlowStoreClass flow = (SmFlowStoreClass)session.Services["SmartFlow.SmFlowStore"];
            // A second process with its own inbox item at the same node gives the node two items.
            flow.AddInboxItem(flow.AddProcess(50, 2, "Second review"), node);
            TaskGrid grid = new TaskGrid();
            CommandBar bar = (CommandBar)Bind(grid, drawing, session.UserMetaInfo.UserId).CommandBar;
            NameValueCollection form = new NameValueCollection();
            form["Tasks"] = "20|" + drawing;
            grid.LoadPostData("Tasks", form);
            bar.RaisePostBackEvent("PERFORM");
            // With two items at the node, the first item is not accepted, both tasks stay, and the
            // rebound grid still shows the approve row.
            Assert.False(item.Accepted);
            Assert.Equal(2, node.Tasks.Count);
            Assert.Contains("Approve", Html(grid));
        }

        [Fact]
        public void PerformIsOfferedOnlyForTheTasksObjectAndToItsExecutor()
        {
            // A third class-20 object that no task names: binding to it hides the bar and draws no
            // approve row.
            int other = PlmObjects.Insert(session, 20, "NAME", "Bolt");
            TaskGrid grid = new TaskGrid();
            Assert.False(((CommandBar)Bind(grid, other, session.UserMetaInfo.UserId).CommandBar).Visible);
            Assert.DoesNotContain("Approve", Html(grid));

            grid = new TaskGrid();
            // A user id one above the session's is not in node.UserIds, so the bar is hidden and
            // no rows are drawn.
            Assert.False(((CommandBar)Bind(grid, drawing, session.UserMetaInfo.UserId + 1).CommandBar).Visible);
            Assert.DoesNotContain("Approve", Html(grid));

            // Only the task's own object together with the listed user shows both the bar and the
            // row.
            grid = new TaskGrid();
            Assert.True(((CommandBar)Bind(grid, drawing, session.UserMetaInfo.UserId).CommandBar).Visible);
            Assert.Contains("Approve", Html(grid));
        }
    }
}
