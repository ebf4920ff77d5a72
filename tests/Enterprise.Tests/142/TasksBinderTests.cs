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
    public class TasksBinderTests
    {
        [Fact]
        public void PerformRunsTheSelectedOperationTasksButNoLifecycleOne()
        {
            SmSessionClass session = PlmObjects.Open("tim");
            try
            {
                session.MetaInfoObject.DefineClass(50, "Process", "TDM_SF_PROCESS", ClassTypeEnum.SM_CLASS_NORMAL, 49);
                session.MetaInfoObject.DefineMechanism(3, "Revision Control");
                session.MetaInfoObject.DefineOperation(2, "Release").MechanismId = 3;
                int drawing = PlmObjects.Insert(session, 20, "NAME", "Gear");
                int part = PlmObjects.Insert(session, 20, "NAME", "Axle");
                SmFlowStoreClass flow = new SmFlowStoreClass(session);
                session.Services["SmartFlow.SmFlowStore"] = flow;
                SmFlowProcessClass process = flow.AddProcess(50, 1, "Review");
                SmNodeClass node = new SmNodeClass { ObjectID = 100, Description = "Check" };
                SmTaskClass approve = new SmTaskClass { Name = "Approve", OperationID = 1, ClassID = 20, ObjectID = drawing };
                SmTaskClass release = new SmTaskClass { Name = "Release", OperationID = 2, ClassID = 20, ObjectID = part };
                node.TaskList.Add(approve);
                node.TaskList.Add(release);
                node.UserIds.Add(session.UserMetaInfo.UserId);
                process.Chart.NodeList.Add(node);
                SmFlowQueueItemClass item = flow.AddInboxItem(process, node);

                CommandBar bar = new CommandBar();
                bar.AddCommand("Tasks", "PERFORM", "Perform");
                TaskGrid grid = new TaskGrid();
                grid.NodeObjectId = 100;
                TasksBinder binder = new TasksBinder(bar, grid);
                binder.CommandBarContexts["InternalPerformContext"] = "Tasks";
                binder.CommandBarCommands["InternalPerformCommand"] = "PERFORM";
                binder.LeadingObject = new ObjectIdentifier(20, drawing, null, null);
                binder.DataBind();
                StringWriter text = new StringWriter();
                bar.RenderControl(new HtmlTextWriter(text));
                Assert.True(bar.Visible);
                Assert.Contains(">Perform</a>", text.ToString());

                // Both rows checked and Perform clicked: the operation task runs, the revision-control one does not.
                NameValueCollection form = new NameValueCollection();
                form["Tasks"] = "20|" + drawing + ",20|" + part;
                grid.LoadPostData("Tasks", form);
                bar.RaisePostBackEvent("PERFORM");
                Assert.True(item.Accepted);
                Assert.True(approve.Done);
                Assert.False(release.Done);
                Assert.Equal(drawing, item.SelectedObjects[0][0].ObjectId);

                // A user who is not among the node's users gets no command bar.
                node.UserIds.Clear();
                binder.DataBind();
                Assert.False(bar.Visible);
            }
            finally
            {
                SessionUtility.Logout();
            }
        }
    }
}
