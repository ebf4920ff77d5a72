using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class PublisherAssertionDetail.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IPublisherAssertionDetail;")]
	public class PublisherAssertionDetailAdaptor:com.quavanex.uddiitf.IPublisherAssertionDetail
	{
		/// <summary> PublisherAssertionDetail.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.PublisherAssertionDetail _assertionDetail;
		
		/// <summary> Creates a new PublisherAssertionDetail.</summary>
		[JavaFlags(0)]
		public PublisherAssertionDetailAdaptor(Microsoft.Uddi.PublisherAssertionDetail assertionDetail)
		{
			// Read-only view with no setters. Must not be null, since every getter dereferences
			// it.
			_assertionDetail = assertionDetail;
		}
		
		
		/// <summary> Gets the authorized name attribute.
		/// 
		/// </summary>
		/// <returns> string containing the authorized name
		/// 
		/// </returns>
		virtual public System.String getAuthorizedName()
		{
			return _assertionDetail.AuthorizedName;
		}
		
		/// <summary> Gets the operator name attribute.
		/// 
		/// </summary>
		/// <returns> string containing the operator name
		/// 
		/// </returns>
		virtual public System.String getOperator()
		{
			return _assertionDetail.Operator;
		}
		
		/// <summary> Gets all the PublisherAssertion in the PublisherAssertionDetail.
		/// 
		/// </summary>
		/// <returns> Vector containing the list of PublisherAssertion  
		/// in the PublisherAssertionDetail.
		/// 
		/// </returns>
		/// <seealso cref="com.quavanex.uddiitf.IPublisherAssertion">
		/// </seealso>
		virtual public java.util.Vector getPublisherAssertions()
		{
			// Converter.fromPublisherAssertions runs on every call and nothing is cached. The
			// elements are IPublisherAssertion wrappers.
			return Converter.fromPublisherAssertions(_assertionDetail.PublisherAssertions);
		}
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped PublisherAssertionDetail.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		virtual public System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Text comes from the J# runtime helper applied to this adaptor, not from the operator or
		/// the assertions.
		/// </summary>
		[JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
