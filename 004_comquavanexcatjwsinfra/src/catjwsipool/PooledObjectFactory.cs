using System;

namespace com.quavanex.catjwsinfra.catjwsipool
{
    /// <summary>
    /// PooledObjectFactory is implemented by classes that can create objects
    /// dynamically. 
    /// </summary>
    /// <returns>
    /// createObject method create a new instance of an object.
    /// Throws ConfigurationException if the object cannot be created.
    /// </returns>
    public interface PooledObjectFactory
    {
        /// <summary>
        /// The result is an untyped Object, so callers cast it to the type their pool holds.
        /// </summary>
        Object createObject();
    }
}
