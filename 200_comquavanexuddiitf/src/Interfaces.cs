// The product's abstract UDDI client interfaces (com.quavanex.uddiitf), written from the members its
// Microsoft UDDI implementation (part 055) provides and 004's uddi.Connection calls.
using java.util;

namespace com.quavanex.uddiitf
{
	/// <summary>
	/// A binding's access point, held as two settable strings: the address text and its URL type.
	/// UddiFactory.createAccessPoint(value, type) builds one, and IBindingTemplate carries it.
	/// </summary>
	public interface IAccessPoint
	{
		System.String getUrlType();
		void setUrlType(System.String urlType);
		System.String getText();
		void setText(System.String text);
	}

	/// <summary>
	/// One entry of an assertion status report, read-only. It gives the two keys it joins, the
	/// keyed reference naming the relation, the keys owned and the completion status.
	/// </summary>
	public interface IAssertionStatusItem
	{
		System.String getFromKey();
		System.String getToKey();
		IKeyedReference getKeyReference();
		IKeysOwned getKeysOwned();
		ICompletionStatus getCompletionStatus();
	}

	public interface IAssertionStatusReport
	{
		System.String getOperator();
		/// <summary>
		/// Every Vector in these interfaces is an untyped java.util.Vector. The interface does not
		/// fix the element type, so callers cast each element they take out or put in.
		/// </summary>
		Vector getAssertionStatusItems();
	}

	/// <summary>
	/// IUddiProxy.getAuthToken(userid, cred) returns this token. The publishing calls and
	/// discardAuthToken take authInfo as a plain string, so they are given getAuthInfoString, not
	/// the token object.
	/// </summary>
	public interface IAuthToken
	{
		System.String getAuthInfoString();
		System.String getOperator();
	}

	/// <summary>
	/// The detail results for bindings, businesses, services and tModels share one shape: an
	/// operator string, a truncated flag and a Vector of full records. The matching save call
	/// returns the same type as the get...Detail call.
	/// </summary>
	public interface IBindingDetail
	{
		System.String getOperator();
		bool getTruncated();
		Vector getBindingTemplates();
	}

	/// <summary>
	/// Every getter here has a setter. createBindingTemplate takes no arguments, so a new template
	/// is filled in through these setters before it is passed to saveBinding.
	/// </summary>
	public interface IBindingTemplate
	{
		System.String getBindingKey();
		void setBindingKey(System.String bindingKey);
		System.String getServiceKey();
		void setServiceKey(System.String serviceKey);
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		IAccessPoint getAccessPoint();
		void setAccessPoint(IAccessPoint accessPoint);
		ITModelInstanceDetail getTModelInstanceDetail();
		void setTModelInstanceDetail(ITModelInstanceDetail detail);
		IHostingRedirector getHostingRedirector();
		void setHostingRedirector(IHostingRedirector hostingRedirector);
	}

	public interface IBusinessDetail
	{
		System.String getOperator();
		bool getTruncated();
		Vector getBusinessEntities();
	}

	/// <summary>
	/// Names, descriptions, discovery URLs, category bag and identifier bag are each a whole
	/// Vector. Each setter replaces the whole Vector rather than adding to it.
	/// </summary>
	public interface IBusinessEntity
	{
		System.String getBusinessKey();
		void setBusinessKey(System.String businessKey);
		System.String getOperator();
		void setOperator(System.String @operator);
		Vector getBusinessServices();
		void setBusinessServices(Vector businessServices);
		System.String getAuthorizedName();
		void setAuthorizedName(System.String authorizedName);
		Vector getNames();
		void setNames(Vector names);
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		Vector getDiscoveryURLs();
		void setDiscoveryURLs(Vector discoveryURLs);
		Vector getCategoryBag();
		void setCategoryBag(Vector categoryBag);
		Vector getIdentifierBag();
		void setIdentifierBag(Vector identifierBag);
	}

	/// <summary>
	/// The info types are read-only summaries returned inside the list results of the find calls.
	/// Unlike the full entity, this one exposes a single IName rather than a Vector of names.
	/// </summary>
	public interface IBusinessInfo
	{
		IName getName();
		System.String getBusinessKey();
		Vector getServiceInfos();
		Vector getDescriptions();
	}

	public interface IBusinessList
	{
		System.String getOperator();
		bool getTruncated();
		Vector getBusinessInfos();
	}

	/// <summary>
	/// createBusinessService(name, businessKey, templates) takes the name, owning business key and
	/// binding templates. Service key, descriptions and category bag are left to the setters.
	/// </summary>
	public interface IBusinessService
	{
		System.String getBusinessKey();
		void setBusinessKey(System.String businessKey);
		System.String getServiceKey();
		void setServiceKey(System.String serviceKey);
		Vector getBindingTemplates();
		void setBindingTemplates(Vector bindingTemplates);
		Vector getNames();
		void setNames(Vector names);
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		Vector getCategoryBag();
		void setCategoryBag(Vector categoryBag);
	}

