/*
 * Adapts a Microsoft.Uddi.BusinessDetail to the read-only IBusinessDetail. The operator string is
 * returned directly. Converter turns the truncated flag into a bool and the business entity array
 * into a java.util.Vector.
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
    /*
    UDDIMsImpl exposes the MS implementation
    */
	[JavaInterfaces("1;com/quavanex/uddiitf/IBusinessDetail;")]
	public class BusinessDetailAdaptor: com.quavanex.uddiitf.IBusinessDetail
	{
		
		/// <summary>
		/// Every getter reads this public field, and the constructor stores its argument without a
		/// null check.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.BusinessDetail _businessDetail;
		
		[JavaFlags(0)]
		public BusinessDetailAdaptor(Microsoft.Uddi.BusinessDetail businessDetail)
		{
			_businessDetail = businessDetail;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _businessDetail.Operator;
		}
		
		public virtual bool getTruncated()
		{
			return (System.Boolean) Converter.fromTruncated(_businessDetail.Truncated);
		}
		
		public virtual java.util.Vector getBusinessEntities()
		{
			// Converter.fromBusinessEntities is called each time over the current array, and no
			// setter exists to store a changed Vector back.
			return (java.util.Vector) Converter.fromBusinessEntities(_businessDetail.BusinessEntities);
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
