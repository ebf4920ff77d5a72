using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class ServiceInfo.</summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IServiceInfo;"), JavaFlags(32)]
	public class ServiceInfoAdaptor:com.quavanex.uddiitf.IServiceInfo
	{
		/// <summary> ServiceInfo.</summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Service.ServiceInfo _serviceInfo;
		
		/// <summary> Creates a new ServiceInfoAdaptor.</summary>
		[JavaFlags(0)]
		public ServiceInfoAdaptor(Microsoft.Uddi.Service.ServiceInfo serviceInfo)
		{
			// Read-only view. Must not be null, since every getter dereferences it.
			_serviceInfo = serviceInfo;
		}
		
		/// <summary> Gets the name in the serviceInfo. 
		/// 
		/// </summary>
		/// <returns> the name in the serviceInfo
		/// 
		/// </returns>
		virtual public com.quavanex.uddiitf.IName getName()
		{
			// Every call builds a new Name that is never written back, so setText or setLang on
			// the result leave the ServiceInfo unchanged. No language code is passed.
			return new NameAdaptor(new Microsoft.Uddi.Api.Name(_serviceInfo.Name));
		}
		
		/// <summary> Gets the serviceKey in the serviceInfo.
		/// 
		/// </summary>
		/// <returns>  the serviceKey in the serviceInfo.
		/// 
		/// </returns>
		virtual public System.String getServiceKey()
		{
			return _serviceInfo.ServiceKey;
		}
		
		/// <summary> Gets the businessKey in the serviceInfo.
		/// 
		/// </summary>
		/// <returns>  the businessKey in the serviceInfo.
		/// 
		/// </returns>
		virtual public System.String getBusinessKey()
		{
			return _serviceInfo.BusinessKey;
		}
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped ServiceInfo.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		virtual public System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
