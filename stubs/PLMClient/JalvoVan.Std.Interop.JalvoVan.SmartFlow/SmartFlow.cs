// Stand-in for the PLM client (SmartFlow COM server): workflow processes kept in memory. The host
// or the database's Data file builds the processes (flowchart nodes with their events, tasks and users,
// the objects they hold, their history) in the flow store; the parts read them, select tasks and objects and run them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmartFlow
{
    public enum FlowEventsEnum { siEventNormal = 0, feInputToTask = 1, FLOW_PROCESS_E_USER_Proceed = 2 }
    public enum ResponseTypeEnum { siResponseApprove = 0, ResponeExternalTasks = 1, FLOW_RESPONSE_TYPE_Script = 2 }
    public enum FlowProcessStatusEnum { fpsActive = 0, fpsCompleted = 1, fpsCanceled = 2, fpsTerminated = 3 }
    public enum NodeStatusEnum { nsNotStarted = 0, nsActive = 1, nsCompleted = 2 }
    public enum TaskTypesEnum { TT_OPERATION = 0, TT_SUB_PROCESS = 1 }
    public enum BoxTypeEnum { btTask = 0, btProcess = 1 }
    public enum ViewSubTypeEnum { vstFlowchart = 0 }

    public interface ISmFlowEvent { FlowEventsEnum EventType { get; } ResponseTypeEnum ResponseType { get; } string ScriptName { get; } }
    public class SmFlowEventClass : ISmFlowEvent
    {
        public FlowEventsEnum EventType { get; set; }
        public ResponseTypeEnum ResponseType { get; set; }
        public string ScriptName { get; set; }
    }

    public interface ISmFlowEvents { int Count { get; } ISmFlowEvent get_ItemByEventTypeAndResponseType(FlowEventsEnum eventType, ResponseTypeEnum responseType); }
    public class SmFlowEventsClass : List<ISmFlowEvent>, ISmFlowEvents
    {
        public ISmFlowEvent get_ItemByEventTypeAndResponseType(FlowEventsEnum eventType, ResponseTypeEnum responseType)
        {
            return Find(e => e.EventType == eventType && e.ResponseType == responseType);
        }
    }

    public interface ISmTask { int OperationID { get; } TaskTypesEnum TaskType { get; } string Name { get; } }
    public interface ISmRawTask { int ObjectID { get; } short ClassID { get; } int NodeID { get; } }

    [ComImport, Guid("D3A5C4F1-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmTaskClass))]
    public interface SmTask : ISmTask { }

    /// <summary>A task of a node (NodeID): an operation on one object (ClassID/ObjectID), or a sub process.</summary>
    public class SmTaskClass : SmTask, ISmRawTask
    {
        public int OperationID { get; set; }
        public TaskTypesEnum TaskType { get; set; }
        public string Name { get; set; }
        public int ObjectID { get; set; }
        public short ClassID { get; set; }
        internal SmNodeClass Node;
        public int NodeID { get { return Node == null ? 0 : Node.ObjectID; } }
    }

    public interface ISmTasks { int Count { get; } ISmTask this[int index] { get; } void Add(ISmTask task); }

    [ComImport, Guid("D3A5C4F2-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmTasksClass))]
    public interface SmTasks : ISmTasks { }

    public class SmTasksClass : SmTasks, System.Collections.IEnumerable
    {
        internal readonly List<ISmTask> items = new List<ISmTask>();
        /// <summary>The node whose tasks these are (a task added is its), or none.</summary>
        internal SmNodeClass node;
        public int Count { get { return items.Count; } }
        public ISmTask this[int index] { get { return items[index]; } }
        public void Add(ISmTask task) { items.Add(task); if (node != null) ((SmTaskClass)task).Node = node; }
        public System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public interface ISmNodeUsers { int Count { get; } int IndexOf(int userId); }
    public class SmNodeUsersClass : List<int>, ISmNodeUsers { }

    public interface ISmNode
    {
        int ObjectID { get; }
        string Description { get; }
        int Policy { get; }
        NodeStatusEnum FlowStatus { get; }
        ISmFlowEvents FlowEvents { get; }
        ISmTasks Tasks { get; }
        ISmNodeUsers Users { get; }
        void Open(int objectId);
        SmNode Clone();
    }

    [ComImport, Guid("D3A5C4F3-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmNodeClass))]
    public interface SmNode : ISmNode { }

    public class SmNodeClass : SmNode
    {
        internal SmFlowStoreClass store;
        public int ObjectID { get; set; }
        public string Description { get; set; }
        public int Policy { get; set; }
        public NodeStatusEnum FlowStatus { get; set; }
        public SmFlowEventsClass Events = new SmFlowEventsClass();
        public SmTasksClass TaskList;
        public SmNodeUsersClass UserIds = new SmNodeUsersClass();
        public SmNodeClass() { TaskList = new SmTasksClass { node = this }; }
        public ISmFlowEvents FlowEvents { get { return Events; } }
        public ISmTasks Tasks { get { return TaskList; } }
        public ISmNodeUsers Users { get { return UserIds; } }
        public SmNode Clone() { return (SmNode)MemberwiseClone(); }
        /// <summary>Loads the node of that id from the flow store into this one.</summary>
        public void Open(int objectId)
        {
            SmNodeClass n = store == null ? null : store.FindNode(objectId);
            if (n == null) throw new COMException("Node " + objectId + " does not exist", unchecked((int)0x80004005));
            ObjectID = n.ObjectID; Description = n.Description; Policy = n.Policy; FlowStatus = n.FlowStatus;
            Events = n.Events; TaskList = n.TaskList; UserIds = n.UserIds;
        }
    }

    public interface ISmNodes { int Count { get; } SmNode this[int index] { get; } void Add(ISmNode node); }

    [ComImport, Guid("D3A5C4F4-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmNodesClass))]
    public interface SmNodes : ISmNodes { }

    public class SmNodesClass : SmNodes
    {
        internal readonly List<SmNode> items = new List<SmNode>();
        public int Count { get { return items.Count; } }
        public SmNode this[int index] { get { return items[index]; } }
        public void Add(ISmNode node) { items.Add((SmNode)node); }
    }

    public interface ISmFlowchart { ISmNodes Nodes { get; } }

    [ComImport, Guid("D3A5C4F5-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmFlowchartClass))]
    public interface SmFlowchart : ISmFlowchart { }

    public class SmFlowchartClass : SmFlowchart
    {
        public SmNodesClass NodeList = new SmNodesClass();
        public ISmNodes Nodes { get { return NodeList; } }
    }

    public interface ISmHistoryEntry { ISmObject Executor { get; } DateTime Date { get; } }
    public interface ISmHistoryNode { ISmObject SmObject { get; } }

    /// <summary>One step of a process: the node (its object, a role) and who did it when.</summary>
    public interface ISmProcessHistoryItem { string Description { get; } ISmHistoryEntry History { get; } ISmHistoryNode Node { get; } }
    public class SmProcessHistoryItemClass : ISmProcessHistoryItem, ISmHistoryEntry, ISmHistoryNode
    {
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public ISmObject Executor { get; set; }
        public ISmObject SmObject { get; set; }
        public ISmHistoryEntry History { get { return this; } }
        public ISmHistoryNode Node { get { return this; } }
    }

    public interface ISmProcessHistory { int Count { get; } ISmProcessHistoryItem this[int index] { get; } }
    public class SmProcessHistoryClass : List<ISmProcessHistoryItem>, ISmProcessHistory { }

    public interface ISmFlowProcess
    {
        string Name { get; }
        FlowProcessStatusEnum Status { get; }
        ISmFlowchart Flowchart { get; }
        ISmFlowStore FlowStore { get; }
        ISmMultiObjects ObjectsData { get; }
        ISmProcessHistory ProcessHistory { get; }
        ISmMultiCompositeObjects SecondaryLinkedObjects { get; }
    }

    /// <summary>A process: its flowchart, the objects attached (records) and its history.</summary>
    public class SmFlowProcessClass : ISmFlowProcess
    {
        internal SmFlowStoreClass store;
        public short ClassId { get; set; }
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public FlowProcessStatusEnum Status { get; set; }
        public SmFlowchartClass Chart = new SmFlowchartClass();
        public SmRecordListClass Objects = new SmRecordListClass();
        public SmProcessHistoryClass History = new SmProcessHistoryClass();
        public ISmMultiCompositeObjects SecondaryLinkedObjects { get; set; } = new SmMultiCompositeObjectsClass();
        public ISmFlowchart Flowchart { get { return Chart; } }
        public ISmFlowStore FlowStore { get { return store; } }
        public ISmMultiObjects ObjectsData
        {
            get
            {
                SmMultiObjectsClass r = new SmMultiObjectsClass();
                ISmObjects objects = store.session.ObjectStore.ObjectsFromData(Objects, true);
                for (int i = 0; i < objects.Count; i++) r.AddObject(objects[i].ClassId.ToString(), objects[i]);
                return r;
            }
        }
        public ISmProcessHistory ProcessHistory { get { return History; } }
    }

    public interface ISmActiveProcess { void ExecuteSelectedTasks(); }

    [ComImport, Guid("D3A5C4F6-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmActiveProcessClass))]
    public interface SmActiveProcess : ISmActiveProcess { }

    /// <summary>Runs the tasks selected on a queue item: each leaves its node's (open) tasks and is written to the process history.</summary>
    public class SmActiveProcessClass : SmActiveProcess
    {
        internal SmFlowQueueItemClass item;
        public void ExecuteSelectedTasks()
        {
            if (item == null || item.SelectedTasks == null) return;
            for (int i = 0; i < item.SelectedTasks.Count; i++)
            {
                SmTaskClass t = (SmTaskClass)item.SelectedTasks[i];
                ((SmNodeClass)item.Node).TaskList.items.Remove(t);
                // it leaves the database's Data too, whose processes the flow store of every later session reads
                SmDatabaseClass db = item.store == null || item.store.session == null ? null : item.store.session.DatabaseObject;
                if (item.Process != null && db != null && db.Data != null)
                    db.Data.Elements("Process").Where(p => (int)p.Attribute("Class") == item.Process.ClassId && (int)p.Attribute("Id") == item.Process.ObjectId)
                        .SelectMany(p => p.Elements("Node")).Where(n => (int)n.Attribute("Id") == item.Node.ObjectID).SelectMany(n => n.Elements("Task"))
                        .Where(e => (string)e.Attribute("Name") == t.Name && (int)e.Attribute("Class") == t.ClassID && (int)e.Attribute("Object") == t.ObjectID).ToList().ForEach(e => e.Remove());
                if (item.Process != null) item.Process.History.Add(new SmProcessHistoryItemClass { Description = t.Name, Date = DateTime.Now });
            }
        }
    }

    public interface ISmFlowQueueItem
    {
        object FlowStore { get; }
        SmNode Node { get; }
        SmActiveProcess ActiveProcess { get; }
        ISmTasks SelectedTasks { get; set; }
        ISmMultiObjects SelectedObjects { get; set; }
        bool Accepted { get; }
        void Accept();
        void SelectAllObjects();
    }

    public class SmFlowQueueItemClass : ISmFlowQueueItem
    {
        internal SmFlowStoreClass store;
        public SmFlowProcessClass Process;
        public SmNode Node { get; set; }
        public object FlowStore { get { return store; } }
        /// <summary>The process run of the item: none until the item is accepted.</summary>
        public SmActiveProcess ActiveProcess { get { return Accepted ? new SmActiveProcessClass { item = this } : null; } }
        public ISmTasks SelectedTasks { get; set; }
        public ISmMultiObjects SelectedObjects { get; set; }
        public bool Accepted { get; private set; }
        public void Accept() { Accepted = true; }
        /// <summary>Selects every object attached to the process.</summary>
        public void SelectAllObjects()
        {
            SmMultiObjectsClass all = new SmMultiObjectsClass();
            if (Process != null)
            {
                ISmObjects objects = store.session.ObjectStore.ObjectsFromData(Process.Objects, true);
                for (int i = 0; i < objects.Count; i++) all.AddObject(objects[i].ClassId.ToString(), objects[i]);
            }
            SelectedObjects = all;
        }
    }

    public interface ISmFlowQueue { int Count { get; } object this[int index] { get; } }
    public class SmFlowQueueClass : List<object>, ISmFlowQueue { }

    public interface ISmRawFlowSession { ISmFlowQueue InBoxQueueByNode(SmNode node); }

    public interface ISmWorkflowInitiateView
    {
        short ProcessClassId { get; set; }
        ISmMultiObjects AttachedObjects { get; set; }
        void ShowModal();
    }

    /// <summary>The dialog that starts a process; shown, it starts one of the class with the objects attached.</summary>
    public class SmWorkflowInitiateViewClass : ISmWorkflowInitiateView
    {
        internal SmFlowStoreClass store;
        public short ProcessClassId { get; set; }
        public ISmMultiObjects AttachedObjects { get; set; }
        public void ShowModal()
        {
            SmFlowProcessClass p = new SmFlowProcessClass { store = store, ClassId = ProcessClassId, Name = "Process " + (store.Processes.Count + 1) };
            if (AttachedObjects != null)
                for (int i = 0; i < AttachedObjects.Count; i++)
                    for (int j = 0; j < AttachedObjects[i].Count; j++) p.Objects.CatSmRecord(AttachedObjects[i][j].Data);
            store.Processes.Add(p);
        }
    }

    public interface ISmFlowStore
    {
        object FlowSession { get; }
        ISmFlowProcess RetrieveFlowProcess(short classId, int objectId);
        ISmNode OpenNode(int objectId);
        SmNode NewNode();
        ISmNodes NewNodes();
        ISmTasks NewTasks(SmNode node);
        ISmWorkflowInitiateView NewWorkflowInitiateView();
        void Close();
    }

    [ComImport, Guid("D3A5C4F7-3EAA-11D2-BD22-00104B27975F"), CoClass(typeof(SmFlowStoreClass))]
    public interface SmFlowStore : ISmFlowStore { }

    /// <summary>The processes of a session and the inbox (queue items by node) of its user.</summary>
    public class SmFlowStoreClass : SmFlowStore, ISmRawFlowSession
    {
        internal SmSessionClass session;
        public SmFlowStoreClass() { }
        /// <summary>
        /// The flow store of the session, with the processes of its database's Data file: &lt;Process Class Id Name
        /// [Objects="CLASS.OBJECT,..."] [Linked="CLASS.OBJECT,..."]&gt; (the objects attached and the secondary linked ones) holding
        /// &lt;Node Id Description Users="LOGIN,..."&gt; with &lt;Task Name Operation Class Object/&gt;, each node in the inbox, and
        /// &lt;History Node="CLASS.OBJECT" Executor="CLASS.OBJECT" Date/&gt;, a step done (the node's object, the executor's user object).
        /// </summary>
        public SmFlowStoreClass(SmSession session)
        {
            this.session = (SmSessionClass)session;
            if (this.session.DatabaseObject == null || this.session.DatabaseObject.Data == null) return;
            foreach (System.Xml.Linq.XElement p in this.session.DatabaseObject.Data.Elements("Process"))
            {
                SmFlowProcessClass process = AddProcess((short)(int)p.Attribute("Class"), (int)p.Attribute("Id"), (string)p.Attribute("Name"));
                foreach (string o in ((string)p.Attribute("Objects") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    process.Objects.CatSmRecord(Reference(o).Data);
                foreach (string o in ((string)p.Attribute("Linked") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SmCompositeObjectClass linked = new SmCompositeObjectClass();
                    linked.AddObject(Reference(o));
                    process.SecondaryLinkedObjects.AddCompositeObject(o.Split('.')[0], linked);
                }
                foreach (System.Xml.Linq.XElement h in p.Elements("History"))
                    process.History.Add(new SmProcessHistoryItemClass { SmObject = Reference((string)h.Attribute("Node")), Executor = Reference((string)h.Attribute("Executor")), Date = (DateTime)h.Attribute("Date") });
                foreach (System.Xml.Linq.XElement n in p.Elements("Node"))
                {
                    SmNodeClass node = new SmNodeClass { store = this, ObjectID = (int)n.Attribute("Id"), Description = (string)n.Attribute("Description") };
                    foreach (System.Xml.Linq.XElement t in n.Elements("Task"))
                        node.TaskList.Add(new SmTaskClass { Name = (string)t.Attribute("Name"), OperationID = (int)t.Attribute("Operation"), ClassID = (short)(int)t.Attribute("Class"), ObjectID = (int)t.Attribute("Object") });
                    foreach (string login in ((string)n.Attribute("Users") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        node.UserIds.AddRange(this.session.UserMetaInfoObject.Users.Where(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase)).Select(u => u.Id));
                    process.Chart.NodeList.Add(node);
                    AddInboxItem(process, node);
                }
            }
        }
        /// <summary>The object CLASS.OBJECT of the session.</summary>
        ISmObject Reference(string classAndObject)
        {
            string[] ids = classAndObject.Split('.');
            return session.ObjectStore.RetrieveObject(short.Parse(ids[0]), int.Parse(ids[1]));
        }
        public readonly List<SmFlowProcessClass> Processes = new List<SmFlowProcessClass>();
        public readonly List<SmFlowQueueItemClass> Inbox = new List<SmFlowQueueItemClass>();
        public bool Closed { get; private set; }
        public object FlowSession { get { return this; } }

        /// <summary>Adds a process (host side).</summary>
        public SmFlowProcessClass AddProcess(short classId, int objectId, string name)
        {
            SmFlowProcessClass p = new SmFlowProcessClass { store = this, ClassId = classId, ObjectId = objectId, Name = name };
            Processes.Add(p);
            return p;
        }

        /// <summary>Puts a queue item of the process at that node into the user's inbox (host side).</summary>
        public SmFlowQueueItemClass AddInboxItem(SmFlowProcessClass process, SmNode node)
        {
            SmFlowQueueItemClass item = new SmFlowQueueItemClass { store = this, Process = process, Node = node };
            Inbox.Add(item);
            return item;
        }

        internal SmNodeClass FindNode(int objectId)
        {
            return Processes.SelectMany(p => p.Chart.NodeList.items).Cast<SmNodeClass>().FirstOrDefault(n => n.ObjectID == objectId);
        }

        public ISmFlowProcess RetrieveFlowProcess(short classId, int objectId)
        {
            SmFlowProcessClass p = Processes.Find(x => x.ClassId == classId && x.ObjectId == objectId);
            if (p == null) throw new COMException("Process " + classId + "/" + objectId + " does not exist", unchecked((int)0x80004005));
            return p;
        }
        public ISmNode OpenNode(int objectId) { SmNodeClass n = NewNode() as SmNodeClass; n.Open(objectId); return n; }
        public SmNode NewNode() { return new SmNodeClass { store = this }; }
        public ISmNodes NewNodes() { return new SmNodesClass(); }
        public ISmTasks NewTasks(SmNode node) { return new SmTasksClass(); }
        public ISmWorkflowInitiateView NewWorkflowInitiateView() { return new SmWorkflowInitiateViewClass { store = this }; }
        public void Close() { Closed = true; }

        /// <summary>The inbox items of the node (a node only opened, or one set by ObjectID).</summary>
        public ISmFlowQueue InBoxQueueByNode(SmNode node)
        {
            SmFlowQueueClass q = new SmFlowQueueClass();
            q.AddRange(Inbox.Where(i => i.Node.ObjectID == node.ObjectID));
            return q;
        }
    }

    public interface ISmNodesCoordinates { int Count { get; } }
    public class SmNodesCoordinatesClass : List<System.Drawing.Rectangle>, ISmNodesCoordinates { }

    public interface ISmFlowRepresentation
    {
        void ExportSubFlowImageToFile(SmFlowchart flowchart, SmNode containerNode, SmNode currentNode, string fileName, int width, int height, object format, ViewSubTypeEnum viewSubType);
        ISmNodesCoordinates GetSubFlowNodesCoordinates(SmFlowchart flowchart, SmNode containerNode);
    }

    /// <summary>Draws a flowchart as a row of boxes, one a node, the current node filled.</summary>
    public class SmFlowRepresentationClass : ISmFlowRepresentation
    {
        public ISmNodesCoordinates GetSubFlowNodesCoordinates(SmFlowchart flowchart, SmNode containerNode)
        {
            SmNodesCoordinatesClass r = new SmNodesCoordinatesClass();
            for (int i = 0; i < flowchart.Nodes.Count; i++) r.Add(new System.Drawing.Rectangle(10 + i * 130, 10, 120, 40));
            return r;
        }

        public void ExportSubFlowImageToFile(SmFlowchart flowchart, SmNode containerNode, SmNode currentNode, string fileName, int width, int height, object format, ViewSubTypeEnum viewSubType)
        {
            SmNodesCoordinatesClass boxes = (SmNodesCoordinatesClass)GetSubFlowNodesCoordinates(flowchart, containerNode);
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Math.Max(140, 20 + boxes.Count * 130), 60))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.White);
                for (int i = 0; i < boxes.Count; i++)
                {
                    if (currentNode != null && flowchart.Nodes[i].ObjectID == currentNode.ObjectID) g.FillRectangle(System.Drawing.Brushes.LightBlue, boxes[i]);
                    g.DrawRectangle(System.Drawing.Pens.Black, boxes[i]);
                    g.DrawString(flowchart.Nodes[i].Description ?? string.Empty, System.Drawing.SystemFonts.DefaultFont, System.Drawing.Brushes.Black, boxes[i]);
                }
                bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
