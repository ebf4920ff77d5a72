/*
 * Carries a message-only error for transaction failures, on a Java-style exception base.
 */
using System;

namespace com.quavanex.catjsystem.catjsytransaction
{
public class CATTransactionException : java.lang.Exception
{
    public CATTransactionException(System.String iMessage):base(iMessage)
    {}
}
}
