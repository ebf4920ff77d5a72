/*
 * Receives COM transaction outcome events for one transaction and passes them on to registered
 * CATTransactionListener objects. The manager creates one wrapper per transaction GUID, advises it
 * on the transaction's connection point and hands back the cookie through
 * receiveUCOMConnectionPointInfo. On commit or abort each listener gets afterCompletion with
 * TX_COMMITTED or TX_ROLLEDBACK. The wrapper then unadvises itself and asks the manager to drop it
 * from its table.
 */
using System;
using java.util;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace com.quavanex.catjsystem.catjsytransaction
{
[Guid("970a98df-37ce-4770-80e9-5b4ffb27efe0"), ComVisible(true)]
public class CATTransactionListenerWrapper : ITransactionOutcomeEvents
{
    private Guid _txID;
    /// <summary>
    /// Created lazily by the first addTransactionListener, so it stays null when no listener was
    /// added.
    /// </summary>
    private Vector _listeners;
    private UCOMIConnectionPoint _connectionPoint;
    private int _adviseCookie;

    public CATTransactionListenerWrapper() {}
        
    public CATTransactionListenerWrapper(Guid iTxID)
    {
        _txID = iTxID;
    }
        
    public virtual void  Aborted(IntPtr pboidReason, int fRetaining, IntPtr pNewUOW, int hr)
    {
        Console.WriteLine("Transaction abort");
        if (_listeners != null)
        {
            int size = _listeners.size();
            for (int i = 0; i < size; i++)
                ((CATTransactionListener) _listeners.elementAt(i)).afterCompletion(CATTransactionStatus.TX_ROLLEDBACK);
        }
        unregisterComponent();
    }
        
    public virtual void  Committed(int fRetaining, IntPtr pNewUOW, int hr)
    {
        Console.WriteLine("Transaction commit");
        if (_listeners != null)
        {
            int size = _listeners.size();
            for (int i = 0; i < size; i++)
                ((CATTransactionListener) _listeners.elementAt(i)).afterCompletion(CATTransactionStatus.TX_COMMITTED);
        }
        unregisterComponent();
    }
        
    /// <summary>
    /// Heuristic and in-doubt outcomes reach no listener and leave the wrapper registered.
    /// </summary>
    public virtual void  HeuristicDecision(uint dwDecision, IntPtr pboidReason, int hr)
    {
    }
        
    public virtual void  Indoubt()
    {
    }
        
    public virtual void  addTransactionListener(CATTransactionListener iListener)
    {
        if (_listeners == null)
            _listeners = new Vector();
        _listeners.addElement(iListener);
    }
        
    public virtual void  receiveUCOMConnectionPointInfo(UCOMIConnectionPoint iConnectionPoint, int iAdviseCookie)
    {
        _connectionPoint = iConnectionPoint;
        _adviseCookie = iAdviseCookie;
    }
        
    /// <summary>
    /// Unadvises with the stored cookie and ignores COM errors. It then removes this transaction's
    /// table entry, but only when the singleton is the COM+ implementation.
    /// </summary>
    private void unregisterComponent()
    {
        if (_connectionPoint != null)
        {
            try
            {
                _connectionPoint.Unadvise(_adviseCookie);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
            }
        }
        CATTransactionManager lManager = CATTransactionManager.getInstance();
        if (lManager is CATTransactionManagerImpl)
            ((CATTransactionManagerImpl) lManager).unregisterTransactionWrapper(_txID);
    }
}
}