	/// <summary>
	/// The same type goes in as the argument of IUddiProxy.getAssertionStatusReport and comes out
	/// of each IAssertionStatusItem.
	/// </summary>
	public interface ICompletionStatus
	{
		System.String getText();
		void setText(System.String text);
	}

	/// <summary>
	/// IName has this same pair of text and language strings. UddiFactory.createName and
	/// createDescription each take the value and the language.
	/// </summary>
	public interface IDescription
	{
		System.String getText();
		void setText(System.String text);
		System.String getLang();
		void setLang(System.String lang);
	}

	public interface IDiscoveryURL
	{
		System.String getText();
		void setText(System.String text);
		System.String getUseType();
		void setUseType(System.String useType);
	}

	/// <summary>
	/// The delete calls, discardAuthToken and addPublisherAssertions return this report rather than
	/// the affected records. getResults holds its entries.
	/// </summary>
	public interface IDispositionReport
	{
		System.String getGeneric();
		System.String getOperator();
		Vector getResults();
	}

	/// <summary>
	/// A single string value. createFindQualifier wraps one, and the find calls take them gathered
	/// in a Vector.
	/// </summary>
	public interface IFindQualifier
	{
		System.String getValue();
		void setValue(System.String value);
	}

	public interface IHostingRedirector
	{
		System.String getBindingKey();
		void setBindingKey(System.String bindingKey);
	}

	public interface IInstanceDetail
	{
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		IOverviewDoc getOverviewDoc();
		void setOverviewDoc(IOverviewDoc overviewDoc);
		System.String getInstanceParams();
		void setInstanceParams(System.String instanceParams);
	}

	/// <summary>
	/// createKeyedReference takes no arguments, so all three strings are set afterwards. The type
	/// appears in publisher assertions, in status items and as a filter of findRelatedBusinesses.
	/// </summary>
	public interface IKeyedReference
	{
		System.String getTModelKey();
		void setTModelKey(System.String tModelKey);
		System.String getKeyName();
		void setKeyName(System.String keyName);
		System.String getKeyValue();
		void setKeyValue(System.String keyValue);
	}

	public interface IKeysOwned
	{
		System.String getFromKey();
		System.String getToKey();
	}

	public interface IName
	{
		System.String getText();
		void setText(System.String text);
		System.String getLang();
		void setLang(System.String lang);
	}

	public interface IOverviewDoc
	{
		System.String getOverviewURL();
		void setOverviewURL(System.String overviewURL);
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
	}

	/// <summary>
	/// Unlike most setter-bearing types here, createPublisherAssertion(fromKey, toKey,
	/// keyedReference) fills all three parts at once.
	/// </summary>
	public interface IPublisherAssertion
	{
		System.String getFromKey();
		void setFromKey(System.String fromKey);
		System.String getToKey();
		void setToKey(System.String toKey);
		IKeyedReference getKeyedReference();
		void setKeyedReference(IKeyedReference keyedReference);
	}

	public interface IPublisherAssertionDetail
	{
		System.String getAuthorizedName();
		System.String getOperator();
		Vector getPublisherAssertions();
	}

	/// <summary>
	/// Returned by getRegisteredInfo(authInfo). It carries two Vectors, of tModel infos and of
	/// business infos, under one truncated flag.
	/// </summary>
	public interface IRegisteredInfo
	{
		System.String getOperator();
		bool getTruncated();
		Vector getTModelInfos();
		Vector getBusinessInfos();
	}

	public interface IRelatedBusinessInfo
	{
		System.String getBusinessKey();
		Vector getNames();
		Vector getDescriptions();
		ISharedRelationships getSharedRelationShips();
	}

	public interface IRelatedBusinessesList
	{
		System.String getOperator();
		bool getTruncated();
		Vector getRelatedBusinessInfos();
	}

	/// <summary>
	/// Every member is a string, including the error number, so a numeric comparison needs an
	/// explicit parse.
	/// </summary>
	public interface IResult
	{
		System.String getErrInfo();
		System.String getErrCode();
		System.String getErrNo();
		System.String getKeyType();
	}

	public interface IServiceDetail
	{
		System.String getOperator();
		bool getTruncated();
		Vector getBusinessServices();
	}

	public interface IServiceInfo
	{
		IName getName();
		System.String getServiceKey();
		System.String getBusinessKey();
	}

	/// <summary>
	/// From here on members use C# string where the earlier interfaces use System.String. The two
	/// are the same type, so implementations match either form.
	/// </summary>
	public interface IServiceList
	{
		string getOperator();
		bool getTruncated();
		Vector getServiceInfos();
	}

