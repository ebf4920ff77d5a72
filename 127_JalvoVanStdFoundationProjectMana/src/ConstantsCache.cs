/*
 * Loads the project-management lookup values once, when the object is built, and then only hands
 * them out through properties. These values are the project and task state sets, the project
 * manager role group's id, the stored-folder class that carries the project mechanism, and the
 * sequence behind the task id attribute. The constructor resolves them in a fixed order. It throws
 * an Abort-severity SmException if the role group or the project class cannot be found, so any
 * instance that exists has both of them set.
 */
using System.Data.OleDb;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal ;
using JalvoVan.Std.Interop.JalvoVan.SmartMessages;
using JalvoVan.Std.Interop.JalvoVan.SmartMassLifeCycleOperation;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

using JalvoVan.Std.Nls;
using JalvoVan.Std.Constants;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Collections;
using System.Runtime.CompilerServices;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// All the standart roles in the ProjectManagement module
    /// </summary>
    class ConstantsCache: IProjectStandartRoles
    {
        /// <summary>
        /// Stays 0 until LoadProjectManagerRole stores the matching group's OBJECT_ID during
        /// construction.
        /// </summary>
        int roleProjectManagerId = 0;
        


        /// <summary>
        /// Holds the first stored-folder class managed by the TDM_PT_PROJECT mechanism; it is
        /// non-null once construction succeeds.
        /// </summary>
        private ISmClass projectSuperClass;
        private ISmSequence taskSequence;

        private ProjectStandartStates projectStandartStates;
        private TaskStandartStates taskStandartStates;

        #region Properies
        internal ProjectStandartStates ProjectStandartStates
        {
            get
            {
                return (projectStandartStates);
            }
        }//readonly property ProjectStandartStates

        internal TaskStandartStates TaskStandartStates
        {
            get
            {
                return (taskStandartStates);
            }
        }//readonly property TaskStandartStates
        #endregion Properies

        /// <summary>
        /// Gets the id of the Project Manager role
        /// </summary>
        /// <param name="session">The sm session</param>
        private void LoadProjectManagerRole(ISmSession session)
        {
            ISmSimpleQuery q = session.ObjectStore.NewSimpleQuery();
            short groupClassId = session.MetaInfo.GetInternalSmClass("AUTH_GROUPS").ClassId;
            short contextClassId = session.MetaInfo.GetInternalSmClass("TDM_AUTH_CONTEXT").ClassId;
            short groupsContextLClassId = session.MetaInfo.GetInternalSmClass("TDM_GROUPS_CONTEXT").ClassId;
            // Numeric class ids serve as the table names. R is the group, C the context, and L the
            // link row joining R (side 1) to C (side 2), filtered on the context URI.
            q.SelectStatement = @"SELECT R.* FROM " + groupClassId.ToString() + @" R, " +
                    contextClassId.ToString() + @" C, " + groupsContextLClassId.ToString() +
                @" L WHERE R.CLASS_ID=L.CLASS_ID1 AND R.OBJECT_ID=L.OBJECT_ID1 AND C.CLASS_ID=L.CLASS_ID2 AND C.OBJECT_ID=L.OBJECT_ID2 AND C.TDM_CONTEXT_URI = $TDM_CONTEXT_URI";
            // The parameter is declared by header first and then given its value at row 0, column
            // 0, which gives the query a single parameter row.
            q.Parameters.AddHeader("TDM_CONTEXT_URI", 1024, SmDataTypesEnum.smDtShortString);
            q.Parameters.set_ValueAsStringByIndex(0, 0, "JalvoVan.Std.Project.ProjectManager");
            q.Run();
            ISmRecordList res = q.QueryResult ;
            // No matching group means the role is not configured, and the cache cannot be built.
            if (res.RecordCount == 0)
            {
                throw new SmException(TasksManager.ErrorCodeToString(
                    TasksManagerErrors.PROJECT_MANAGER_ROLE_UNDEFINED), ErrorSeverity.Abort);
            }
            // When several groups match, only the first row's OBJECT_ID is kept.
            roleProjectManagerId = res.get_ValueAsInteger("OBJECT_ID", 0) ;
        }//LoadProjectManagerRole

        /// <summary>
        /// Construct the ConstantsCache
        /// </summary>
        /// <param name="session">sm session</param>
        internal ConstantsCache(ISmSession session)
        {
            projectStandartStates = new ProjectStandartStates(session);
            taskStandartStates = new TaskStandartStates(session);
            

            // Task states load first, then project states, and both load before the role query, so
            // a missing state mechanism aborts construction before any query runs.
            taskStandartStates.LoadStates(session);
            projectStandartStates.LoadStates(session);
            LoadProjectManagerRole(session);

			int mechProjectId = session.MetaInfo.get_ClassMechanismByName("TDM_PT_PROJECT").Id;
			ISmClasses superClasses = session.MetaInfo.GetSmClassesOfType(ClassTypeEnum.storedFolders);
			int count = superClasses.Count;
			projectSuperClass = null;
			// The loop stops at the first class whose MechanismManaged returns true, so the lowest
			// index wins among several matches; with no match the field stays null.
			for (int i = 0; (i < count) && (projectSuperClass == null); i++)
			{
				if (superClasses[i].MechanismManaged(mechProjectId))
				{
					projectSuperClass = superClasses[i];
				}
			}

            // Throwing here means ProjectClass never returns null from a constructed cache.
            if (projectSuperClass == null)
            {
                throw new SmException(TasksManager.ErrorCodeToString(
                    TasksManagerErrors.PROJECT_CLASS_ENTITY_NOT_DEFINED), ErrorSeverity.Abort);
                
            }

            // The task id sequence is reached through the TDM_ID attribute of the internal
            // TDM_PT_TASK class.
            ISmClassAttribute idAttrib = session.MetaInfo.GetInternalSmClass("TDM_PT_TASK").Attributes.ItemByName("TDM_ID");
            taskSequence = session.ObjectStore.Sequences.get_ItemByAttribute(idAttrib);
        }//ConstantsCache

        /// <summary>
        /// Represents the class of the TDM_PT_PROJECT
        /// </summary>
        internal ISmClass ProjectClass
        {
            get
            {
                return projectSuperClass;
            }
        }//ProjectClass

        /// <summary>
        /// Represents the sequence of the TDM_ID attribute of TDM_PT_TASK
        /// </summary>
        internal ISmSequence TaskSequence
        {
            get
            {
                return taskSequence;
            }
        }//TaskSequence

        #region IProjectStandartRoles
        /// <summary>
        /// Returns the Id of the Project Manager role. 
        /// </summary>
        ///<see cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartRoles"/>
        public int ProjectManager
        {
            get
            {
                return (roleProjectManagerId);
            }
        }//ProjectManager
        #endregion IProjectStandartRoles

    }//ConstantsCache
}
