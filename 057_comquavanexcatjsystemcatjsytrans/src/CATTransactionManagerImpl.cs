/*
 * Implements the manager on COM+ through ContextUtil. It acts on the transaction of the current
 * serviced-component context and starts none itself, so begin is refused. Commit, rollback and
 * rollback-only map to SetComplete, SetAbort and an abort vote, and COM failures become
 * CATTransactionException. registerTransactionListener creates one CATTransactionListenerWrapper
 * per transaction GUID, advises it for outcome events and keeps it in _wrapperTable until the
 * wrapper removes itself. runTransactional runs work in nested serviced components whose
 * attributes either start a new transaction or join the current one.
 */
using System;
using System.EnterpriseServices;
using System.Collections;
using System.Runtime.InteropServices;

namespace com.quavanex.catjsystem.catjsytransaction
{
public class CATTransactionManagerImpl : CATTransactionManager
{
    /// <summary>
    /// Maps each transaction GUID to its listener wrapper; writes are locked on SyncRoot.
    /// </summary>
    private Hashtable _wrapperTable;

    public CATTransactionManagerImpl()
    {
        _wrapperTable = new Hashtable();
    }

    public override CATTransactionId getTransactionId()
    {
        // Stays null when the context has no transaction.
        CATTransactionId lTxId = null;
        try
        {
            if (ContextUtil.IsInTransaction)
                lTxId = new CATTransactionId(ContextUtil.TransactionId.ToString());
        }
        catch (COMException e)
        {
            throw new CATTransactionException(e.Message);
        }
        return lTxId;
    }

    public override void begin()
    {
        throw new CATTransactionException("Begin Tx Not Supported");
    }

    public override void commit()
    {
        if (ContextUtil.IsInTransaction)
        {
            try
            {
                ContextUtil.SetComplete();
            }
            catch (COMException e)
            {
                throw new CATTransactionException(e.Message);
            }
        }
        else
            throw new CATTransactionException("No current Tx");
    }

    public override void rollback()
    {
        if (ContextUtil.IsInTransaction)
        {
            try
            {
                ContextUtil.SetAbort();
            }
            catch (COMException e)
            {
                throw new CATTransactionException(e.Message);
            }
        }
        else
            throw new CATTransactionException("No current Tx");
    }

    public override void setRollbackOnly()
    {
        try
        {
            ContextUtil.MyTransactionVote = TransactionVote.Abort;
        }
        catch (COMException e)
        {
            throw new CATTransactionException(e.Message);
        }
    }

    /// <summary>
    /// Only TX_NO_TRANSACTION or TX_ACTIVE can come back from here.
    /// </summary>
    public override int getStatus()
    {
        int status = CATTransactionStatus.TX_NO_TRANSACTION;
        try
        {
            if (ContextUtil.IsInTransaction)
                status = CATTransactionStatus.TX_ACTIVE;
        }
        catch (COMException e)
        {
            throw new CATTransactionException(e.Message);
        }
        return status;
    }

    public override void registerTransactionListener(CATTransactionListener iListener)
    {
        try
        {
            // Outside a transaction the listener is dropped without error, and any exception in
            // this block is swallowed.
            if (ContextUtil.IsInTransaction)
            {
                Guid lTxId = ContextUtil.TransactionId;
                CATTransactionListenerWrapper lListenerWrapper = (CATTransactionListenerWrapper) _wrapperTable[lTxId];
                if (lListenerWrapper == null)
                {
                    ITransaction lTransaction = ((ITransaction) ContextUtil.Transaction);
                    UCOMIConnectionPointContainer container = (UCOMIConnectionPointContainer) lTransaction;
                    UCOMIConnectionPoint connectionPoint = null;
                    // IID of ITransactionOutcomeEvents, matching that interface's GUID attribute.
                    System.Guid IID_ITransactionOutcomeEvents = new System.Guid("3A6AD9E2-23B9-11cf-AD60-00AA00A74CCD");
                    container.FindConnectionPoint(ref IID_ITransactionOutcomeEvents, out connectionPoint);
                    lListenerWrapper = new CATTransactionListenerWrapper(lTxId);
                    int lAdviseCookie = 0;
                    connectionPoint.Advise(lListenerWrapper, out lAdviseCookie);
                    // The wrapper keeps the point and cookie so it can unadvise itself after the
                    // outcome.
                    lListenerWrapper.receiveUCOMConnectionPointInfo(connectionPoint, lAdviseCookie);
                    lock (_wrapperTable.SyncRoot)
                        _wrapperTable[lTxId] = lListenerWrapper;
                }
                // A second listener for the same GUID reuses the stored wrapper instead of
                // advising again.
                lListenerWrapper.addTransactionListener(iListener);
            }
        }
        catch(Exception e)
        {
        }
    }

    public virtual void unregisterTransactionWrapper(Guid iTxID)
    {
        lock (_wrapperTable.SyncRoot)
            _wrapperTable.Remove(iTxID);
    }

    public override void runTransactional(bool iNewTransaction, ICATTransactional iMethod, System.Object iExtraInfo)
    {
        try
        {
            // For example, false inside a transaction takes the Required path and shares it; false
            // with no transaction, or true in either case, takes RequiresNew.
            if (iNewTransaction || !ContextUtil.IsInTransaction)
                new MyTransactionRequiresNew().runTransactional(iMethod, iExtraInfo);
            else
                new MyTransactionRequired().runTransactional(iMethod, iExtraInfo);
        }
        catch (COMException e)
        {
            // The COM error detail is not carried into the thrown exception.
            throw new java.lang.RuntimeException("COMException has occured");
        }
    }

    /// <summary>
    /// Runs the work in its own new transaction and settles it here.
    /// </summary>
    [Transaction(TransactionOption.RequiresNew)]
    public class MyTransactionRequiresNew : ServicedComponent
    {
        public virtual void runTransactional(ICATTransactional iMethod, System.Object iExtraInfo)
        {
            bool success = false;
            try
            {
                iMethod.runTransactional(iExtraInfo);
                success = true;
            }
            finally
            {
                // Completes on success and aborts if the work threw; the exception itself still
                // propagates.
                if (success)
                    ContextUtil.SetComplete();
                else
                    ContextUtil.SetAbort();
            }
        }
    }

    /// <summary>
    /// Joins the caller's transaction, so it only votes and leaves the final outcome to the
    /// transaction's root.
    /// </summary>
    [Transaction(TransactionOption.Required)]
    public class MyTransactionRequired : ServicedComponent
    {
        public virtual void runTransactional(ICATTransactional iMethod, System.Object iExtraInfo)
        {
            bool success = false;
            try
            {
                iMethod.runTransactional(iExtraInfo);
                success = true;
            }
            finally
            {
                // On failure it votes abort; on success the vote is left unchanged.
                if (!success)
                    ContextUtil.MyTransactionVote = TransactionVote.Abort;
            }
        }
    }
}
}
