/*
 * Converts between the Microsoft.Uddi object model and the com.quavanex.uddiitf interfaces, in
 * both directions. "from" methods wrap a Microsoft.Uddi object in a matching adaptor, and lists of
 * them become java.util.Vector instances. "to" methods cast an interface back to its adaptor class
 * and return the Microsoft.Uddi object stored inside it, so they only work on objects that a
 * "from" method produced. Lists go back into the typed Microsoft.Uddi collection classes.
 * Enumerated UDDI values are mapped to and from plain strings.
 */
using System;
using Microsoft.Uddi;
using Microsoft.Uddi.Api;
using Microsoft.Uddi.Service;
using Microsoft.Uddi.Business;
using Microsoft.Uddi.ServiceType;
using Microsoft.Uddi.Binding;
using Microsoft.Uddi.Authentication;

namespace com.quavanex.uddims {
	/// <summary>
	/// Stateless static helper: every method builds its result from its arguments alone, so calls
	/// can be made in any order and no instance is needed. Most single-object methods map null to
	/// null, and every list method maps a null list to an empty one, so callers get an empty result
	/// instead of a null one.
	/// </summary>
	public class Converter {

		//
		//Return Generic Interface From the MS one
		//

		public static com.quavanex.uddiitf.ITModelInfo fromTModelInfo(TModelInfo info)
        {
			// A null info gives null, not an adaptor around null, so callers can test the result
			// against null just as they tested the input.
			return ((info!=null)?new TModelInfoAdaptor(info):null);
		}
			
		/// <summary>
		/// Each element goes through fromTModelInfo, so a null entry at index 3 becomes a null
		/// entry at index 3 of the Vector, and positions and size stay the same as in the source
		/// collection.
		/// </summary>
		public static java.util.Vector fromTModelInfos(TModelInfoCollection infos)
        {
			java.util.Vector vector = new java.util.Vector();
            // A null collection and an empty one both give an empty Vector, never null.
            if (infos != null)
            {
				// Walks by index from 0 to Count - 1, so the Vector keeps the collection's order.
				for (int i=0;i<infos.Count;i++)
					vector.addElement(fromTModelInfo(infos[i]));
			}
			return vector;
        }

		public static com.quavanex.uddiitf.IBusinessInfo fromBusinessInfo(BusinessInfo info) 
		{
			return ((info!=null)?new BusinessInfoAdaptor(info):null);
		}
			
		/// <summary>
		/// Same pattern as fromTModelInfos: null input gives an empty Vector, and each element is
		/// wrapped through fromBusinessInfo, nulls included.
		/// </summary>
		public static java.util.Vector fromBusinessInfos(BusinessInfoCollection infos) 
        {
			java.util.Vector vector = new java.util.Vector();
			if (infos!=null)
            {
				for (int i=0;i<infos.Count;i++)
					vector.addElement(fromBusinessInfo(infos[i]));
			}
			return vector;
		}

		/// <summary>
		/// This overload takes a single ServiceInfo despite the plural name. C# chooses between it
		/// and the collection overload below by the argument's static type.
		/// </summary>
		public static com.quavanex.uddiitf.IServiceInfo fromServiceInfos(ServiceInfo info) 
        {
			return ((info!=null)?new ServiceInfoAdaptor(info):null);
		}
			
		/// <summary>
		/// Calls the single-item overload of the same name on each element, so the result holds
		/// adaptors or nulls in source order.
		/// </summary>
		public static java.util.Vector fromServiceInfos(ServiceInfoCollection infos) 
        {
			java.util.Vector vector = new java.util.Vector();
			if (infos!=null)
            {
				for (int i=0;i<infos.Count;i++)
					vector.addElement(fromServiceInfos(infos[i]));
			}
			return vector;
		}

		/// <summary>
		/// The list adaptors wrap the whole list object; no element conversion happens here.
		/// </summary>
		public static com.quavanex.uddiitf.IBusinessList fromBusinessList(BusinessList list) 
		{
			return ((list!=null)?new BusinessListAdaptor(list):null);
		}

		public static com.quavanex.uddiitf.IServiceList fromServiceList(ServiceList list)
        {
			return ((list!=null)?new ServiceListAdaptor(list):null);
		}
			
		public static com.quavanex.uddiitf.ITModelList fromTModelList(TModelList list)
        {
			return ((list!=null)?new TModelListAdaptor(list):null);
		}
			
		public static com.quavanex.uddiitf.IDescription fromDescription(Description description)
        {
			return ((description!=null)?new DescriptionAdaptor(description):null);
		}

		/// <summary>
		/// Unwraps by casting to DescriptionAdaptor and reading its _description field. Any other
		/// IDescription implementation makes the cast throw InvalidCastException. So callers must
		/// pass objects made by fromDescription, or other DescriptionAdaptor instances.
		/// </summary>
		public static Description toDescription(com.quavanex.uddiitf.IDescription description)
        { 
			return ((description!=null)?((DescriptionAdaptor)description)._description:null);
		}

