namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// Client-side interface defining the contract for CATIA Java Web Services message
    /// transport mechanisms.
    /// </summary>
    public interface IWsClientTransport
    {
        /// <summary>
        /// This abstract method represents the point in which the implementation is
        /// asked to send a request through to the server using this Web Service
        /// protocol specific transport. It is the responsibility of the implementations
        /// of this method to serialize the method invokation, the arguments and the
        /// SSO key as appropriate.
        /// </summary>
        /// <param name="descriptor">descriptor of the service in which the method to
        /// be invoked is defined.</param>
        /// <param name="javaMethod">Java Method object representing the method to be invoked.</param>
        /// <param name="args">A vector with all the arguments passed along the method
        /// invokation. The method redherness is lost in the execution of the dynamic
        /// proxy, and as such, it comes in a vector form.</param>
        /// <param name="serviceURL">Custom transport URL set on client</param>
        /// <returns>An object corresponding to the return value the remote method
        /// invokation.</returns>
        object invoke(InterfaceDescriptor descriptor, java.lang.reflect.Method javaMethod, object[] args, string serviceURL);
    }
}
