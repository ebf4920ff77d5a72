namespace com.quavanex.catjwsinfra.directory
{
    /// <summary>
    /// Directory Service API
    /// </summary>
    public interface IServiceDirectory
    {
        /// <summary>
        /// Returns the ServiceInfo that is uniquely identified by the
        /// serviceId
        /// </summary>
        /// <param name="serviceId"></param>
        /// <returns></returns>
		ServiceInfo queryService(string serviceId);

        /// <summary>
        /// Queries all services that match a categorizations set
        /// </summary>
        /// <param name="categorizations"></param>
        /// <returns>the set of services that match the categorizations, null if none.</returns>
		ServiceInfo[] queryServices(CategorizationInfo[] categorizations);

        /// <summary>
        /// Adds a new ServiceInfo to the directory
        /// </summary>
        /// <param name="services"></param>
		void addServices(ServiceInfo[] services);

        /// <summary>
        /// Removes the serviceInfo indicated by the serviceIds passed in
        /// </summary>
        /// <param name="serviceIds"></param>
		void removeServices(string[] serviceIds);
    }
}
