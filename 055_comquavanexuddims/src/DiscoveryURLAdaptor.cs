using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class for Discovery URL.
	/// The service Setter/Getter are in the IService interface.
	/// 
	/// The discovery url text can be set with the setText method.
	/// The useType can be set with the setUseType method.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IDiscoveryURL;"), JavaFlags(32)]
	public class DiscoveryURLAdaptor:com.quavanex.uddiitf.IDiscoveryURL
	{
		
		/// <summary>
		/// Must not be null: every getter and setter here dereferences it.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.DiscoveryUrl _discoveryURL;
		
		/// <summary> Creates a new DiscoveryURLAdaptor.</summary>
		[JavaFlags(0)]
		public DiscoveryURLAdaptor(Microsoft.Uddi.Business.DiscoveryUrl discoveryURL)
		{
			// Kept by reference, so setText and setUseType change the same DiscoveryUrl that any
			// other holder of it sees.
			_discoveryURL = discoveryURL;
		}
		
		/// <summary> Gets the discovery URL.</summary>
		/// <returns> string containing the discovery URL.
		/// </returns>
		virtual public System.String getText()
		{
			return _discoveryURL.Text;
		}
		
		/// <summary> Sets the discovery URL.</summary>
		/// <param name="text">The discovery URL.
		/// </param>
		virtual public void  setText(System.String text)
		{
			_discoveryURL.Text = text;
		}
		
		/// <summary> Gets the use type.</summary>
		/// <returns> string containing the discovery URL use type.
		/// </returns>
		virtual public System.String getUseType()
		{
			return _discoveryURL.UseType;
		}
		
		/// <summary> Sets the use type.</summary>
		/// <param name="useType">The discovery URL use type.
		/// </param>
		virtual public void  setUseType(System.String useType)
		{
			_discoveryURL.UseType = useType;
		}
		
		
		/// <summary>
		/// Shallow copy: the original and the clone wrap one DiscoveryUrl.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		virtual public System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Text comes from the J# runtime helper applied to this adaptor, not from the URL or its
		/// use type.
		/// </summary>
		[JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
