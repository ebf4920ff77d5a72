/*
 * Builds exceptions from an integer key, optionally adding parameters, an inner exception or both.
 */
using System;

namespace Jalvovan.Std.Foundation.DataProvider
{
    public interface IExceptionFactory
    {
        Exception CreateException(int key);
        Exception CreateException(int key, params Object[] parameters);
        Exception CreateException(int key, Exception innerExcpetion);
        Exception CreateException(int key, Object[] parameters, Exception innerExcpetion);
    }
}
