/*
 * Wraps a Microsoft.Uddi.Business.BusinessEntity so it can be read and changed through
 * IBusinessEntity. String properties such as the business key, operator and authorized name are
 * copied across unchanged. Each list-valued property passes through a pair of Converter methods: a
 * from-method turns the Microsoft array or bag into a java.util.Vector, and a to-method turns a
 * Vector back. Setters write into the wrapped entity at once, so the entity can then be passed on
 * in its changed state.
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
	[JavaInterfaces("1;com/quavanex/uddiitf/IBusinessEntity;")]
	public class BusinessEntityAdaptor: com.quavanex.uddiitf.IBusinessEntity
	{
		
		/// <summary>
		/// Shared target for all getters and setters. Because it is public, it can be swapped after
		/// construction, which points every later call at the new entity.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.BusinessEntity _businessEntity;
		
		[JavaFlags(0)]
		public BusinessEntityAdaptor(Microsoft.Uddi.Business.BusinessEntity businessEntity)
		{
			_businessEntity = businessEntity;
		}
		
		public virtual System.String getBusinessKey()
		{
			return (System.String) _businessEntity.BusinessKey;
		}
		
		public virtual void setBusinessKey(System.String businessKey)
		{
			_businessEntity.BusinessKey = (System.String) businessKey;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _businessEntity.Operator;
		}
		
		public virtual void setOperator(System.String @operator)
		{
			_businessEntity.Operator = (System.String) @operator;
		}
		
		public virtual java.util.Vector getBusinessServices()
		{
			return (java.util.Vector) Converter.fromBusinessServices(_businessEntity.BusinessServices);
		}
		
		public virtual void setBusinessServices(java.util.Vector businessServices)
		{
			// Replaces the entire BusinessServices array with the converted Vector, so any service
			// left out of the Vector is dropped from the entity.
			_businessEntity.BusinessServices = (Microsoft.Uddi.Service.BusinessService[]) Converter.toBusinessServices((java.util.Vector) businessServices);
		}
		
		public virtual System.String getAuthorizedName()
		{
			return (System.String) _businessEntity.AuthorizedName;
		}
		
		public virtual void setAuthorizedName(System.String authorizedName)
		{
			_businessEntity.AuthorizedName = (System.String) authorizedName;
		}
		
		public virtual java.util.Vector getNames()
		{
			return (java.util.Vector) Converter.fromNames(_businessEntity.Names);
		}
		
		public virtual void setNames(java.util.Vector names)
		{
			// Names are set as a whole array in the same way as services, and descriptions follow
			// the same Vector-to-array pattern.
			_businessEntity.Names = (Microsoft.Uddi.Api.Name[]) Converter.toNames((java.util.Vector) names);
		}
		
		public virtual java.util.Vector getDescriptions()
		{
			return (java.util.Vector) Converter.fromDescriptions(_businessEntity.Descriptions);
		}
		
		public virtual void setDescriptions(java.util.Vector descriptions)
		{
			_businessEntity.Descriptions = (Microsoft.Uddi.Api.Description[]) Converter.toDescriptions((java.util.Vector) descriptions);
		}
		
		public virtual java.util.Vector getDiscoveryURLs()
		{
			// The Microsoft property is named DiscoveryUrls while the interface uses
			// DiscoveryURLs. Both directions go through the matching Converter method.
			return (java.util.Vector) Converter.fromDiscoveryURLs(_businessEntity.DiscoveryUrls);
		}
		
		public virtual void setDiscoveryURLs(java.util.Vector discoveryURLs)
		{
			_businessEntity.DiscoveryUrls = (Microsoft.Uddi.Business.DiscoveryUrl[]) Converter.toDiscoveryURLs((java.util.Vector) discoveryURLs);
		}
		
		public virtual java.util.Vector getCategoryBag()
		{
			return (java.util.Vector) Converter.fromCategoryBag(_businessEntity.CategoryBag);
		}
		
		public virtual void setCategoryBag(java.util.Vector categoryBag)
		{
			// Category and identifier bags are single bag objects on the entity, not arrays, yet
			// the interface exposes them as Vectors. The cast shows that toCategoryBag yields one
			// CategoryBag for the whole Vector.
			_businessEntity.CategoryBag = (Microsoft.Uddi.Api.CategoryBag) Converter.toCategoryBag((java.util.Vector) categoryBag);
		}
		
		public virtual java.util.Vector getIdentifierBag()
		{
			return (java.util.Vector) Converter.fromIdentifierBag(_businessEntity.IdentifierBag);
		}
		
		public virtual void setIdentifierBag(java.util.Vector identifierBag)
		{
			_businessEntity.IdentifierBag = (Microsoft.Uddi.Api.IdentifierBag) Converter.toIdentifierBag((java.util.Vector) identifierBag);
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
