using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// This class holds a list of Task object pairs. For each Fields pair part, the
    /// first is the object from which it was cloned. The second is the new object that was cloned from it.
    /// </summary>
    internal class TaskCorrespondenceStruct
    {
        /// <summary>
        /// Old task object.
        /// </summary>
        public Task oldTask;

        /// <summary>
        /// New task object
        /// </summary>
        public Task newTask;
    }
}
