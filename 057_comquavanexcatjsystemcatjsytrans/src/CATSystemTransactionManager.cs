using System;
using System.Transactions;

namespace com.quavanex.catjsystem.catjsytransaction
{
public abstract partial class CATTransactionManager
{
    /// <summary>
    /// The process's transaction manager. COM+ (CATTransactionManagerImpl) is Windows only, so the
    /// manager is the one over System.Transactions.
    /// </summary>
    public static CATTransactionManager getInstance()
    {
        lock (typeof(CATTransactionManager))
        {
            if (_instance == null)
                _instance = new CATSystemTransactionManager();
            return _instance;
        }
    }
}

/// <summary>
/// Transactions over System.Transactions: runTransactional runs the work in a TransactionScope that
/// completes when the work returns and rolls back when it throws or when rollback was asked.
/// </summary>
public class CATSystemTransactionManager : CATTransactionManager
{
    public override CATTransactionId getTransactionId()
    {
        Transaction tx = Transaction.Current;
        return tx == null ? null : new CATTransactionId(tx.TransactionInformation.LocalIdentifier);
    }

    public override void begin()
    {
        throw new CATTransactionException("Begin Tx Not Supported");
    }

    /// <summary>The transaction commits when its runTransactional work returns; only checks there is one.</summary>
    public override void commit()
    {
        if (Transaction.Current == null)
            throw new CATTransactionException("No current Tx");
    }

    public override void rollback()
    {
        if (Transaction.Current == null)
            throw new CATTransactionException("No current Tx");
        Transaction.Current.Rollback();
    }

    public override void setRollbackOnly()
    {
        if (Transaction.Current != null)
            Transaction.Current.Rollback();
    }

    public override int getStatus()
    {
        Transaction tx = Transaction.Current;
        if (tx == null)
            return CATTransactionStatus.TX_NO_TRANSACTION;
        switch (tx.TransactionInformation.Status)
        {
            case TransactionStatus.Active: return CATTransactionStatus.TX_ACTIVE;
            case TransactionStatus.Committed: return CATTransactionStatus.TX_COMMITTED;
            case TransactionStatus.Aborted: return CATTransactionStatus.TX_ROLLEDBACK;
            default: return CATTransactionStatus.TX_UNKNOWN;
        }
    }

    /// <summary>The listener hears afterCompletion(TX_COMMITTED or TX_ROLLEDBACK) of the current transaction.</summary>
    public override void registerTransactionListener(CATTransactionListener iListener)
    {
        Transaction tx = Transaction.Current;
        if (tx != null)
            tx.TransactionCompleted += delegate(object sender, TransactionEventArgs e)
            {
                iListener.afterCompletion(e.Transaction.TransactionInformation.Status == TransactionStatus.Committed ? CATTransactionStatus.TX_COMMITTED : CATTransactionStatus.TX_ROLLEDBACK);
            };
    }

    public override void runTransactional(bool iNewTransaction, ICATTransactional iMethod, System.Object iExtraInfo)
    {
        try
        {
            using (TransactionScope scope = new TransactionScope(iNewTransaction ? TransactionScopeOption.RequiresNew : TransactionScopeOption.Required))
            {
                iMethod.runTransactional(iExtraInfo);
                if (Transaction.Current.TransactionInformation.Status == TransactionStatus.Active)
                    scope.Complete();
            }
        }
        catch (TransactionException e)
        {
            throw new java.lang.RuntimeException("Transaction failed: " + e.Message);
        }
    }
}
}