		public static java.util.Vector fromDescriptions(DescriptionCollection descriptions)
        {
			java.util.Vector vector = new java.util.Vector();
			if (descriptions!=null)
            {
				for (int i=0;i<descriptions.Count;i++)
					vector.addElement(fromDescription(descriptions[i]));
			}
			return vector;
		}

		/// <summary>
		/// Reverse of fromDescriptions: a null Vector gives an empty DescriptionCollection, and
		/// each element is unwrapped in order.
		/// </summary>
		public static DescriptionCollection toDescriptions(java.util.Vector descriptions)
        {
			DescriptionCollection descriptionCollection = new DescriptionCollection();
			if (descriptions!=null)
            {
				// Each Vector element must be an IDescription that is a DescriptionAdaptor; a null
				// element is unwrapped to null and that null is passed on to Add.
				for (int i=0;i<descriptions.size();i++)
					descriptionCollection.Add(toDescription((com.quavanex.uddiitf.IDescription)descriptions.elementAt(i)));
			}
			return descriptionCollection;
		}

		public static com.quavanex.uddiitf.IName fromName(Name name)
        {
			return ((name!=null)?new NameAdaptor(name):null);
		}

		/// <summary>
		/// Same unwrapping rule as toDescription: only NameAdaptor instances or null are accepted.
		/// </summary>
		public static Name toName(com.quavanex.uddiitf.IName name)
        { 
			return ((name!=null)?((NameAdaptor)name)._name:null);
		}

