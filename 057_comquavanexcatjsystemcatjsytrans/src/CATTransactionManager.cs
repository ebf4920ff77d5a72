/*
 * Declares the abstract transaction manager API: status queries, commit, rollback, rollback-only
 * marking, id lookup, listener registration and running a callback in a transaction.
 */
using System;

namespace com.quavanex.catjsystem.catjsytransaction
{
public abstract partial class CATTransactionManager
{
    public static bool _activateTxManager;
	public CATTransactionManager()
    {
    }

    private static CATTransactionManager _instance;
    /// <summary>
    /// iNewTransaction asks for a fresh transaction instead of joining the caller's.
    /// </summary>
    public abstract void runTransactional(bool iNewTransaction, ICATTransactional iMethod, System.Object iExtraInfo);
    public abstract int getStatus();
    public abstract void begin();
    public abstract void commit();
    public abstract void rollback();
    public abstract void setRollbackOnly();
    public abstract CATTransactionId getTransactionId();
    public abstract void registerTransactionListener(CATTransactionListener iListener);
}
}
