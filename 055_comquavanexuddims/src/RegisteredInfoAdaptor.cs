using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class Registered Information.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IRegisteredInfo;")]
	public class RegisteredInfoAdaptor:com.quavanex.uddiitf.IRegisteredInfo
	{
		/// <summary> Registered information.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.RegisteredInfo _registeredInfo;
		
		/// <summary> Creates a new RegisterInfoAdaptor.</summary>
		[JavaFlags(0)]
		public RegisteredInfoAdaptor(Microsoft.Uddi.RegisteredInfo registeredInfo)
		{
			// Read-only view of a registry response. Must not be null, since every getter
			// dereferences it.
			_registeredInfo = registeredInfo;
		}
		
		/// <summary> Gets the operator name attribute.
		/// 
		/// </summary>
		/// <returns> string containing the operator name
		/// </returns>
		virtual public System.String getOperator()
		{
			return _registeredInfo.Operator;
		}
		
		/// <summary> Gets the truncated attribute.
		/// 
		/// </summary>
		/// <returns> boolean containing whether truncation happend
		/// 
		/// </returns>
		virtual public bool getTruncated()
		{
			// Converter.fromTruncated turns the UDDI truncated value into a bool. When it is true,
			// the lists returned below may be incomplete.
			return Converter.fromTruncated(_registeredInfo.Truncated);
		}
		
		/// <summary> Gets the Vector containing all TModelInfos.
		/// 
		/// </summary>
		/// <returns> Vector containing the TModelInfo.
		/// </returns>
		/// <seealso cref="ITModelInfo">
		/// </seealso>
		virtual public java.util.Vector getTModelInfos()
		{
			// Converter runs on every call and nothing is cached here.
			return Converter.fromTModelInfos(_registeredInfo.TModelInfos);
		}
		
		/// <summary> Gets the Vector containing all BusinessInfos.
		/// 
		/// </summary>
		/// <returns> Vector containing the BusinessInfos.
		/// </returns>
		/// <seealso cref="IBusinessInfo">
		/// </seealso>
		virtual public java.util.Vector getBusinessInfos()
		{
			return Converter.fromBusinessInfos(_registeredInfo.BusinessInfos);
		}
		
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped RegisteredInfo.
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
