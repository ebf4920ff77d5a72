using System;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Entity that creates Bom Services 
	/// </summary>
	public interface IServiceFactory
	{
		/// <summary>
		/// Gets instance of service of type <para> serviceType</para>.
		/// </summary>
		/// <param name="serviceType">The typeof the service.</param>
		/// <returns></returns>
		IBomService GetService(Type serviceType);
		/// <summary>
		/// Registers service of the type <para>serviceType</para>
		/// </summary>
		/// <param name="serviceType">The type of the service.</param>
		/// <param name="Service">Instance of the service.</param>
		void RegisterService(Type serviceType, IBomService Service);
	}
}
