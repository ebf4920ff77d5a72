/*
 * Adapts a Microsoft.Uddi.BindingDetail to the read-only IBindingDetail. The operator is returned
 * as is. Converter turns the truncated flag into a bool and the binding template array into a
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
    /*
    UDDIMsImpl exposes the MS implementation
    */
	[JavaInterfaces("1;com/quavanex/uddiitf/IBindingDetail;")]
	public class BindingDetailAdaptor: com.quavanex.uddiitf.IBindingDetail
	{
		
		[JavaFlags(0)]
		public Microsoft.Uddi.BindingDetail _bindingDetail;
		
		[JavaFlags(0)]
		public BindingDetailAdaptor(Microsoft.Uddi.BindingDetail bindingDetail)
		{
			_bindingDetail = bindingDetail;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _bindingDetail.Operator;
		}
		
		public virtual bool getTruncated()
		{
			// The Converter result is cast to System.Boolean and returned as bool, so the method
			// yields whatever Converter.fromTruncated reports for the stored Truncated value.
			return (System.Boolean) Converter.fromTruncated(_bindingDetail.Truncated);
		}
		
		public virtual java.util.Vector getBindingTemplates()
		{
			// Converter.fromBindingTemplates runs again on each call over the current array, and
			// no setter exists to store a changed Vector back.
			return (java.util.Vector) Converter.fromBindingTemplates(_bindingDetail.BindingTemplates);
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
