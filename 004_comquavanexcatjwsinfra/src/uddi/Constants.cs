namespace com.quavanex.catjwsinfra.uddi
{
	/// <summary>
	/// Class representing the QuavaNex UDDI registry Types TModel.
	/// 
	/// <para>Semantics:
	/// </para>
	/// <pre>
	/// &lt;tModel tModelKey=&quot;uuid:c1acf26d-9672-4404-9d70-39b756e62ab4&quot;&gt;
	///   &lt;name&gt;uddi-org:types&lt;/name&gt;
	///   &lt;categoryBag&gt;
	///     &lt;keyedReference
	///       tModelKey=&quot;uuid:db77450d-9fa8-45d4-a7bc-04411d14e384&quot;
	///       keyName=&quot;uddi-org:types&quot;
	///       keyValue=&quot;categorization&quot; /&gt;
	///   &lt;/categoryBag&gt;
    /// &lt;/tModel&gt;
	/// </pre>
	/// 
	/// <para>Name:
	/// </para>
	/// <pre>
	/// &lt;name&gt;uddi-org:types&lt;/name&gt;
	/// </pre>
	/// 
	/// <para>Key:
	/// </para>
	/// <pre>
	/// uuid:c1acf26d-9672-4404-9d70-39b756e62ab4
	/// </pre>
	/// 
	/// <para>Category: Service Type
	/// </para>
	/// <pre>
	/// &lt;keyedReference
	///  tModelKey=&quot;uuid:db77450d-9fa8-45d4-a7bc-04411d14e384&quot;
	///  keyName=&quot;uddi-org:types&quot;
	///  keyValue=&quot;categorization&quot; /&gt;
	/// </pre>
	/// 
	/// <para>Description: This is a tModel for differentiating categorization tModels from
	/// other types of tModel. Placement in the category bag of the UDDI tModel is required for any
	/// tModel being used as a categorization tModel to satisfy this requirement
	/// </para>
	/// 
	/// <para>Category Definition:
	/// </para>
	/// <pre>
	/// categorization:
    ///     When used in the category bag of a tModel describing a service type, subsequent
	///     additions of categorization keyed references must use the same tModelKey. This value represents
	///     categorization tModels for which only a subset of the valid key values are valid.
	///     When used in a keyed reference, the keyed reference's keyValue attribute must contain a valid
	///     value from this taxonomy. The Hex encoded SHA1 hash of the canonicalized version
	///     of taxonomy taken from the UDDI registry MUST be placed in the tModel's checksum field as
	///     described in section 5.1.1 of the UDDI Data Structure Specification, v2.04 [1]
	/// 
	/// unchecked:
	///     When used in the category bag of a tModel describing a service type, subsequent
	///     additions of categorization keyed references must use the same tModelKey. This value represents
	///     categorization tModels for which any values are acceptable.
	/// 
	/// wsdlSpec:
	///     distinguishes tModels that represent WSDL documents themselves
	/// </pre>
	/// 
	/// <para>checkedBy:
	/// </para>
	/// <pre>fstype</pre>
	/// 
	/// <para>checkSum:
	/// </para>
	/// <pre>c36256616519f876824f2efe65b259c982bd9a13</pre>
	/// </summary>
	public sealed class Constants
	{
		/// <summary>
		/// The Types TModel name is "uddi-org:types" </summary>
		public const System.String UDDI_TYPES_TMODEL_NAME = "uddi-org:types";
		/// <summary>
		/// The Types TModel key is "uuid:c1acf26d-9672-4404-9d70-39b756e62ab4". </summary>
		public const System.String UDDI_TYPES_TMODELKEY = "uuid:c1acf26d-9672-4404-9d70-39b756e62ab4";
		/// <summary>
		/// The Types TModel keyName attribute in keyedReference elements </summary>
		public const System.String UDDI_TYPES_KEYNAME = "types";
		/// <summary>
		/// The Types TModel keyValue categorization </summary>
		public const System.String UDDI_TYPES_KEYVALUE_CATEGORYIZATION = "categorization";
		/// <summary>
		/// The Types TModel keyValue unchecked </summary>
		public const System.String UDDI_TYPES_KEYVALUE_UNCHECKED = "unchecked";
		/// <summary>
		/// The Types TModel keyValue wsdlSpec </summary>
		public const System.String UDDI_TYPES_KEYVALUE_WSDLSPEC = "wsdlSpec";	
		
		/// <summary>
		/// The General Keywords TModel name "uddi-org:general_keywords". </summary>
		public const System.String UDDI_ORG_GENERAL_KEYWORDS_TMODEL_NAME = "uddi-org:general_keywords";
		/// <summary>
		/// The General Keywords TModel key "uuid:A035A07C-F362-44dd-8F95-E2B134BF43B4". </summary>
		public const System.String UDDI_ORG_GENERAL_KEYWORDS_TMODELKEY = "uuid:A035A07C-F362-44dd-8F95-E2B134BF43B4";
	
		/// <summary>
		/// The WSDL Entity Type TModel name "uddi-org:wsdl:types". </summary>
		public const System.String WSDL_ENTITY_TYPE_TMODEL_NAME = "uddi-org:wsdl:types";
		/// <summary>
		/// The WSDL entity type TModel key "uuid:6e090afa-33e5-36eb-81b7-1ca18373f457". </summary>
		public const System.String WSDL_ENTITY_TYPE_TMODELKEY = "uuid:6e090afa-33e5-36eb-81b7-1ca18373f457";
		/// <summary>
		/// The WSDL entity type TModel keyName attribute "WSDL entity type". </summary>
		public const System.String WSDL_ENTITY_TYPE_KEYNAME = "WSDL entity type";
		/// <summary>
		/// The WSDL entity type TModel keyValue "portType". </summary>
		public const System.String WSDL_ENTITY_TYPE_PORTTYPE_KEYVALUE = "portType";
		/// <summary>
		/// The WSDL entity type TModel keyValue "binding". </summary>
		public const System.String WSDL_ENTITY_TYPE_BINDING_KEYVALUE = "binding";
		/// <summary>
		/// The WSDL entity type TModel keyValue "service". </summary>
		public const System.String WSDL_ENTITY_TYPE_SERVICE_KEYVALUE = "service";

		/// <summary>
		/// The XML namespace TModel name "uddi-org:xml:namespace". </summary>
		public const System.String XML_NAMESPACE_TMODEL_NAME = "uddi-org:xml:namespace";
		/// <summary>
		/// The XML namespace TModel key "uuid:d01987d1-ab2e-3013-9be2-2a66eb99d824". </summary>
		public const System.String XML_NAMESPACE_TMODELKEY = "uuid:d01987d1-ab2e-3013-9be2-2a66eb99d824";
		/// <summary>
		/// The xml namespace TModel keyName attribute "XML namespace". </summary>
		public const System.String XML_NAMESPACE_KEYNAME = "XML namespace";

		/// <summary>
		/// The XML local name TModel name "uddi-org:xml:localName". </summary>
		public const System.String XML_LOCAL_NAME_TMODEL_NAME = "uddi-org:xml:localName";
		/// <summary>
		/// The XML local name TModel key "uuid:2ec65201-9109-3919-9bec-c9dbefcaccf6". </summary>
		public const System.String XML_LOCAL_NAME_TMODELKEY = "uuid:2ec65201-9109-3919-9bec-c9dbefcaccf6";
		/// <summary>
		/// The XML local name TModel keyName "XML local name". </summary>
		public const System.String XML_LOCAL_NAME_KEYNAME = "XML local name";

		/// <summary>
		/// The WSDL portType reference TModel name "uddi-org:wsdl:portTypeReference". </summary>
		public const System.String WSDL_PORTTYPE_REFERENCE_TMODEL_NAME = "uddi-org:wsdl:portTypeReference";
		/// <summary>
		/// The WSDL portType reference TModel key "uuid:082b0851-25d8-303c-b332-f24a6d53e38e". </summary>
		public const System.String WSDL_PORTTYPE_REFERENCE_TMODELKEY = "uuid:082b0851-25d8-303c-b332-f24a6d53e38e";
		/// <summary>
		/// The WSDL portType reference TModel keyName attribute "WSDL portType reference". </summary>
		public const System.String WSDL_PORTTYPE_REFERENCE_KEYNAME = "WSDL portType reference";

		/// <summary>
		/// The WSDL protocol categorization TModel name "uddi-org:wsdl:categorization:protocol". </summary>
		public const System.String PROTOCOL_CATEGORIZATION_TMODEL_NAME = "uddi-org:wsdl:categorization:protocol";
		/// <summary>
		/// The WSDL protocol categorization TModel key "uuid:4dc74177-7806-34d9-aecd-33c57dc3a865". </summary>
		public const System.String PROTOCOL_CATEGORIZATION_TMODELKEY = "uuid:4dc74177-7806-34d9-aecd-33c57dc3a865";
		/// <summary>
		/// The WSDL protocol categorization TModel keyName attribute "protocol". </summary>
		public const System.String PROTOCOL_CATEGORIZATION_KEYNAME = "protocol";

		/// <summary>
		/// The WSDL soap protocol TModel name "uddi-org:protocol:soap" </summary>
		public const System.String SOAP_PROTOCOL_TMODELNAME = "uddi-org:protocol:soap";
		/// <summary>
		/// The WSDL soap protocol TModel key "uuid:aa254698-93de-3870-8df3-a5c075d64a0e" </summary>
		public const System.String SOAP_PROTOCOL_TMODELKEY = "uuid:aa254698-93de-3870-8df3-a5c075d64a0e";

		/// <summary>
		/// The WSDL transport categorization TModel name "uddi-org:wsdl:categorization:transport". </summary>
		public const System.String TRANSPORT_CATEGORIZATION_TMODEL_NAME = "uddi-org:wsdl:categorization:transport";
		/// <summary>
		/// The WSDL transport categorization TModel key "uuid:e5c43936-86e4-37bf-8196-1d04b35c0099". </summary>
		public const System.String TRANSPORT_CATEGORIZATION_TMODELKEY = "uuid:e5c43936-86e4-37bf-8196-1d04b35c0099";
		/// <summary>
		/// The WSDL transport categorization TModel keyName attribute "transport". </summary>
		public const System.String TRANSPORT_CATEGORIZATION_KEYNAME = "transport";

		/// <summary>
		/// The WSDL http transport TModel name "uddi-org:http" </summary>
		public const System.String HTTP_TRANSPORT_TMODELNAME = "uddi-org:http";
		/// <summary>
		/// The WSDL http transport TModel key "uuid:68de9e80-ad09-469d-8a37-088422bfbc36" </summary>
		public const System.String HTTP_TRANSPORT_TMODELKEY = "uuid:68de9e80-ad09-469d-8a37-088422bfbc36";
	
		/// <summary>
		/// The default categorization TModel name "urn:x-quavanex:entity" </summary>
		public const System.String DEFAULT_CATEGORY_TMODEL_NAME = "urn:x-quavanex:entity";
		/// <summary>
		/// The default categorization TModel keyName "QuavaNex entity" </summary>
		public const System.String DEFAULT_CATEGORY_TMODEL_KEYNAME = "QuavaNex entity";
		/// <summary>
		/// The default categorization TModel keyValue "CAA entity" </summary>
		public const System.String DEFAULT_CATEGORY_TMODEL_KEYVALUE = "CAA entity";

		/// <summary>
		/// The WSDL categorization TModel name "urn:x-quavanex:service:wsdl" </summary>
		public const System.String WSDL_CATEGORY_TMODEL_NAME = "urn:x-quavanex:service:wsdl";

		/// <summary>
		/// The default business name "QuavaNex" </summary>
		public const System.String DEFAULT_BUSINESS_NAME = "QuavaNex";
		/// <summary>
		/// The default businessDescription "Provider of CAA web services" </summary>
		public const System.String DEFAULT_BUSINESS_DESCRIPTION = "Provider of CAA web services";

		/// <summary>
		/// The private constructor keeps this holder of constants from being instantiated.
		/// </summary>
		private Constants()
		{
        }
    }
}
