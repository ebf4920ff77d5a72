/*
 * Unit of work that runTransactional executes, receiving the caller's extra object.
 */
using System;

namespace com.quavanex.catjsystem.catjsytransaction
{
public interface ICATTransactional
{
    void runTransactional(System.Object iExtraInfo);
}
}
