using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class of the factory of Microsoft UDDI.
	/// </summary>
	public class MsUddiFactory:com.quavanex.uddiitf.UddiFactory
	{
		
		
		/// <summary> Creates a proxy (UddiProxy).
		/// 
		/// </summary>
		/// <returns> An instance of UddiProxy.
		/// </returns>
		public override com.quavanex.uddiitf.IUddiProxy  createProxy()
		{
			// Every call returns a new UddiProxyAdaptor, so callers of this factory never share a
			// proxy.
			return new UddiProxyAdaptor();
		}
		
		/// <summary> Creates a FindQualifier.
		/// 
		/// </summary>
		/// <param name="value">String; Valid UDDI key. 
		/// </param>
		/// <returns> An instance of FindQualifier.
		/// </returns>
		/// <seealso cref="IFindQualifier">
		/// </seealso>
		public override com.quavanex.uddiitf.IFindQualifier  createFindQualifier(System.String value)
		{
			// The value goes straight to the UDDI FindQualifier constructor. Nothing is validated
			// here.
			return new FindQualifierAdaptor(new Microsoft.Uddi.Api.FindQualifier(value));
		}
		
		/// <summary> Create a discoveryURL.
		/// 
		/// </summary>
		/// <param name="text">String
		/// </param>
		/// <param name="useType">String inquiry url or rsa url
		/// 
		/// </param>
		/// <returns> An instance of DiscoveryURL.
		/// </returns>
		/// <seealso cref="IDiscoveryURL">
		/// </seealso>
		public override com.quavanex.uddiitf.IDiscoveryURL  createDiscoveryURL(System.String text, System.String useType)
		{
			// Arguments go to the UDDI constructor as text then use type, the same order as this
			// method's parameters.
			return new DiscoveryURLAdaptor(new Microsoft.Uddi.Business.DiscoveryUrl(text, useType));
		}
		
		/// <summary>   Create a KeyedReference.
		/// The keyType is initialized at null.
		/// The init is made with the setTModelKey, setKeyName and setKeyValue methods.
		/// 
		/// </summary>
		/// <returns> An instance of KeyedReference.
		/// </returns>
		/// <seealso cref="IKeyedReference">
		/// </seealso>
		public override com.quavanex.uddiitf.IKeyedReference  createKeyedReference()
		{
			// All fields start unset. Callers must set the TModel key and the key value, which the
			// keyed reference rules mark mandatory.
			return new KeyedReferenceAdaptor(new Microsoft.Uddi.Api.KeyedReference());
		}
		
		/// <summary> Creates a name with a text in a specific language.
		/// 
		/// </summary>
		/// <param name="value">String
		/// </param>
		/// <param name="lang">String
		/// </param>
		/// <returns> An instance of Name.
		/// </returns>
		/// <seealso cref="IName">
		/// </seealso>
		public override com.quavanex.uddiitf.IName  createName(System.String value, System.String lang)
		{
			// The order flips here: the UDDI Name constructor receives lang first and value
			// second. Keep this order when editing, or the text and the language code trade
			// places.
			return new NameAdaptor(new Microsoft.Uddi.Api.Name(lang, value));
		}
		
		/// <summary> Creates a description with a text in a specific language.
		/// 
		/// </summary>
		/// <param name="value">String
		/// </param>
		/// <param name="lang">String
		/// </param>
		/// <returns> An instance of Description.
		/// </returns>
		/// <seealso cref="IDescription">
		/// </seealso>
		public override com.quavanex.uddiitf.IDescription  createDescription(System.String value, System.String lang)
		{
			// Same reversed order as createName: lang first, value second.
			return new DescriptionAdaptor(new Microsoft.Uddi.Api.Description(lang, value));
		}
		
		/// <summary> Create a PublisherAssertion
		/// 
		/// </summary>
		/// <param name="fromKey">      String key from a valide business entity.
		/// 
		/// </param>
		/// <param name="toKey">        String key from a valide business entity.
		/// 
		/// </param>
		/// <param name="keyedReference">   object KeyedReference.
		/// 
		/// </param>
		/// <returns> An instance of PublisherAssertion.
		/// </returns>
		/// <seealso cref="com.quavanex.uddiitf.IPublisherAssertion">
		/// </seealso>
		/// <seealso cref="com.quavanex.uddiitf.IKeyedReference">
		/// </seealso>
		public override com.quavanex.uddiitf.IPublisherAssertion  createPublisherAssertion(System.String fromKey, System.String toKey, com.quavanex.uddiitf.IKeyedReference keyedReference)
		{
			// keyedReference must be a KeyedReferenceAdaptor. Any other implementation fails the
			// cast, and null fails on the field access. The assertion shares the wrapped
			// KeyedReference, so later setters on that adaptor change the assertion.
			return new PublisherAssertionAdaptor(new Microsoft.Uddi.Business.PublisherAssertion(fromKey, toKey, ((KeyedReferenceAdaptor) keyedReference)._keyedReference));
		}
		
		/// <summary> Creates a tModel.
		/// 
		/// </summary>
		/// <param name="name">     The name of the TModel.
		/// 
		/// </param>
		/// <returns> An instance of TModel.
		/// </returns>
		/// <seealso cref="ITModel">
		/// </seealso>
		public override com.quavanex.uddiitf.ITModel  createTModel(System.String name)
		{
			Microsoft.Uddi.ServiceType.TModel uddiTModel = new Microsoft.Uddi.ServiceType.TModel();
			// Only the name is set. Keys, descriptions and the other TModel fields stay at their
			// defaults.
			uddiTModel.Name = name;
			return new TModelAdaptor(uddiTModel);
		}
		
		/// <summary> Create a businessEntity.
		/// 
		/// </summary>
		/// <returns> An instance of BusinessEntity.
		/// </returns>
		/// <seealso cref="IBusinessEntity">
		/// </seealso>
		public override com.quavanex.uddiitf.IBusinessEntity  createBusinessEntity()
		{
			// Starts empty. Every field, including the business key, is filled in later through
			// the adaptor.
			return new BusinessEntityAdaptor(new Microsoft.Uddi.Business.BusinessEntity());
		}
		
		/// <summary> Create a businessService.
		/// 
		/// </summary>
		/// <param name="name">     The name of the service.
		/// </param>
		/// <param name="businessKey">      A String containing the business key.
		/// </param>
		/// <param name="templates">        A vector of templates.
		/// 
		/// </param>
		/// <returns> An instance of BusinessService.
		/// </returns>
		/// <seealso cref="IBusinessService">
		/// </seealso>
		public override com.quavanex.uddiitf.IBusinessService  createBusinessService(System.String name, System.String businessKey, java.util.Vector templates)
		{
			// Steps run in this order: templates, then the single name, then the business key.
			com.quavanex.uddiitf.IBusinessService businessService = new BusinessServiceAdaptor(new Microsoft.Uddi.Service.BusinessService());
			businessService.setBindingTemplates(templates);
			
			java.util.Vector names = new java.util.Vector(1);
			// Exactly one name, with a null language code. Example: name "Orders" gives a Vector
			// holding one IName with text "Orders" and lang null.
			names.addElement(createName(name, null));
			businessService.setNames(names);
			
			// The business key is passed through as given, with no check.
			businessService.setBusinessKey(businessKey);
			return businessService;
		}
		
		/// <summary> Create a bindingTemplate.
		/// 
		/// </summary>
		/// <returns> An instance of BindingTemplate.
		/// </returns>
		/// <seealso cref="IBindingTemplate">
		/// </seealso>
		public override com.quavanex.uddiitf.IBindingTemplate  createBindingTemplate()
		{
			return new BindingTemplateAdaptor(new Microsoft.Uddi.Binding.BindingTemplate());
		}
		
		/// <summary> Create a overvie document.
		/// 
		/// </summary>
		/// <returns> An instance of OverviewDoc.
		/// </returns>
		/// <seealso cref="IOverviewDoc">
		/// </seealso>
		public override com.quavanex.uddiitf.IOverviewDoc  createOverviewDoc()
		{
			return new OverviewDocAdaptor(new Microsoft.Uddi.ServiceType.OverviewDoc());
		}
		
		/// <summary> Create a new accessPoint.
		/// 
		/// </summary>
		/// <param name="value">    Value for the acees point(inquiry url, url...)
		/// </param>
		/// <param name="type">     URLType for the access point.
		/// 
		/// </param>
		/// <returns> An instance of AccessPoint.
		/// </returns>
		/// <seealso cref="IAccessPoint">
		/// </seealso>
		public override com.quavanex.uddiitf.IAccessPoint  createAccessPoint(System.String value, System.String type)
		{
			// Converter.toUrlType maps the type string first. The UDDI AccessPoint then receives
			// the URL type first and the value second, the reverse of this method's parameters.
			return new AccessPointAdaptor(new Microsoft.Uddi.Binding.AccessPoint(Converter.toUrlType(type), value));
		}
		
		/// <summary> Create a new HostingRedirector.
		/// 
		/// </summary>
		/// <returns> An instance of HostingRedirector.
		/// </returns>
		/// <seealso cref="IHostingRedirector">
		/// </seealso>
		public override com.quavanex.uddiitf.IHostingRedirector  createHostingRedirector()
		{
			return new HostingRedirectorAdaptor(new Microsoft.Uddi.Binding.HostingRedirector());
		}
		
		/// <summary> Create a new TModelInstanceDetail.
		/// 
		/// </summary>
		/// <returns> An instance of TModelInstanceDetail.
		/// </returns>
		/// <seealso cref="ITModelInstanceDetail">
		/// </seealso>
		public override com.quavanex.uddiitf.ITModelInstanceDetail  createTModelInstanceDetail()
		{
			return new TModelInstanceDetailAdaptor(new Microsoft.Uddi.ServiceType.TModelInstanceDetail());
		}
		/// <summary> Create a TModelIntanceInfo.
		/// 
		/// </summary>
		/// <returns> An instance of TModelInstanceInfo.
		/// </returns>
		/// <seealso cref="ITModelInstanceInfo">
		/// </seealso>
		public override com.quavanex.uddiitf.ITModelInstanceInfo  createTModelInstanceInfo()
		{
			return new TModelInstanceInfoAdaptor(new Microsoft.Uddi.ServiceType.TModelInstanceInfo());
		}
		
		/// <summary> Create a InstanceDetail.
		/// 
		/// </summary>
		/// <returns> An instance of InstanceDetail
		/// </returns>
		/// <seealso cref="IInstanceDetail">
		/// </seealso>
		public override com.quavanex.uddiitf.IInstanceDetail  createInstanceDetail()
		{
			// Starts empty. Descriptions, overview document and instance parameters are set later
			// through the adaptor.
			return new InstanceDetailAdaptor(new Microsoft.Uddi.ServiceType.InstanceDetail());
		}
		
		/// <summary>
		/// Shallow copy: the factory holds no fields, so the copy behaves exactly like the
		/// original.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		override public System.Object MemberwiseClone()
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
