/*
 * Wraps a Microsoft.Uddi.Binding.AccessPoint behind the IAccessPoint interface and reads and
 * writes the wrapped object's properties directly. Only the URL type passes through Converter, in
 * both directions; the text is handed over unchanged.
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
	[JavaInterfaces("1;com/quavanex/uddiitf/IAccessPoint;")]
	public class AccessPointAdaptor: com.quavanex.uddiitf.IAccessPoint
	{
		
		/// <summary>
		/// Public, and set here only by the constructor. All getters and setters act on this one
		/// object, so a write shows up for every other holder of it.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Binding.AccessPoint _accessPoint;
		
		[JavaFlags(0)]
		public AccessPointAdaptor(Microsoft.Uddi.Binding.AccessPoint accessPoint)
		{
			_accessPoint = accessPoint;
		}
		
		public virtual System.String getUrlType()
		{
			// Converter.fromUrlType turns the stored URLType into its string form; setUrlType goes
			// the other way through Converter.toUrlType.
			return (System.String) Converter.fromUrlType(_accessPoint.URLType);
		}
		
		public virtual void setUrlType(System.String urlType)
		{
			_accessPoint.URLType = Converter.toUrlType(urlType);
		}
		
		public virtual System.String getText()
		{
			return (System.String) _accessPoint.Text;
		}
		
		public virtual void setText(System.String text)
		{
			_accessPoint.Text = (System.String) text;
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
