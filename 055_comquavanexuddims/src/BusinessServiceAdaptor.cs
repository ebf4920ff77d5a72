/*
 * Wraps a Microsoft.Uddi.Service.BusinessService for reading and writing through IBusinessService.
 * The business and service keys are copied straight across. Binding templates, names, descriptions
 * and the category bag each use a Converter from-method when read and a to-method when written.
 * Every setter stores into the wrapped service, so a change made here is visible to any other
 * holder of that service.
 */
namespace com.quavanex.uddims
{
	using System;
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
	[JavaInterfaces("1;com/quavanex/uddiitf/IBusinessService;")]
	public class BusinessServiceAdaptor: com.quavanex.uddiitf.IBusinessService
	{
		
		/// <summary>
		/// Public target of all members. The constructor stores it unchecked, so a null leads to
		/// NullReferenceException on first use.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Service.BusinessService _businessService;
		
		[JavaFlags(0)]
		public BusinessServiceAdaptor(Microsoft.Uddi.Service.BusinessService businessService)
		{
			_businessService = businessService;
		}
		
		public virtual System.String getBusinessKey()
		{
			return (System.String) _businessService.BusinessKey;
		}
		
		public virtual void setBusinessKey(System.String businessKey)
		{
			_businessService.BusinessKey = (System.String) businessKey;
		}
		
		public virtual System.String getServiceKey()
		{
			return (System.String) _businessService.ServiceKey;
		}
		
		public virtual void setServiceKey(System.String serviceKey)
		{
			_businessService.ServiceKey = (System.String) serviceKey;
		}
		
		public virtual java.util.Vector getBindingTemplates()
		{
			return (java.util.Vector) Converter.fromBindingTemplates(_businessService.BindingTemplates);
		}
		
		public virtual void setBindingTemplates(java.util.Vector bindingTemplates)
		{
			// The Vector is converted back into a BindingTemplate array that fully replaces the
			// old one. To add a single template, read the Vector, add to it and set it again.
			_businessService.BindingTemplates = (Microsoft.Uddi.Binding.BindingTemplate[]) Converter.toBindingTemplates((java.util.Vector) bindingTemplates);
		}
		
		public virtual java.util.Vector getNames()
		{
			return (java.util.Vector) Converter.fromNames(_businessService.Names);
		}
		
		public virtual void setNames(java.util.Vector names)
		{
			_businessService.Names = (Microsoft.Uddi.Api.Name[]) Converter.toNames((java.util.Vector) names);
		}
		
		public virtual java.util.Vector getDescriptions()
		{
			return (java.util.Vector) Converter.fromDescriptions(_businessService.Descriptions);
		}
		
		public virtual void setDescriptions(java.util.Vector descriptions)
		{
			_businessService.Descriptions = (Microsoft.Uddi.Api.Description[]) Converter.toDescriptions((java.util.Vector) descriptions);
		}
		
		public virtual java.util.Vector getCategoryBag()
		{
			return (java.util.Vector) Converter.fromCategoryBag(_businessService.CategoryBag);
		}
		
		public virtual void setCategoryBag(java.util.Vector categoryBag)
		{
			// Unlike the other list setters, this one stores a single CategoryBag object built
			// from the whole Vector, as the cast shows.
			_businessService.CategoryBag = (Microsoft.Uddi.Api.CategoryBag) Converter.toCategoryBag((java.util.Vector) categoryBag);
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
