/*
 * Wraps a transaction identifier string so ids compare by value and work as hash keys; the manager
 * fills it from the COM+ transaction GUID text.
 */
using System;

namespace com.quavanex.catjsystem.catjsytransaction
{
public class CATTransactionId 
{
    private System.String _id;
    
    public CATTransactionId() 
    {
        // Without an argument the id is the string "0".
        _id = "0";
    }
    
    public CATTransactionId(System.String iId) 
    {
        _id = iId;
    }

    public virtual System.String getId()
    {
        return _id;
    }

    public virtual void  setId(System.String iId)
    {
        _id = iId;
    }

    public  override int GetHashCode()
    {
        return _id.GetHashCode();
    }

    public override bool  Equals(System.Object iObj)
    {
        if (iObj is CATTransactionId)
        {
            System.String anOtherId = ((CATTransactionId) iObj).getId();
            // Two ids that are both null count as equal.
            if (anOtherId == null && _id == null)
                return true;
            if (_id != null && _id.Equals(anOtherId))
                return true;
        }
        return false;
    }
}
}
