using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class ServiceDetail.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IServiceDetail;")]
	public class ServiceDetailAdaptor:com.quavanex.uddiitf.IServiceDetail
	{
		/// <summary> ServiceDetail.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.ServiceDetail _serviceDetail;
		
		/// <summary> Creates a new ServiceDetailAdaptor.</summary>
		[JavaFlags(0)]
		public ServiceDetailAdaptor(Microsoft.Uddi.ServiceDetail serviceDetail)
		{
			// Read-only view. Must not be null, since every getter dereferences it.
			_serviceDetail = serviceDetail;
		}
		
		/// <summary> Gets the operator.
		/// 
		/// </summary>
		/// <returns> string containing the operator name
		/// 
		/// </returns>
		virtual public System.String getOperator()
		{
			return _serviceDetail.Operator;
		}
		
		/// <summary> Gets the truncated attribute.
		/// 
		/// </summary>
		/// <returns> boolean containing whether truncation happened
		/// 
		/// </returns>
		virtual public bool getTruncated()
		{
			// Converter.fromTruncated turns the UDDI truncated value into a bool. When it is true,
			// getBusinessServices may be incomplete.
			return Converter.fromTruncated(_serviceDetail.Truncated);
		}
		
		/// <summary> Gets a vector of all businessServices.
		/// 
		/// </summary>
		/// <returns> the businessServices.
		/// </returns>
		/// <seealso cref="IBusinessService">
		/// </seealso>
		virtual public java.util.Vector getBusinessServices()
		{
			// Converter runs on every call. The elements are IBusinessService wrappers.
			return Converter.fromBusinessServices(_serviceDetail.BusinessServices);
		}
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped ServiceDetail.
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
