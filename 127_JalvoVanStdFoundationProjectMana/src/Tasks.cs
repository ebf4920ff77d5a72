/*
 * Holds the tasks linked to one main object as LinkedTask entries, each pairing a task with the
 * link object that joins it to the main object, stored in the list inherited from LinkedObjects.
 * Setup must run first: it stores the main object and the link kind, and loads the link class ids
 * from the session. The Retrieve methods fill the list from a link query, from an already loaded
 * record list, or from a hand-built SQL query. Each result row goes through Add(ISmObject,
 * ISmObject), which wraps the pair, sets up its Task with the tasks manager and attaches the main
 * object. LinkClassId maps the link kind to the link class that the queries use.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.SystemConfiguration;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    internal class Tasks : LinkedObjects, ITasks, ISmObjectsForGUI
    {
        /// <summary>
        /// ctor
        /// </summary>
        public Tasks()
        {
        }

        /// <summary>
        /// Setup
        /// </summary>
        /// <param name="mainObject"></param>
        /// <param name="linkedTaskType"></param>
        /// <param name="tasksManager"></param>
        internal void Setup(ISmObject mainObject, LinkedTaskTypeEnum linkedTaskType, TasksManager tasksManager)
        {
            this.mainObject = mainObject;
            fLinkedTaskType = linkedTaskType;
            // The class ids must be loaded before base setup and any retrieve, because LinkClassId
            // and every query read them.
            taskLinksClasses = new TaskLinksClasses();
            taskLinksClasses.Setup(mainObject.ObjectStore.Session);
            // The tasks manager handed to the base is used later by Add to set up each wrapped
            // Task, so Setup must run before any Add.
            this.Setup(tasksManager);
        }


        #region Private Members

        /// <summary>
        /// Task Link <c>LinkedTaskTypeEnum</c>
        /// </summary>
        private LinkedTaskTypeEnum fLinkedTaskType;

        /// <summary>
        /// Holds the task, hierarchy, dependency and project-task class ids for the session, read
        /// by LinkClassId and by the queries.
        /// </summary>
        private TaskLinksClasses taskLinksClasses;

        #endregion Private Members


        #region Indexers	

        /// <summary>
        /// Indexer
        /// </summary>
        public ILinkedTask this[int index]
        {
            // The cast expects that only ILinkedTask entries were added, which both Add overloads
            // ensure.
            get { return (ILinkedTask)fLinkedObjects[index]; }
        }

        #endregion Indexers	

        internal LinkedTaskTypeEnum LinkedTaskType { get { return fLinkedTaskType; } }

        private short LinkClassId()
        {
            // This value is returned unchanged when the link kind matches no case below.
            short classId = -32767;
            if (this.mainObject == null) { throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), default(ErrorSeverity)); }

            ISmSession s = this.mainObject.ObjectStore.Session;
            // A TaskClassId still equal to the start value means the ids were never loaded, so
            // they are loaded again from the current session.
            if (this.taskLinksClasses.TaskClassId == -32767)
            {
                taskLinksClasses.Setup(s);
            }

            switch (fLinkedTaskType)
            {
                case LinkedTaskTypeEnum.lttSubTask:
                    classId = taskLinksClasses.TaskHierClassId;
                    break;

                // Next and previous tasks share the dependency link class; Retrieve tells them
                // apart only by the query direction.
                case LinkedTaskTypeEnum.lttNextTask:
                case LinkedTaskTypeEnum.lttPreviousTask:
                    classId = taskLinksClasses.TaskDpndncyClassId;
                    break;
                case LinkedTaskTypeEnum.lttLinkedToProject:
                    classId = taskLinksClasses.ProjectTaskClassId;
                    break;
                default:
                    break;
            }

            return classId;
        }

        public int Add(ISmObject taskObject)
        {
            // A task added this way has a null link object.
            return this.Add(taskObject, null);
        }

        #region Internal Methods

        public int Add(ILinkedTask linkedTask)
        {
            // The main object is attached only if Setup has set one; the entry must be a
            // LinkedTask, or the cast yields null and the assignment throws.
            if (this.mainObject != null){
                (linkedTask as LinkedTask).mainObject = this.mainObject;
            }
            // The returned index is the position in the inherited list, so indexes run from 0 to
            // Count - 1 in the order of adding.
            return fLinkedObjects.Add(linkedTask);
        }

        /// <summary>
        /// Adds a <c>Task</c> object to the collection
        /// </summary>
        /// <param name="taskObject">A <c>Task</c> object according ot <c>LinkedTaskTypeEnum</c>.</param>
        /// <param name="linkObject">The link <c>object</c>  according ot <c>LinkedTaskTypeEnum</c></param>
        /// <returns>The Index of the new <c>LinkedTask</c>.
        /// <para>Each index increments sequentially from 0 to (Count - 1)</para></returns> 
        internal override int Add(ISmObject taskObject, ISmObject linkObject)
        {
            // The pair is wrapped first, and its Task is then set up with the tasks manager before
            // it goes into the list.
            LinkedTask linkedTask = new LinkedTask(taskObject, linkObject);
            (linkedTask.Task as Task).Setup(tasksManager);
            return this.Add(linkedTask);
        }

        #endregion Internal Methods	


        #region Retrieve Methods		

        /// <summary>
        /// Retrieve linked <c>Tasks</c> and its link object
        /// </summary>
        /// <remarks>
        /// <para class="Subhead"><b>Scenario </b></para>
        /// <para>This method wraps The <c>ISmObject.RetrieveChildrenAndLinksEx</c> and <c>ISmObject.RetrieveRelationsAndLinksEx</c> 
        /// method call according ot <c>LinkedTaskTypeEnum</c></para> 
        /// </remarks>
        internal void Retrieve()
        {
            // Uses the behavior returned by intBehavior for the query.
            Retrieve(this.intBehavior());
        }

        /// <summary>
        /// Retrieve linked <c>Tasks</c> and its link object from an already loaded record list
        /// </summary>
        internal void Retrieve(ISmRecordList allSubTasks)
        {
            if (this.mainObject == null) { throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), default(ErrorSeverity)); }

            // A null or empty record list adds nothing and throws nothing.
            if (allSubTasks != null && allSubTasks.RecordCount > 0 )
            {
                // Only rows whose L.OBJECT_ID1 equals the main object's id are kept, so a list
                // holding the subtasks of many parents can be shared.
                ISmCompositeObjects objects = session.ObjectStore.CompositeObjectsFromData(allSubTasks.OneFieldFilter(true, "L.OBJECT_ID1", this.mainObject.ObjectId), false);
                if (objects != null)
                {
                    for (int i = 0; i < objects.Count; i++)
                    {
                        // Each composite object is read by position: item 0 is the task and item 1
                        // is its link object.
                        ISmObject Task = objects[i].ItemByIndex(0);
                        ISmObject LinkFIO = objects[i].ItemByIndex(1);
                        this.Add(Task, LinkFIO);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve linked <c>Tasks</c> and its link object
        /// </summary>
        /// <remarks>
        /// <para class="Subhead"><b>Scenario </b></para>
        /// <para>This method wraps The <c>ISmObject.RetrieveChildrenAndLinksEx</c> and <c>ISmObject.RetrieveRelationsAndLinksEx</c> 
        /// method call according ot <c>LinkedTaskTypeEnum</c></para> 
        /// </remarks>
        internal void Retrieve(ISmBehavior behavior)
        {
            if (this.mainObject == null) { throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), default(ErrorSeverity)); }
            
            ISmQueryDefinition queryDefinition = this.session.ObjectStore.NewQueryDefinition();
            // Role "L" holds the link columns and role "S" the linked task columns.
            queryDefinition.Select.Add("*", "L");
            queryDefinition.Select.Add("*", "S");
            if (this.fLinkedTaskType == LinkedTaskTypeEnum.lttPreviousTask)
            {
                queryDefinition.LinkQueryDirection = LinkQueryDirectionEnum.lqdRelatedToChild;
            }

            short linkClassId = LinkClassId();
            
            queryDefinition.Roles.Add(linkClassId, "L");

            ISmCompositeObjects objects;
            if (this.fLinkedTaskType == LinkedTaskTypeEnum.lttSubTask)
            {
                // Subtasks come from the hierarchy link as children; every other kind is read as a
                // relation.
                objects = this.mainObject.RetrieveChildrenAndLinksEx(queryDefinition, behavior);
            }
            else
            {
                objects = this.mainObject.RetrieveRelationsAndLinksEx(queryDefinition, behavior);
            }

            if (objects != null)
            {
                for (int i = 0; i < objects.Count; i++)
                {
                    // Items are looked up by role names built from the class ids, the task class
                    // id for the task and the link class id for the link.
                    ISmObject Task = objects[i].ItemByRole(this.taskLinksClasses.TaskClassId.ToString());
                    ISmObject LinkFIO = objects[i].ItemByRole(linkClassId.ToString());
                    this.Add(Task, LinkFIO);
                }
            }
        }
        

        internal void RetrieveIndepended()
        {
            if (this.mainObject == null) { throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), default(ErrorSeverity)); }

            ISmSimpleQuery simpleQuery = this.session.ObjectStore.NewSimpleQuery();

            ISmMetaInfo meta = this.session.MetaInfo;
            // Despite its name, this table belongs to whichever link class LinkClassId picks for
            // the current link kind.
            string tdm_Task_Hierarchy_table_name = meta.get_SmClass(this.LinkClassId()).TableName;
            string project_or_task_class_name = meta.get_SmClass(this.taskLinksClasses.TaskClassId).TableName;
            string tdm_Task_Dependency_table_name = meta.get_SmClass(this.taskLinksClasses.TaskDpndncyClassId).TableName;

            // Selects the tasks linked below the main object, except those with a dependency whose
            // predecessor T is not ready: a StartToStart link blocks until T is in work,
            // completed, approved or cancelled, and a FinishToStart link blocks until T is
            // completed, approved or cancelled.
            simpleQuery.SelectStatement =
                "SELECT L.*,S.* FROM " + project_or_task_class_name + " S,"
                + tdm_Task_Hierarchy_table_name
                + " L WHERE L.CLASS_ID2=S.CLASS_ID AND L.OBJECT_ID2=S.OBJECT_ID AND L.CLASS_ID1=$CLASS_ID AND L.OBJECT_ID1=$OBJECT_ID AND NOT EXISTS (SELECT * FROM "
                + tdm_Task_Dependency_table_name + " D,"
                + project_or_task_class_name + " T WHERE D.CLASS_ID1=T.CLASS_ID AND D.OBJECT_ID1=T.OBJECT_ID AND D.CLASS_ID2=S.CLASS_ID AND D.OBJECT_ID2=S.OBJECT_ID AND (D.TDM_TASK_DEPENDENCY=$StartToStart AND T.STATE NOT IN ($InWork,$Completed,$Approved,$Cancelled)  OR D.TDM_TASK_DEPENDENCY=$FinishToStart AND T.STATE NOT IN ($Completed,$Approved,$Cancelled) ))";

            // Headers are added in a fixed order and each value is then set by that header's
            // position, 0 to 7, in row 0, so the order of AddHeader calls must match the indexes.
            simpleQuery.Parameters.AddHeader("CLASS_ID", Convert.ToInt16(2), SmDataTypesEnum.dtInteger);
            simpleQuery.Parameters.set_ValueAsSmallIntByIndex(0, 0, this.mainObject.ClassId);

            simpleQuery.Parameters.AddHeader("OBJECT_ID", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(1, 0, this.mainObject.ObjectId);

            simpleQuery.Parameters.AddHeader("StartToStart", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            // These literal values are compared with the TDM_TASK_DEPENDENCY column to pick out
            // the two dependency kinds.
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(2, 0, 2);

            simpleQuery.Parameters.AddHeader("FinishToStart", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(3, 0, 4);

            simpleQuery.Parameters.AddHeader("InWork", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            // The state values come from the tasks manager's TaskStates rather than fixed numbers.
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(4, 0, this.tasksManager.TaskStates.InWork);

            simpleQuery.Parameters.AddHeader("Completed", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(5, 0, this.tasksManager.TaskStates.Completed);

            simpleQuery.Parameters.AddHeader("Approved", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(6, 0, this.tasksManager.TaskStates.Approved);

            simpleQuery.Parameters.AddHeader("Cancelled", Convert.ToInt16(4), SmDataTypesEnum.dtLongInteger);
            simpleQuery.Parameters.set_ValueAsIntegerByIndex(7, 0, this.tasksManager.TaskStates.Cancelled);

            simpleQuery.ColumnNameMode = ColumnNameModeEnum.cnmExcludeAll;
            simpleQuery.Run();

            SmRecordList r = simpleQuery.QueryResult;
            int cnt = r.RecordCount;
            // With no rows, nothing is added.
            if (cnt > 0)
            {
                ISmCompositeObjects objects = this.session.ObjectStore.CompositeObjectsFromData(r, false);
                for (int i = 0; i < cnt; i++)
                {
                    // Roles are looked up by table name; the task comes from the task table and
                    // its link from the link table chosen above.
                    ISmObject Task = objects[i].ItemByRole(project_or_task_class_name);
                    ISmObject LinkFIO = objects[i].ItemByRole(tdm_Task_Hierarchy_table_name);
                    this.Add(Task, LinkFIO);
                }
            }
        }


        #endregion Retrieve Methods		


    }

}
