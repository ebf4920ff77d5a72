using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class HosstingRedirector.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IHostingRedirector;")]
	public class HostingRedirectorAdaptor:com.quavanex.uddiitf.IHostingRedirector
	{
		/// <summary> HostingRedirector object.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Binding.HostingRedirector _hostingRedirector;
		
		/// <summary> Creates a new HostingRedirectorAdaptor.</summary>
		[JavaFlags(0)]
		public HostingRedirectorAdaptor(Microsoft.Uddi.Binding.HostingRedirector hostingRedirector)
		{
			// Kept by reference and must not be null, since both accessors dereference it.
			// setBindingKey writes directly into the wrapped HostingRedirector.
			_hostingRedirector = hostingRedirector;
		}
		
		/// <summary> Get the service with which this service is associated.
		/// 
		/// </summary>
		/// <returns> string containing the service key
		/// 
		/// </returns>
		virtual public System.String getBindingKey()
		{
			return _hostingRedirector.BindingKey;
		}
		
		/// <summary> associate this service with some service from another registry.
		/// 
		/// </summary>
		/// <param name="bindingKey">string containing the service key 
		/// </param>
		virtual public void  setBindingKey(System.String bindingKey)
		{
			_hostingRedirector.BindingKey = bindingKey;
		}
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped HostingRedirector.
		/// </summary>
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
