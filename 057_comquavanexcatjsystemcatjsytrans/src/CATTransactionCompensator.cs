/*
 * Acts as a Compensating Resource Manager compensator that only writes each phase callback to the
 * console. The transaction runtime calls BeginPrepare, PrepareRecord for each log record and
 * EndPrepare, then either the commit group or the abort group of calls. Recovery flags and record
 * contents are ignored.
 */
using System;
using System.EnterpriseServices;
using System.EnterpriseServices.CompensatingResourceManager;
using System.Runtime.InteropServices;

namespace com.quavanex.catjsystem.catjsytransaction
{
/// <summary>
/// The fixed GUID gives the class a stable COM identity for registration.
/// </summary>
[Guid("C0E7647D-A98C-4231-AA0B-4F27981C8dE1")]
public class CATTransactionCompensator : Compensator
{
    public CATTransactionCompensator()
    {
        System.Console.WriteLine("Compensator Constructor");
    }

    protected override void Activate()
    {
        System.Console.WriteLine("Compensator Activated");
    }

    protected override void Deactivate()
    {
        System.Console.WriteLine("Compensator Deactivated");
    }

    public override bool AbortRecord(LogRecord iRecord)
    {
        System.Console.WriteLine("Compensator Abort Record");
        // Returning false tells the runtime not to forget this record.
        return false;
    }

    public override void BeginAbort(bool iRecovery)
    {
        System.Console.WriteLine("Compensator Begin Abort");
    }

    public override void BeginCommit(bool iRecovery)
    {
        System.Console.WriteLine("Compensator Begin Commit");
    }

    public override void BeginPrepare()
    {
        System.Console.WriteLine("Compensator Begin Prepare");
    }

    public override bool CommitRecord( LogRecord iRecord)
    {
        System.Console.WriteLine("Compensator Commit Record");
        return false;
    }

    public override void EndAbort()
    {
        System.Console.WriteLine("Compensator End Abort");
    }

    public override void EndCommit()
    {
        System.Console.WriteLine("Compensator End Commit");
    }

    public override bool EndPrepare()
    {
        System.Console.WriteLine("Compensator End Prepare");
        // Returning true votes that preparation succeeded, so the transaction may go on to commit.
        return true;
    }

    public override bool PrepareRecord(LogRecord iRecord)
    {
        System.Console.WriteLine("Compensator Prepare Record");
        return false;
    }
}
}
