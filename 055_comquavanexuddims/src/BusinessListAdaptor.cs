/*
 * Adapts a Microsoft.Uddi.BusinessList to the read-only IBusinessList. The operator comes back
 * unchanged, and Converter supplies the truncated flag as a bool and the business infos as a
 * java.util.Vector.
 */
namespace com.quavanex.uddims
{
	using Session = com.ms.vjsharp.cor.Session;
	using com.ms.vjsharp.cor;
	using com.ms.win32;
	using ole32 = com.ms.win32.ole32;
	using Cardinal = com.ms.vjsharp.cor.Cardinal;
	using Reference = com.ms.vjsharp.cor.Reference;
	using JavaObject = com.ms.vjsharp.lang.JavaObject;
	using TypeImpl = com.ms.vjsharp.lang.TypeImpl;
	[JavaInterfaces("1;com/quavanex/uddiitf/IBusinessList;")]
	[JavaFlags(32)]
	public class BusinessListAdaptor: com.quavanex.uddiitf.IBusinessList
	{
		
		/// <summary>
		/// Every getter reads this field. A null passed to the constructor surfaces only later, as
		/// a NullReferenceException from the first getter.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.BusinessList _businessList;
		
		[JavaFlags(0)]
		public BusinessListAdaptor(Microsoft.Uddi.BusinessList businessList)
		{
			_businessList = businessList;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _businessList.Operator;
		}
		
		public virtual bool getTruncated()
		{
			return (System.Boolean) Converter.fromTruncated(_businessList.Truncated);
		}
		
		public virtual java.util.Vector getBusinessInfos()
		{
			// Converter.fromBusinessInfos runs on each call over the list's current BusinessInfos.
			return (java.util.Vector) Converter.fromBusinessInfos(_businessList.BusinessInfos);
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
