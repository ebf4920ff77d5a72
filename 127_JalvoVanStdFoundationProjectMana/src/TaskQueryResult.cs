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
    /// The Query Result of a Task Page Query
    /// </summary>
    class TaskQueryResult : TaskProjectQueryResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="query">select the tasks</param>
        /// <param name="inPageSize">a new tasks result page size to use</param>
        public TaskQueryResult(TaskPagedQuery query, int inPageSize) : base(query, inPageSize)
        {
            // The direct query is created through the tasks manager and cast with "as". If that
            // manager returns some other type, the field ends up null.
            this.taskProjectDirectQuery = query.TasksManager.NewTaskQuery() as TaskProjectDirectQuery;
        }//TaskQueryResult

        /// <summary>
        /// Sets the definition of the taskProjectDirectQuery
        /// </summary>
        protected override void SetDefinition()
        {
            ((TaskQueryDefinition)query.Definition).ConvertQueryDescription(taskProjectDirectQuery);
        }//SetDefinition

    }//TaskQueryResult
}
