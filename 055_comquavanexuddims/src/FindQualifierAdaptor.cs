using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class Find Qualifier.</summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IFindQualifier;"), JavaFlags(32)]
	public class FindQualifierAdaptor:com.quavanex.uddiitf.IFindQualifier
	{
		/// <summary> Find Qualifier.</summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.FindQualifier _findQualifier;
		
		/// <summary> Creates a new FindQualifierAdaptor.</summary>
		[JavaFlags(0)]
		public FindQualifierAdaptor(Microsoft.Uddi.Api.FindQualifier findQualifier)
		{
			// Kept by reference and must not be null. setValue changes this FindQualifier in
			// place.
			_findQualifier = findQualifier;
		}
		
		/// <summary> Gets a valid UDDI key in the current UDDI registry.</summary>
		/// <returns> string containing the UDDI key.
		/// </returns>
		virtual public System.String getValue()
		{
			return _findQualifier.Value;
		}
		
		/// <summary> sets a valid UDDI key in the current UDDI registry.
		/// 	
		/// 
		/// </summary>
		/// <param name="value">String, the UDDI key
		/// </param>
		virtual public void  setValue(System.String value)
		{
			_findQualifier.Value = value;
		}
		
		
		/// <summary>
		/// Shallow copy: both copies wrap one FindQualifier, so setValue on either affects both.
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
