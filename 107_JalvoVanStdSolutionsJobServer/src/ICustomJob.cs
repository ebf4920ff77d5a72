/*
 * Contract for a job handler: a readiness check and a job run, each returning success and error
 * text by reference.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Solutions.JobServer
{
    public interface ICustomJob
    {
        bool IsAvailable(ref string ErrorInfo);

        bool ExecuteJob(ref ISmObject ToDoJob, ref string ErrorInfo, ref SmLogFile LogFile, ref SmRecordList Parameters);
    }
}
