/*
 * Contract for a thread running one node processor, with completion and failure events, a
 * completion flag and abort.
 */
using System;
using System.Web;

namespace JalvoVan.Std.Bom.Copy.Thread
{
    public interface INodeProcessorThread
    {
        event ProcessFailure onProcessFailure;
        event ProcessComplete onProcessComplete;

        void BeginProcess();

        Boolean Completed { get; }

        void Abort();
    }
}
