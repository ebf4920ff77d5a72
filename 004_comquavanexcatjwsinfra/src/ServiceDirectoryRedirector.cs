namespace com.quavanex.catjwsinfra {

using System;
using com.quavanex.catjwsinfra.directory;
using com.quavanex.catjsystem.catjsymonitor;

/// <summary>
/// The service directory redirector has the same interface than the service directory.
/// <para>It redirects service queries, additions and removals to the service directory of the service manager.
/// </para>
/// </summary>
public class ServiceDirectoryRedirector : IServiceDirectory {

    /// <summary>
    /// This field is static, and nothing shown here assigns it; each method dereferences it before
    /// doing anything else.
    /// </summary>
    private static CATIMonitor mon = CATMonitorFactory.getInstance().getMonitor("CATJWSInfraImpl");

	/// <summary>
	/// Adds services.
	/// </summary>
	/// <param name="services"> an array of services description </param>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException"> if the service could not be added </exception>
	/// <seealso cref= com.quavanex.catjwsinfra.directory.ServiceInfo </seealso>
	public void addServices(ServiceInfo[] services)
	{
		// Tracing level 1 is checked before building the text, so no trace output is produced when
		// that level is off.
		if (mon.isTracing(1))
			mon.traceText("ServiceDirectoryRedirector.addServices");
		((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().addServices(services);
	}

	/// <summary>
	/// Queries a service from its id.
	/// <para>Example: <code>directory.queryService("urn:com:quavanex:cnext:downcast") </code></para>
	/// </summary>
	/// <param name="serviceId"> the service id. </param>
	/// <returns> the service info. </returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException"> if the service could not be found
	/// </exception>
	/// <seealso cref= com.quavanex.catjwsinfra.directory.ServiceInfo </seealso>
	public ServiceInfo queryService(System.String serviceId)
	{
		if (mon.isTracing(1))
			mon.traceText("ServiceDirectoryRedirector.queryService");
		// Results and exceptions come straight from the manager's directory; the redirector adds
		// nothing but the trace line.
		return ((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().queryService(serviceId);
	}

	/// <summary>
	/// Queries services from a categorization.
	/// <para>Example:
	/// </para>
	/// <blockquote>
	/// <code>directory.queryServices(new CategorizationInfo[] {<br> new CategorizationInfo(<br> "urn:com:quavanex:category:url-cache",
	/// "Entity URL cache"),<br> new CategorizationInfo(<br> "urn:net:quavanex:category:language",<br> "Entity
	/// Net language")<br> }</code>
	/// </blockquote>
	/// </summary>
	/// <param name="categorizations"> an array of categorizations </param>
	/// <returns> an array of services info.
	/// </returns>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException"> if no services could not be found with this
	/// categorization
	/// </exception>
	/// <seealso cref= com.quavanex.catjwsinfra.directory.ServiceInfo </seealso>
	public ServiceInfo[] queryServices(CategorizationInfo[] categorizations)
	{
		if (mon.isTracing(1))
			mon.traceText("ServiceDirectoryRedirector.queryServices");
		return ((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().queryServices(categorizations);
	}

	/// <summary>
	/// Removes services.
	/// </summary>
	/// <param name="serviceIds"> an array of service ids </param>
	/// <exception cref="com.quavanex.catjwsinfra.CATServiceException"> if a service could not be removed </exception>
	/// <seealso cref= com.quavanex.catjwsinfra.directory.ServiceInfo </seealso>
	public void removeServices(System.String[] serviceIds)
	{
		if (mon.isTracing(1))
			mon.traceText("ServiceDirectoryRedirector.removeServices");
		((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().removeServices(serviceIds);
	}
}
}
