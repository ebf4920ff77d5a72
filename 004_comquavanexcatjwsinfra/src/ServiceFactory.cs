namespace com.quavanex.catjwsinfra {

using com.quavanex.catjwsinfra.catjwsipool;

/// <summary>
/// Class representing the service factory.
/// <para>It is used by the pool manager to create objects.
/// </para>
/// </summary>
/// <seealso cref= com.quavanex.catjwsinfra.CATServiceManager </seealso>
/// <seealso cref= com.quavanex.catjwsinfra.catjwsipool.CATWSIAddressPool </seealso>
public class ServiceFactory : PooledObjectFactory {
	private ServiceDescriptor _descriptor;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="descriptor"> the service descriptor </param>
	public ServiceFactory(ServiceDescriptor descriptor)
	{
		_descriptor = descriptor;
	}

	/// <summary>
	/// Creates the object.
	/// </summary>
	/// <returns> the local proxy </returns>
	/// <exception cref="com.quavanex.catjwsinfra.ConfigurationException"> if the service
	/// could not be created </exception>
	/// <seealso cref= com.quavanex.catjwsinfra.catjwsipool.PooledObjectFactory#createObject() </seealso>
	public object createObject()
	{
		// A new proxy is created on every call; pooling and reuse are left to the pool that calls
		// this.
		return GenericLocalProxy.createProxy(_descriptor);
	}
}
}