		public static java.util.Vector fromNames(NameCollection names)
        {
			java.util.Vector vector = new java.util.Vector();
			if (names!=null)
            {
				for (int i=0;i<names.Count;i++)
					vector.addElement(fromName(names[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector yields an empty NameCollection; elements are unwrapped by toName in order.
		/// </summary>
		public static NameCollection toNames(java.util.Vector names)
        {
			NameCollection nameCollection = new NameCollection();
			if (names!=null)
            {
				for (int i=0;i<names.size();i++)
					nameCollection.Add(toName((com.quavanex.uddiitf.IName)names.elementAt(i)));
			}
			return nameCollection;
		}
			
		/// <summary>
		/// Unlike the other "to" methods there is no null test. Casting null to
		/// FindQualifierAdaptor succeeds, but reading _findQualifier then throws
		/// NullReferenceException. The argument must therefore be a non-null FindQualifierAdaptor.
		/// </summary>
		public static FindQualifier toFindQualifiers(com.quavanex.uddiitf.IFindQualifier qualifier)
        {
			return ((FindQualifierAdaptor)qualifier)._findQualifier;
		}

		/// <summary>
		/// Because the single-item overload rejects null, a Vector holding a null element makes
		/// this loop throw partway through.
		/// </summary>
		public static FindQualifierCollection toFindQualifiers(java.util.Vector findQualifiers)
        {
			FindQualifierCollection findQualifierCollection = new FindQualifierCollection();
			if (findQualifiers != null)
            {
				for (int i=0;i<findQualifiers.size();i++)
					findQualifierCollection.Add(toFindQualifiers((com.quavanex.uddiitf.IFindQualifier)findQualifiers.elementAt(i)));
			}
			return findQualifierCollection;
		}
   
	    /// <summary>
	    /// Copies the Vector's elements, which must be strings, into a StringCollection. A
	    /// non-string element throws InvalidCastException, while a null element casts to a null
	    /// string and is added as is. Example: a Vector of two keys gives a StringCollection of the
	    /// same two keys in the same order.
	    /// </summary>
	    public static StringCollection toTModelBag(java.util.Vector tModelKeys)
		{
			StringCollection stringCollection = new StringCollection();
			if (tModelKeys != null)
            {
				for (int i=0;i<tModelKeys.size();i++)
					stringCollection.Add((string)tModelKeys.elementAt(i));
			}
			return stringCollection;
		}
			
		public static com.quavanex.uddiitf.IDiscoveryURL fromDiscoveryURL(DiscoveryUrl discoveryURL)
        {
			return ((discoveryURL!=null)?new DiscoveryURLAdaptor(discoveryURL):null);
		}

		/// <summary>
		/// Only DiscoveryURLAdaptor instances or null are accepted; the field read is
		/// _discoveryURL.
		/// </summary>
		public static DiscoveryUrl toDiscoveryURL(com.quavanex.uddiitf.IDiscoveryURL discoveryURL)
        {
			return ((discoveryURL!=null)? ((DiscoveryURLAdaptor)discoveryURL)._discoveryURL :null);
		}

		public static java.util.Vector fromDiscoveryURLs(DiscoveryUrlCollection discoveryURLs)
        {
			java.util.Vector vector = new java.util.Vector();
			if (discoveryURLs!=null)
            {
				for (int i=0;i<discoveryURLs.Count;i++)
					vector.addElement(fromDiscoveryURL(discoveryURLs[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty DiscoveryUrlCollection; otherwise elements are unwrapped
		/// one by one, in order.
		/// </summary>
		public static DiscoveryUrlCollection toDiscoveryURLs(java.util.Vector discoveryURLs)
        {
			DiscoveryUrlCollection discoveryUrlCollection = new DiscoveryUrlCollection();
			if (discoveryURLs!=null)
            {
				for (int i=0;i<discoveryURLs.size();i++)
					discoveryUrlCollection.Add(toDiscoveryURL((com.quavanex.uddiitf.IDiscoveryURL)discoveryURLs.elementAt(i)));
			}
			return discoveryUrlCollection;
		}

		public static com.quavanex.uddiitf.IKeyedReference fromKeyedReference(KeyedReference reference)
        { 
			return ((reference!=null)?new KeyedReferenceAdaptor(reference):null);
		}
			
		/// <summary>
		/// Plain keyed reference lists, category bags and identifier bags all use
		/// KeyedReferenceCollection and the same KeyedReferenceAdaptor wrapping. So the three
		/// "from" methods produce the same kind of Vector.
		/// </summary>
		public static java.util.Vector fromKeyedReferences(KeyedReferenceCollection references)
        {
			java.util.Vector vector = new java.util.Vector();
			if (references != null)
            {
				for (int i=0;i<references.Count;i++)
					vector.addElement(fromKeyedReference(references[i]));
			}
			return vector;
		}

		/// <summary>
		/// Unwraps through KeyedReferenceAdaptor._keyedReference; any other IKeyedReference
		/// implementation fails the cast.
		/// </summary>
		public static KeyedReference toKeyedReference(com.quavanex.uddiitf.IKeyedReference reference)
        { 
			return ((reference!=null)? ((KeyedReferenceAdaptor)reference)._keyedReference  :null);
		}

		public static KeyedReferenceCollection toKeyedReferences(java.util.Vector references)
        {
			KeyedReferenceCollection keyedReferenceCollection = new KeyedReferenceCollection();
			if (references!=null)
            {
				for (int i=0;i<references.size();i++)
					keyedReferenceCollection.Add(toKeyedReference((com.quavanex.uddiitf.IKeyedReference)references.elementAt(i)));
			}
			return keyedReferenceCollection;
		}

		/// <summary>
		/// Same body as fromKeyedReferences, kept under a category bag name; a null bag gives an
		/// empty Vector.
		/// </summary>
		public static java.util.Vector fromCategoryBag(KeyedReferenceCollection categoryBag)
        {
			java.util.Vector vector = new java.util.Vector();
			if (categoryBag!=null)
            {
				for (int i=0;i<categoryBag.Count;i++)
					vector.addElement(fromKeyedReference(categoryBag[i]));
			}
			return vector;
		}

		/// <summary>
		/// Rebuilds a KeyedReferenceCollection for use as a category bag; a null Vector gives an
		/// empty collection.
		/// </summary>
		public static KeyedReferenceCollection toCategoryBag(java.util.Vector categoryBag)
        {
			KeyedReferenceCollection keyedReferenceCollection = new KeyedReferenceCollection();
			if (categoryBag!=null)
            {
				for (int i=0;i<categoryBag.size();i++)
					keyedReferenceCollection.Add(toKeyedReference((com.quavanex.uddiitf.IKeyedReference)categoryBag.elementAt(i)));
			}
			return keyedReferenceCollection;
		}

		/// <summary>
		/// Identical conversion to fromCategoryBag, under an identifier bag name.
		/// </summary>
		public static java.util.Vector fromIdentifierBag(KeyedReferenceCollection identifierBag)
        {
			java.util.Vector vector = new java.util.Vector();
			if (identifierBag!=null)
            {
				for (int i=0;i<identifierBag.Count;i++)
					vector.addElement(fromKeyedReference(identifierBag[i]));
			}
			return vector;
		}

		/// <summary>
		/// Identical conversion to toCategoryBag; each element must be a KeyedReferenceAdaptor or
		/// null.
		/// </summary>
		public static KeyedReferenceCollection toIdentifierBag(java.util.Vector identifierBag)
        {
			KeyedReferenceCollection keyedReferenceCollection = new KeyedReferenceCollection();
			if (identifierBag!=null)
            {
				for (int i=0;i<identifierBag.size();i++)
					keyedReferenceCollection.Add(toKeyedReference((com.quavanex.uddiitf.IKeyedReference)identifierBag.elementAt(i)));
			}
			return keyedReferenceCollection;
		}

		/// <summary>
		/// These wrappers only go from Microsoft.Uddi to the interfaces; this class has no matching
		/// "to" method for auth tokens, disposition reports or registered info.
		/// </summary>
		public static com.quavanex.uddiitf.IAuthToken fromAuthToken(AuthToken authToken)
        {
			return ((authToken!=null)?new AuthTokenAdaptor(authToken):null);
		}
			
		public static com.quavanex.uddiitf.IDispositionReport fromDispositionReport(DispositionReport dispositionReport)
        {
			return ((dispositionReport!=null)?new DispositionReportAdaptor(dispositionReport):null);
		}

		public static com.quavanex.uddiitf.IRegisteredInfo fromRegisteredInfo(RegisteredInfo registeredInfo)
        {
			return ((registeredInfo!=null)?new RegisteredInfoAdaptor(registeredInfo):null);
		}
			
		public static com.quavanex.uddiitf.IOverviewDoc fromOverviewDoc(OverviewDoc document)
        {
			return ((document!=null)?new OverviewDocAdaptor(document):null);
		}

		/// <summary>
		/// Only OverviewDocAdaptor instances or null are accepted; the stored object is read from
		/// _document.
		/// </summary>
		public static OverviewDoc toOverviewDoc(com.quavanex.uddiitf.IOverviewDoc document)
        { 
			return ((document!=null)? ((OverviewDocAdaptor)document)._document :null);
		}
			
		public static com.quavanex.uddiitf.ITModel fromTModel(TModel tModel)
        {
			return ((tModel!=null)?new TModelAdaptor(tModel):null);
		}

		/// <summary>
		/// Only TModelAdaptor instances or null are accepted; the stored object is read from
		/// _tModel.
		/// </summary>
		public static TModel toTModel(com.quavanex.uddiitf.ITModel tModel)
        {
			return ((tModel!=null)?((TModelAdaptor)tModel)._tModel:null);
		}

		public static java.util.Vector fromTModels(TModelCollection tModels)
        {
			java.util.Vector vector = new java.util.Vector();
			if (tModels != null)
            {
				for (int i=0;i<tModels.Count;i++)
					vector.addElement(fromTModel(tModels[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty TModelCollection; each element must be an ITModel held by a
		/// TModelAdaptor.
		/// </summary>
		public static TModelCollection toTModels(java.util.Vector tModels)
        {
			TModelCollection tModelCollection = new TModelCollection();
			if (tModels!=null)
            {
				for (int i=0;i<tModels.size();i++)
					tModelCollection.Add(toTModel((com.quavanex.uddiitf.ITModel)tModels.elementAt(i)));
			}
			return tModelCollection;
		}

		public static com.quavanex.uddiitf.IBusinessEntity fromBusinessEntity(BusinessEntity businessEntity)
        {
			return ((businessEntity!=null)?new BusinessEntityAdaptor(businessEntity):null);
		}

		public static BusinessEntity toBusinessEntity(com.quavanex.uddiitf.IBusinessEntity businessEntity)
        {
			// Only BusinessEntityAdaptor instances or null are accepted; the stored object is read
			// from _businessEntity.
			return ((businessEntity!=null)?((BusinessEntityAdaptor)businessEntity)._businessEntity:null);
		}

		public static java.util.Vector fromBusinessEntities(BusinessEntityCollection businessEntities)
        {
			java.util.Vector vector = new java.util.Vector();
			if (businessEntities != null)
            {
				for (int i=0;i<businessEntities.Count;i++)
					vector.addElement(fromBusinessEntity(businessEntities[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty BusinessEntityCollection; elements are unwrapped in order
		/// through toBusinessEntity.
		/// </summary>
		public static BusinessEntityCollection toBusinessEntities(java.util.Vector businessEntities)
        {
			BusinessEntityCollection businessEntityCollection = new BusinessEntityCollection();
			if (businessEntities != null)
            {
				for (int i=0;i<businessEntities.size();i++)
					businessEntityCollection.Add(toBusinessEntity((com.quavanex.uddiitf.IBusinessEntity)businessEntities.elementAt(i)));
			}
			return businessEntityCollection;
		}

		public static com.quavanex.uddiitf.IBusinessService fromBusinessService(BusinessService businessService)
        {
			return ((businessService!=null)?new BusinessServiceAdaptor(businessService):null);
		}

		public static BusinessService toBusinessService(com.quavanex.uddiitf.IBusinessService businessService)
        {
			return ((businessService!=null)?((BusinessServiceAdaptor)businessService)._businessService:null);
		}

		public static java.util.Vector fromBusinessServices(BusinessServiceCollection businessServices)
        {
			java.util.Vector vector = new java.util.Vector();
			if (businessServices!=null)
            {
				for (int i=0;i<businessServices.Count;i++)
					vector.addElement(fromBusinessService(businessServices[i]));
			}
			return vector;
		}

		/// <summary>
		/// Overload for a Vector holding raw BusinessService objects rather than a
		/// BusinessServiceCollection. Each element is cast to BusinessService before wrapping, so
		/// any other element type throws InvalidCastException.
		/// </summary>
		public static java.util.Vector fromBusinessServices(java.util.Vector businessServices)
        {
			java.util.Vector vector = new java.util.Vector();
			if (businessServices!=null)
            {
				for (int i=0;i<businessServices.size();i++)
					vector.addElement(fromBusinessService((BusinessService)businessServices.elementAt(i)));
			}
			return vector;
		}

		/// <summary>
		/// Returns a typed BusinessServiceCollection; toBusinessServices2 below does the same
		/// unwrapping but keeps the result in a Vector.
		/// </summary>
		public static BusinessServiceCollection toBusinessServices(java.util.Vector businessServices)
        {
			BusinessServiceCollection businessServiceCollection = new BusinessServiceCollection();
			if (businessServices!=null)
            {
				for (int i=0;i<businessServices.size();i++)
					businessServiceCollection.Add(toBusinessService((com.quavanex.uddiitf.IBusinessService)businessServices.elementAt(i)));
			}
			return businessServiceCollection;
		}

		/// <summary>
		/// Output Vector holds unwrapped BusinessService objects, not adaptors, so it fits as input
		/// to the Vector overload of fromBusinessServices.
		/// </summary>
		public static java.util.Vector toBusinessServices2(java.util.Vector businessServices)
        {
			java.util.Vector vector = new java.util.Vector();
			if (businessServices!=null)
            {
				for (int i=0;i<businessServices.size();i++)
					vector.addElement(toBusinessService((com.quavanex.uddiitf.IBusinessService)businessServices.elementAt(i)));
			}
			return vector;
		}

		public static com.quavanex.uddiitf.IBindingTemplate fromBindingTemplate(BindingTemplate bindingTemplate)
        {
			return ((bindingTemplate!=null)?new BindingTemplateAdaptor(bindingTemplate):null);
		}

		public static BindingTemplate toBindingTemplate(com.quavanex.uddiitf.IBindingTemplate bindingTemplate)
        {
			return ((bindingTemplate!=null)?((BindingTemplateAdaptor)bindingTemplate )._bindingTemplate :null);
		}

		public static java.util.Vector fromBindingTemplates(BindingTemplateCollection bindingTemplates)
        {
			java.util.Vector vector = new java.util.Vector();
			if (bindingTemplates!=null)
            {
				for (int i=0;i<bindingTemplates.Count;i++)
					vector.addElement(fromBindingTemplate(bindingTemplates[i]));
			}
			return vector;
		}

		/// <summary>
		/// Vector counterpart of fromBindingTemplates: elements must be raw BindingTemplate
		/// objects, and each is wrapped in a BindingTemplateAdaptor.
		/// </summary>
		public static java.util.Vector fromBindingTemplates(java.util.Vector bindingTemplates)
        {
			java.util.Vector vector = new java.util.Vector();
			if (bindingTemplates!=null)
            {
				for (int i=0;i<bindingTemplates.size();i++)
					vector.addElement(fromBindingTemplate((BindingTemplate)bindingTemplates.elementAt(i)));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty BindingTemplateCollection; each element must be a
		/// BindingTemplateAdaptor or null.
		/// </summary>
		public static BindingTemplateCollection toBindingTemplates(java.util.Vector bindingTemplates)
        {
			BindingTemplateCollection bindingTemplateCollection = new BindingTemplateCollection();
			if (bindingTemplates!=null)
            {
				for (int i=0;i<bindingTemplates.size();i++)
					bindingTemplateCollection.Add(toBindingTemplate((com.quavanex.uddiitf.IBindingTemplate)bindingTemplates.elementAt(i)));
			}
			return bindingTemplateCollection;
		}

		/// <summary>
		/// Like toBusinessServices2, keeps the unwrapped BindingTemplate objects in a Vector
		/// instead of a typed collection.
		/// </summary>
		public static java.util.Vector toBindingTemplates2(java.util.Vector bindingTemplates)
        {
			java.util.Vector vector = new java.util.Vector();
			if (bindingTemplates!=null)
            {
				for (int i=0;i<bindingTemplates.size();i++)
					vector.addElement(toBindingTemplate((com.quavanex.uddiitf.IBindingTemplate)bindingTemplates.elementAt(i)));
			}
			return vector;
		}
	

		public static com.quavanex.uddiitf.ITModelInstanceDetail fromTModelInstanceDetail(TModelInstanceDetail tModelInstanceDetail) 
        {
			return ((tModelInstanceDetail!=null)?new TModelInstanceDetailAdaptor(tModelInstanceDetail):null);
		}

		public static TModelInstanceDetail toTModelInstanceDetail(com.quavanex.uddiitf.ITModelInstanceDetail tModelInstanceDetail)
        { 
			// The stored object is read from TModelInstanceDetailAdaptor's _instanceDetail field;
			// only that adaptor type or null is accepted.
			return ((tModelInstanceDetail!=null)?((TModelInstanceDetailAdaptor)tModelInstanceDetail)._instanceDetail:null);
		}

		public static com.quavanex.uddiitf.ITModelInstanceInfo fromTModelInstanceInfo(TModelInstanceInfo tModelInstanceInfo)
        { 
			return ((tModelInstanceInfo!=null)?new TModelInstanceInfoAdaptor(tModelInstanceInfo):null);
		}

		public static TModelInstanceInfo toTModelInstanceInfo(com.quavanex.uddiitf.ITModelInstanceInfo tModelInstanceInfo)
        {
			return ((tModelInstanceInfo!=null)?((TModelInstanceInfoAdaptor)tModelInstanceInfo)._instanceInfo :null);
		}
		/// <summary>
		/// Despite the parameter name, the elements are TModelInstanceInfo objects; each is wrapped
		/// by fromTModelInstanceInfo.
		/// </summary>
		public static java.util.Vector fromTModelInstanceInfos(TModelInstanceInfoCollection tModels)
        {
			java.util.Vector vector = new java.util.Vector();
			if (tModels != null)
            {
				for (int i=0;i<tModels.Count;i++)
					vector.addElement(fromTModelInstanceInfo(tModels[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty TModelInstanceInfoCollection; elements must be
		/// TModelInstanceInfoAdaptor instances or null.
		/// </summary>
		public static TModelInstanceInfoCollection toTModelInstanceInfos(java.util.Vector tModels)
        {
			TModelInstanceInfoCollection tModelInstanceInfoCollection = new TModelInstanceInfoCollection();
			if (tModels != null)
            {
				for (int i=0;i<tModels.size();i++)
					tModelInstanceInfoCollection.Add(toTModelInstanceInfo((com.quavanex.uddiitf.ITModelInstanceInfo)tModels.elementAt(i)));
			}
			return tModelInstanceInfoCollection;
		}

		public static com.quavanex.uddiitf.IInstanceDetail fromInstanceDetail(InstanceDetail instanceDetail)
        {
			return ((instanceDetail!=null)?new InstanceDetailAdaptor(instanceDetail):null);
		}

		public static InstanceDetail toInstanceDetail(com.quavanex.uddiitf.IInstanceDetail instanceDetail)
        {
			// Only InstanceDetailAdaptor instances or null are accepted.
			return  ((instanceDetail!=null)?((InstanceDetailAdaptor)instanceDetail)._instanceDetail:null);
		}

		public static com.quavanex.uddiitf.IAccessPoint fromAccessPoint(AccessPoint accessPoint)
        {
			return ((accessPoint!=null)?new AccessPointAdaptor(accessPoint):null);
		}

		public static AccessPoint toAccessPoint(com.quavanex.uddiitf.IAccessPoint accessPoint)
        {
			// Only AccessPointAdaptor instances or null are accepted; the stored object is read
			// from _accessPoint.
			return ((accessPoint!=null)?((AccessPointAdaptor)accessPoint)._accessPoint:null);
		}
		public static com.quavanex.uddiitf.IHostingRedirector fromHostingRedirector(HostingRedirector hostingRedirector)
        {
			return ((hostingRedirector!=null)?new HostingRedirectorAdaptor(hostingRedirector):null);
		}

		public static HostingRedirector toHostingRedirector(com.quavanex.uddiitf.IHostingRedirector hostingRedirector)
        {
			// Only HostingRedirectorAdaptor instances or null are accepted.
			return ((hostingRedirector!=null)?((HostingRedirectorAdaptor)hostingRedirector)._hostingRedirector:null);
		}

		/// <summary>
		/// The detail results are wrapped whole; any lists inside them are handled by their
		/// adaptors, not here.
		/// </summary>
		public static com.quavanex.uddiitf.IBusinessDetail fromBusinessDetail(BusinessDetail businessDetail)
        {
			return ((businessDetail!=null)?new BusinessDetailAdaptor(businessDetail):null);
		}
			
		public static com.quavanex.uddiitf.IServiceDetail fromServiceDetail(ServiceDetail serviceDetail)
        {
			return ((serviceDetail!=null)?new ServiceDetailAdaptor(serviceDetail):null);
		}
			
		public static com.quavanex.uddiitf.IBindingDetail fromBindingDetail(BindingDetail bindingDetail)
        {
			return ((bindingDetail!=null)?new BindingDetailAdaptor(bindingDetail):null);
		}

		public static com.quavanex.uddiitf.ITModelDetail fromTModelDetail(TModelDetail tModelDetail)
        {
			return ((tModelDetail!=null)?new TModelDetailAdaptor(tModelDetail):null);
		}
		public static com.quavanex.uddiitf.IPublisherAssertionDetail fromPublisherAssertionDetail(PublisherAssertionDetail publisherAssertionDetail)
        {
			return ((publisherAssertionDetail!=null)?new PublisherAssertionDetailAdaptor(publisherAssertionDetail):null);
		}

		public static PublisherAssertionDetail toPublisherAssertionDetail(com.quavanex.uddiitf.IPublisherAssertionDetail publisherAssertionDetail)
        { 
			// Reads the stored object from _assertionDetail; only PublisherAssertionDetailAdaptor
			// instances or null are accepted.
			return ((publisherAssertionDetail!=null)?((PublisherAssertionDetailAdaptor)publisherAssertionDetail)._assertionDetail:null);
		}

		public static com.quavanex.uddiitf.IPublisherAssertion fromPublisherAssertion(PublisherAssertion publisherAssertion)
        {
			return ((publisherAssertion!=null)?new PublisherAssertionAdaptor(publisherAssertion):null);
		}

		public static PublisherAssertion toPublisherAssertion(com.quavanex.uddiitf.IPublisherAssertion publisherAssertion)
        { 
			// Reads the stored object from _assertion; only PublisherAssertionAdaptor instances or
			// null are accepted.
			return ((publisherAssertion!=null)?((PublisherAssertionAdaptor)publisherAssertion)._assertion:null);
		}

		public static java.util.Vector fromPublisherAssertions(PublisherAssertionCollection publisherAssertions)
        {
			java.util.Vector vector = new java.util.Vector();
			if (publisherAssertions!=null)
            {
				for (int i=0;i<publisherAssertions.Count;i++)
					vector.addElement(fromPublisherAssertion(publisherAssertions[i]));
			}
			return vector;
		}

		/// <summary>
		/// A null Vector gives an empty PublisherAssertionCollection; each element is unwrapped in
		/// order.
		/// </summary>
		public static PublisherAssertionCollection toPublisherAssertions(java.util.Vector publisherAssertions)
        {
			PublisherAssertionCollection publisherAssertionCollection = new PublisherAssertionCollection();
			if (publisherAssertions != null)
            {
				for (int i=0;i<publisherAssertions.size();i++)
					publisherAssertionCollection.Add(toPublisherAssertion((com.quavanex.uddiitf.IPublisherAssertion)publisherAssertions.elementAt(i)));
			}
			return publisherAssertionCollection;
		}

		public static com.quavanex.uddiitf.ISharedRelationships fromSharedRelationships(SharedRelationships sharedRelationships)
        {
			return ((sharedRelationships!=null)?new SharedRelationshipsAdaptor(sharedRelationships):null);
		}

		public static com.quavanex.uddiitf.IRelatedBusinessInfo fromRelatedBusinessInfo(RelatedBusinessInfo info)
        {
			return ((info!=null)?new RelatedBusinessInfoAdaptor(info):null);
		}

		/// <summary>
		/// A null collection gives an empty Vector; entries are wrapped by fromRelatedBusinessInfo
		/// with their positions kept.
		/// </summary>
		public static java.util.Vector fromRelatedBusinessInfos(RelatedBusinessInfoCollection infos)
        {
			java.util.Vector vector = new java.util.Vector();
			if (infos != null)
            {
				for (int i=0;i<infos.Count;i++)
					vector.addElement(fromRelatedBusinessInfo(infos[i]));
			}
			return vector;
		}

		public static com.quavanex.uddiitf.IRelatedBusinessesList fromRelatedBusinessesList(RelatedBusinessList list)
        {
			return ((list!=null)?new RelatedBusinessesListAdaptor(list):null);
		}

		public static com.quavanex.uddiitf.IKeysOwned fromKeysOwned(KeysOwned keysOwned)
        {
			return ((keysOwned!=null)?new KeysOwnedAdaptor(keysOwned):null);
		}
			
		/// <summary>
		/// No null test here, unlike the other single-object wrappers: the adaptor is always built
		/// from whatever value is passed.
		/// </summary>
		public static com.quavanex.uddiitf.ICompletionStatus fromCompletionStatus(CompletionStatusType completionStatus)
        {
			return new CompletionStatusAdaptor(completionStatus);
		}

		public static CompletionStatusType toCompletionStatus(com.quavanex.uddiitf.ICompletionStatus completionStatus) 
		{
			// No null test: a null argument passes the cast and then throws NullReferenceException
			// on the field read. A non-CompletionStatusAdaptor argument throws
			// InvalidCastException.
			return ((CompletionStatusAdaptor)completionStatus)._status;
		}

		public static com.quavanex.uddiitf.IAssertionStatusItem fromAssertionStatusItem(AssertionStatusItem assertionStatusItem)
        {
			return ((assertionStatusItem!=null)?new AssertionStatusItemAdaptor(assertionStatusItem):null);
		}

		/// <summary>
		/// A null collection gives an empty Vector; each item is wrapped by
		/// fromAssertionStatusItem, nulls kept as null.
		/// </summary>
		public static  java.util.Vector fromAssertionStatusItems(AssertionStatusItemCollection items)
        {
			java.util.Vector vector = new java.util.Vector();
			if (items != null)
            {
				for (int i=0;i<items.Count;i++)
					vector.addElement(fromAssertionStatusItem(items[i]));
			}
			return vector;
		}

		public static com.quavanex.uddiitf.IAssertionStatusReport fromAssertionStatusReport(AssertionStatusReport assertionStatusReport)
        {
			return ((assertionStatusReport!=null)?new AssertionStatusReportAdaptor(assertionStatusReport):null);
		}

		public static com.quavanex.uddiitf.IResult fromResult(Result result)
        {
			return ((result!=null)?new ResultAdaptor(result):null);
		}

		/// <summary>
		/// A null collection gives an empty Vector; results keep their source order.
		/// </summary>
		public static java.util.Vector fromResults(ResultCollection results)
        {
			java.util.Vector vector = new java.util.Vector();
			if (results != null)
            {
				for (int i=0;i<results.Count;i++)
					vector.addElement(fromResult(results[i]));
			}
			return vector;
		}

		public static bool fromTruncated(Truncated truncated)
        {
			// Gives true only when the value equals Truncated.True; every other value gives false.
			return truncated.Equals(Truncated.True);
		}

		//
		// Lists of value
		//

		public static string fromUrlType(URLType urlType)
        { 
			// Uses ToString, so a round trip through toUrlType works only where ToString yields
			// one of the seven names matched there.
			return urlType.ToString();
		}

		public static URLType toUrlType(string urlType)
        {
			// Matching is exact and case-sensitive: "http" maps to URLType.http, but "HTTP" or "
			// http" matches nothing and falls through to the exception. A null argument throws
			// NullReferenceException on the first Equals call.
			if (urlType.Equals("fax"))
				return URLType.fax;
			if (urlType.Equals("ftp"))
				return URLType.ftp;
			if (urlType.Equals("http"))
				return URLType.http;
			if (urlType.Equals("https"))
				return URLType.https;
			if (urlType.Equals("mailto"))
				return URLType.mailto;
			if (urlType.Equals("other"))
				return URLType.other;
			if (urlType.Equals("phone"))
				return URLType.phone;
			// Any string outside the seven accepted names ends here, with the rejected string as
			// the exception message.
			throw new java.lang.IllegalArgumentException(urlType);
		}

		public static string fromCompletionStatusType(CompletionStatusType completionStatus)
        {
			// Uses ToString, so it pairs with toCompletionStatusType only where that gives
			// "complete", "fromKeyIncomplete" or "toKeyIncomplete".
			return completionStatus.ToString();
		}

		public static CompletionStatusType toCompletionStatusType(string completionStatus)
        {
			// Exact, case-sensitive comparison, checked in order; null input throws
			// NullReferenceException here.
			if (completionStatus.Equals("complete"))
				return CompletionStatusType.complete;
			if (completionStatus.Equals("fromKeyIncomplete"))
				return CompletionStatusType.fromKeyIncomplete;
			if (completionStatus.Equals("toKeyIncomplete"))
				return CompletionStatusType.toKeyIncomplete;
			// Any string other than the three accepted names is rejected, with that string as the
			// exception message.
			throw new java.lang.IllegalArgumentException(completionStatus);
		}
        /// <summary>
        /// One-way mapping: no method in this class turns the string back into a KeyType.
        /// </summary>
        public static String fromKeyType(KeyType keyType)

        {

            return keyType.ToString();

        }

        /// <summary>
        /// One-way mapping, like fromKeyType; the result is whatever DirectionType's ToString
        /// returns.
        /// </summary>
        public static String fromDirectionType(DirectionType type)

        {

            return type.ToString();

        }

        /// <summary>
        /// Same conversion as toTModelBag under a general name: a null Vector gives an empty
        /// StringCollection, and each element must be a string or null.
        /// </summary>
        public static StringCollection toKeys(java.util.Vector keys)

        {

            StringCollection keyCollection = new StringCollection();

            if (keys != null)

            {

                // A non-string element throws InvalidCastException; elements before it have
                // already been added to keyCollection, but that partial collection is not
                // returned.
                for (int i = 0; i < keys.size(); ++i)

                    keyCollection.Add((String)keys.elementAt(i));

            }

            return keyCollection;

        }



    }

}
