/*
 * Presents a Microsoft.Uddi.Business.BusinessInfo as a read-only IBusinessInfo. The business key
 * is returned directly, and Converter turns the service infos and descriptions into Vectors.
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
	[JavaFlags(32)]
	[JavaInterfaces("1;com/quavanex/uddiitf/IBusinessInfo;")]
	public class BusinessInfoAdaptor: com.quavanex.uddiitf.IBusinessInfo
	{
		
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.BusinessInfo _businessInfo;
		
		[JavaFlags(0)]
		public BusinessInfoAdaptor(Microsoft.Uddi.Business.BusinessInfo businessInfo)
		{
			_businessInfo = businessInfo;
		}
		
		public virtual com.quavanex.uddiitf.IName getName()
		{
			// The stored Name value is passed to a new Microsoft.Uddi.Api.Name, which is then
			// wrapped in a new NameAdaptor. Each call therefore returns a distinct IName object
			// rather than one kept by this adaptor.
			return (com.quavanex.uddiitf.IName) new NameAdaptor(new Microsoft.Uddi.Api.Name(_businessInfo.Name));
		}
		
		public virtual System.String getBusinessKey()
		{
			return (System.String) _businessInfo.BusinessKey;
		}
		
		public virtual java.util.Vector getServiceInfos()
		{
			// Converter is called each time over the current ServiceInfos. This class has no
			// setters, so it only reads the wrapped info.
			return (java.util.Vector) Converter.fromServiceInfos(_businessInfo.ServiceInfos);
		}
		
		public virtual java.util.Vector getDescriptions()
		{
			return (java.util.Vector) Converter.fromDescriptions(_businessInfo.Descriptions);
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
