/*
 * Gives read and write access to a Microsoft.Uddi.Binding.BindingTemplate through
 * IBindingTemplate. The two keys pass through unchanged. Descriptions, access point, tModel
 * instance detail and hosting redirector each use a pair of Converter methods: a from-method on
 * the way out and a to-method on the way in. Every setter writes straight into the wrapped
 * template, so any other code holding the same template object sees the change.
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
	[JavaInterfaces("1;com/quavanex/uddiitf/IBindingTemplate;")]
	public class BindingTemplateAdaptor: com.quavanex.uddiitf.IBindingTemplate
	{
		
		/// <summary>
		/// All members read or write this one template, and a null here makes each of them throw
		/// NullReferenceException.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Binding.BindingTemplate _bindingTemplate;
		
		[JavaFlags(0)]
		public BindingTemplateAdaptor(Microsoft.Uddi.Binding.BindingTemplate bindingTemplate)
		{
			_bindingTemplate = bindingTemplate;
		}
		
		public virtual System.String getBindingKey()
		{
			return (System.String) _bindingTemplate.BindingKey;
		}
		
		public virtual void setBindingKey(System.String bindingKey)
		{
			_bindingTemplate.BindingKey = (System.String) bindingKey;
		}
		
		public virtual System.String getServiceKey()
		{
			return (System.String) _bindingTemplate.ServiceKey;
		}
		
		public virtual void setServiceKey(System.String serviceKey)
		{
			_bindingTemplate.ServiceKey = (System.String) serviceKey;
		}
		
		public virtual java.util.Vector getDescriptions()
		{
			return (java.util.Vector) Converter.fromDescriptions(_bindingTemplate.Descriptions);
		}
		
		public virtual void setDescriptions(java.util.Vector descriptions)
		{
			// The converted Vector replaces the whole Descriptions array. There is no call that
			// adds a single description, so callers must get the full list, change it and set it
			// again.
			_bindingTemplate.Descriptions = (Microsoft.Uddi.Api.Description[]) Converter.toDescriptions((java.util.Vector) descriptions);
		}
		
		public virtual com.quavanex.uddiitf.IAccessPoint getAccessPoint()
		{
			return (com.quavanex.uddiitf.IAccessPoint) Converter.fromAccessPoint(_bindingTemplate.AccessPoint);
		}
		
		public virtual void setAccessPoint(com.quavanex.uddiitf.IAccessPoint accessPoint)
		{
			// Converter.toAccessPoint turns the incoming IAccessPoint back into a Microsoft
			// AccessPoint before it is stored. The object held afterwards is whatever Converter
			// returns, not the argument itself.
			_bindingTemplate.AccessPoint = (Microsoft.Uddi.Binding.AccessPoint) Converter.toAccessPoint((com.quavanex.uddiitf.IAccessPoint) accessPoint);
		}
		
		public virtual com.quavanex.uddiitf.ITModelInstanceDetail getTModelInstanceDetail()
		{
			return (com.quavanex.uddiitf.ITModelInstanceDetail) Converter.fromTModelInstanceDetail(_bindingTemplate.TModelInstanceDetail);
		}
		
		public virtual void setTModelInstanceDetail(com.quavanex.uddiitf.ITModelInstanceDetail detail)
		{
			_bindingTemplate.TModelInstanceDetail = (Microsoft.Uddi.ServiceType.TModelInstanceDetail) Converter.toTModelInstanceDetail((com.quavanex.uddiitf.ITModelInstanceDetail) detail);
		}
		
		public virtual com.quavanex.uddiitf.IHostingRedirector getHostingRedirector()
		{
			return (com.quavanex.uddiitf.IHostingRedirector) Converter.fromHostingRedirector(_bindingTemplate.HostingRedirector);
		}
		
		public virtual void setHostingRedirector(com.quavanex.uddiitf.IHostingRedirector hostingRedirector)
		{
			// Uses the same get-convert and set-convert pairing as the access point, here for the
			// hosting redirector.
			_bindingTemplate.HostingRedirector = (Microsoft.Uddi.Binding.HostingRedirector) Converter.toHostingRedirector((com.quavanex.uddiitf.IHostingRedirector) hostingRedirector);
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			// The value from ObjectImpl.clone is not used. The shallow copy from
			// base.MemberwiseClone shares _bindingTemplate, so setters on either copy change the
			// same template.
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