	public interface ISharedRelationships
	{
		string getDirection();
		Vector getKeyReferences();
	}

	/// <summary>
	/// A tModel's name is one plain string, unlike ITModelInfo.getName, which returns an IName.
	/// createTModel(name) sets it.
	/// </summary>
	public interface ITModel
	{
		string getTModelKey();
		void setTModelKey(string tModelKey);
		string getOperator();
		void setOperator(string @operator);
		string getAuthorizedName();
		void setAuthorizedName(string authorizedName);
		string getName();
		void setName(string name);
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		Vector getCategoryBag();
		void setCategoryBag(Vector categoryBag);
		Vector getIdentifierBag();
		void setIdentifierBag(Vector identifierBag);
		IOverviewDoc getOverviewDoc();
		void setOverviewDoc(IOverviewDoc overviewDoc);
	}

	public interface ITModelDetail
	{
		string getOperator();
		bool getTruncated();
		Vector getTModels();
	}

	public interface ITModelInfo
	{
		IName getName();
		string getTModelKey();
	}

	/// <summary>
	/// The nesting runs from binding template to instance detail, then to a Vector of instance
	/// infos, each with an optional IInstanceDetail and its overview doc.
	/// </summary>
	public interface ITModelInstanceDetail
	{
		Vector getTModelInstanceInfos();
		void setTModelInstanceInfos(Vector tModelInstanceInfos);
	}

	public interface ITModelInstanceInfo
	{
		Vector getDescriptions();
		void setDescriptions(Vector descriptions);
		IInstanceDetail getInstanceDetail();
		void setInstanceDetail(IInstanceDetail instanceDetail);
		string getTModelKey();
		void setTModelKey(string tModelKey);
	}

	public interface ITModelList
	{
		string getOperator();
		bool getTruncated();
		Vector getTModelInfos();
	}

	/// <summary>
	/// The find and get calls take no authInfo. Every save, delete and assertion call takes
	/// authInfo first. setInquiryURL and setPublishURL set the endpoints separately.
	/// </summary>
	public interface IUddiProxy
	{
		void setInquiryURL(string url);
		void setPublishURL(string url);
		/// <summary>
		/// Each find call ends with an int maxRows. The get...Detail and delete calls take Vectors
		/// of key strings rather than entity objects.
		/// </summary>
		IBindingDetail findBinding(Vector findQualifiers, string serviceKey, Vector tModelBag, int maxRows);
		IBusinessList findBusiness(Vector names, Vector discoveryURLs, Vector identifierBag, Vector categoryBag, Vector tModelBag, Vector findQualifiers, int maxRows);
		IRelatedBusinessesList findRelatedBusinesses(string businessKey, IKeyedReference keyedReference, Vector findQualifiers, int maxRows);
		IServiceList findService(string businessKey, Vector names, Vector categoryBag, Vector tModelBag, Vector findQualifiers, int maxRows);
		ITModelList findTModel(string name, Vector categoryBag, Vector identifierBag, Vector findQualifiers, int maxRows);
		IBindingDetail getBindingDetail(Vector bindingKeyStrings);
		IBusinessDetail getBusinessDetail(Vector businessKeyStrings);
		IServiceDetail getServiceDetail(Vector serviceKeyStrings);
		ITModelDetail getTModelDetail(Vector tModelKeyStrings);
		IAssertionStatusReport getAssertionStatusReport(string authInfo, ICompletionStatus completionStatus);
		IDispositionReport deleteBinding(string authInfo, Vector bindingKeyStrings);
		IDispositionReport deleteBusiness(string authInfo, Vector businessKeyStrings);
		IDispositionReport deleteService(string authInfo, Vector serviceKeyStrings);
		IDispositionReport deleteTModel(string authInfo, Vector tModelKeyStrings);
		IDispositionReport deletePublisherAssertions(string authInfo, Vector publisherAssertions);
		IDispositionReport discardAuthToken(string authInfo);
		IAuthToken getAuthToken(string userid, string cred);
		IRegisteredInfo getRegisteredInfo(string authInfo);
		IBindingDetail saveBinding(string authInfo, Vector bindingTemplates);
		IBusinessDetail saveBusiness(string authInfo, Vector businessEntities);
		IServiceDetail saveService(string authInfo, Vector businessServices);
		ITModelDetail saveTModel(string authInfo, Vector tModels);
		IDispositionReport addPublisherAssertions(string authInfo, Vector publisherAssertion);
		IPublisherAssertionDetail getPublisherAssertions(string authInfo);
		IPublisherAssertionDetail setPublisherAssertions(string authInfo, Vector publisherAssertion);
	}

}
