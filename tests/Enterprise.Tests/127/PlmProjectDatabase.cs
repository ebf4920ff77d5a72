/*
 * Builds a PLM session preloaded with a project-management data model, so tests can create
 * projects, tasks and links through the session store. The constructor defines mechanisms, classes
 * and link classes on the session's meta info. It registers the eight states, inserts the project
 * manager group and two users, and installs a SQL handler. Only after all of that does it
 * initialise the session, open the connection and log in. Save and Link insert objects and link
 * records, and State finds a state's object id by name. The SQL handler reads Rules on every
 * query, so tests may fill it after construction.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace Enterprise.Tests.Part127
{
    /// <summary>
    /// A PLM session on the stand-in with the project-management data model: project and task
    /// classes, their links, states, the project manager role, the life-cycle rules and users
    /// (1 "admin", an administrator; 2 "joe").
    /// </summary>
    public class PlmProjectDatabase
    {
        /// <summary>
        /// Project and Task are defined as children of classes 10 and 20, and those two parents are
        /// the from and to classes of the ProjTaskLnk, Dependency and Hierarchy link classes.
        /// </summary>
        public const short Project = 11, Task = 21, Doc = 40, ProjTaskLnk = 30, Dependency = 31, Hierarchy = 32, Groups = 50, Users = 60;
        /// <summary>
        /// Object id forced onto the "Project Manager" group below, and returned by the SQL handler
        /// for every context query.
        /// </summary>
        public const int ProjectManagerRole = 7;
        public readonly SmSessionClass Session = new SmSessionClass();
        /// <summary>
        /// Returned by the SQL handler for any query mentioning TDM_PT_LC_RULES; tests add headers
        /// and records to it before the rules are read.
        /// </summary>
        public SmRecordListClass Rules = new SmRecordListClass();

        /// <summary>
        /// The user is logged in with an empty password, which matches the two users added below.
        /// </summary>
        public PlmProjectDatabase(string user)
        {
            SmMetaInfoClass m = Session.MetaInfoObject;
            // Local mechanism ids; ids 5 and 6 are defined as literals right after these.
            int mProject = 1, mTaskState = 2, mProjectState = 3, mAttached = 4;
            m.DefineMechanism(mProject, "TDM_PT_PROJECT");
            m.DefineMechanism(mTaskState, "TDM_PT_TASK_STATE");
            m.DefineMechanism(mProjectState, "TDM_PT_PROJECT_STATE");
            m.DefineMechanism(mAttached, "TDM_ATTACHED_OBJECT");
            m.DefineMechanism(5, "TDM_PT_TASK_ATTCH_LNK");
            m.DefineMechanism(6, "TDM_SECURED_BY");
            // The folder class 10 and its child Project class both carry the project mechanism;
            // the trailing 10 on the Project definition names its parent.
            m.DefineClass(10, "Projects", "TDM_PT_PROJECT", ClassTypeEnum.storedFolders).Mechanisms.Add(mProject);
            m.DefineClass(Project, "Project", "PROJECT", ClassTypeEnum.SM_CLASS_NORMAL, 10).Mechanisms.Add(mProject);
            SmClassClass tasks = m.DefineClass(20, "Tasks", "TDM_PT_TASK", ClassTypeEnum.SM_CLASS_TYPE_PARENT);
            tasks.AddAttribute("TDM_ID", SmDataTypesEnum.smTypeInteger, 4);
            // Task hierarchy on the Tasks parent uses the Hierarchy link class, which is defined
            // further down by id.
            tasks.DefaultHierachicalClassId = Hierarchy;
            m.DefineClass(Task, "Task", "TASK", ClassTypeEnum.SM_CLASS_NORMAL, 20);
            m.DefineClass(Doc, "Document", "DOC", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(Groups, "Groups", "AUTH_GROUPS", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(51, "Contexts", "TDM_AUTH_CONTEXT", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(52, "Group contexts", "TDM_GROUPS_CONTEXT", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(Users, "Users", "USERS", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(70, "Rules", "TDM_PT_LC_RULES", ClassTypeEnum.SM_CLASS_NORMAL);
            m.DefineClass(80, "States", "STATES", ClassTypeEnum.SM_CLASS_NORMAL);
            // Each call defines a class whose name and table are the same string and records its
            // from and to classes; Dependency and Hierarchy both join tasks to tasks.
            Link(ProjTaskLnk, "TDM_PT_PROJ_TASK_LNK", 10, 20);
            Link(Dependency, "TDM_PT_TASK_DPNDNCY_LNK", 20, 20);
            Link(Hierarchy, "TDM_PT_TASK_HIER", 20, 20);
            // Only the task and project attachment links get a mechanism: 5 for tasks and the
            // attached-object mechanism for projects.
            Link(33, "TDM_PT_TASK_ATTCH_LNK", 20, Doc).Mechanisms.Add(5);
            Link(34, "TDM_PT_PROJ_ATTCH_LNK", 10, Doc).Mechanisms.Add(mAttached);
            Link(35, "TDM_PT_PROJ_ROLE_LNK", 10, Groups);
            Link(36, "TDM_PT_TASK_ROLE_LNK", 20, Groups);
            Link(37, "TDM_PT_TASK_RES_LNK", 20, Users);
            // Each state is stored once as a States (80) object, and that same object is added to
            // both the task-state and project-state mechanisms, so a state has one object id for
            // tasks and projects alike.
            foreach (string state in new[] { "Draft", "Initiated", "In Work", "Completed", "Approved", "Canceled", "On Hold", "Rejected" })
            {
                ISmObject s = Save(80, "NAME", state);
                foreach (int mech in new[] { mTaskState, mProjectState })
                {
                    // The list for a mechanism is created on first use and then shared by every
                    // later state.
                    if (!m.MechanismStates.ContainsKey(mech)) m.MechanismStates[mech] = new System.Collections.Generic.List<ISmObject>();
                    m.MechanismStates[mech].Add(s);
                }
            }
            // The ObjectId is set before InsertEx so the group matches ProjectManagerRole, which
            // the SQL handler and the tests use.
            ISmObject group = Session.Store.NewObject(Groups);
            group.ObjectId = ProjectManagerRole;
            group.set_Value("NAME", "Project Manager");
            group.InsertEx(null);
            // Both users have empty passwords and only id 1 is an administrator, which the licence
            // test relies on when joe is refused.
            Session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "admin", Password = "", Admin = true });
            Session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 2, Login = "joe", Password = "" });
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(Session);
            // The util is initialised with the session before being registered under this service
            // name.
            Session.Services["SmUtil.SmSessionUtil"] = util;
            // Every SQL query the session runs comes here. A query containing TDM_CONTEXT_URI gets
            // a one-row list with OBJECT_ID 7 (ProjectManagerRole). A query containing
            // TDM_PT_LC_RULES gets the shared Rules list. Anything else gets an empty list.
            Session.SqlHandler = (sql, parameters) =>
            {
                SmRecordListClass r = new SmRecordListClass();
                if (sql.Contains("TDM_CONTEXT_URI"))
                {
                    r.AddHeader("OBJECT_ID", 4, SmDataTypesEnum.smTypeInteger);
                    r.set_Value("OBJECT_ID", r.AddRecord(), ProjectManagerRole);
                    return r;
                }
                // Rules is read through the instance each time, so records added after
                // construction, or a replaced list, are seen.
                return sql.Contains("TDM_PT_LC_RULES") ? Rules : r;
            };
            SmEngineClass engine = new SmEngineClass();
            // The alias PLM is the one opened two lines below.
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "", Identifier = "DB1" });
            Session.Init(engine, "PGM", "smteam32.ini");
            Session.OpenDatabaseConnection("PLM", "", false);
            Session.UserLogin(user, "");
        }

        /// <summary>
        /// Defines a link class using the table string as its name too; the class is returned so
        /// callers can add mechanisms.
        /// </summary>
        private SmClassClass Link(short id, string table, short from, short to)
        {
            SmClassClass c = Session.MetaInfoObject.DefineClass(id, table, table, ClassTypeEnum.SM_CLASS_NORMAL);
            c.FromClassId = from;
            c.ToClassId = to;
            return c;
        }

        /// <summary>
        /// Creates an object with a single attribute set and inserts it; tests then use its
        /// ObjectId, for example to link it.
        /// </summary>
        public ISmObject Save(short classId, string attribute, object value)
        {
            ISmObject o = Session.Store.NewObject(classId);
            o.set_Value(attribute, value);
            o.InsertEx(null);
            return o;
        }

        /// <summary>
        /// CLASS_ID1/OBJECT_ID1 point at from and CLASS_ID2/OBJECT_ID2 at to, so the direction
        /// matters: Link(Hierarchy, design, sketch) makes sketch a subtask of design.
        /// </summary>
        public ISmObject Link(short linkClassId, ISmObject from, ISmObject to)
        {
            ISmObject l = Session.Store.NewObject(linkClassId);
            l.set_Value("CLASS_ID1", from.ClassId);
            l.set_Value("OBJECT_ID1", from.ObjectId);
            l.set_Value("CLASS_ID2", to.ClassId);
            l.set_Value("OBJECT_ID2", to.ObjectId);
            l.InsertEx(null);
            return l;
        }

        /// <summary>
        /// Searches the task-state list (mechanism 2) for an exact NAME match and returns its
        /// object id, or -1 when none matches; because both mechanisms share the objects, the id
        /// also fits projects.
        /// </summary>
        public int State(string name)
        {
            foreach (ISmObject s in Session.MetaInfoObject.MechanismStates[2]) if ((string)s.get_Value("NAME") == name) return s.ObjectId;
            return -1;
        }
    }
}
