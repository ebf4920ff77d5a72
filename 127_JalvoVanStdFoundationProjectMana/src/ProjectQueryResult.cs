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
    /// The Query Result of a Project Page Query
    /// </summary>
    class ProjectQueryResult : TaskProjectQueryResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="query">select the projects</param>
        /// <param name="inPageSize">a new projects result page size to use</param>
        public ProjectQueryResult(ProjectPagedQuery query, int inPageSize) : base(query, inPageSize)
        {
            // The direct query is created through the projects manager and cast with "as". If that
            // manager returns some other type, the field ends up null.
            this.taskProjectDirectQuery = query.ProjectsManager.NewProjectQuery() as TaskProjectDirectQuery;
        }//ProjectQueryResult

        /// <summary>
        /// Sets the definition of the taskProjectDirectQuery
        /// </summary>
        protected override void SetDefinition()
        {
            ((ProjectQueryDefinition)query.Definition).ConvertQueryDescription(taskProjectDirectQuery);
        }//SetDefinition

    }//ProjectQueryResult
}
