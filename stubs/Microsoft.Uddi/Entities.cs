// Replacement for the Microsoft UDDI SDK (Microsoft.Uddi.dll): the UDDI v2 data structures (names, keyed
// references, businesses, services, binding templates, tModels, assertions) and their collections, with the
// members part 055 calls. Collections convert to and from arrays, as 055's adaptors cast them.
using System.Collections.Generic;

namespace Microsoft.Uddi
{
    public class StringCollection : List<string> { }
    public enum Truncated { False, True }
}

namespace Microsoft.Uddi.Api
{
    public enum CompletionStatusType { complete, fromKeyIncomplete, toKeyIncomplete }
    public enum KeyType { businessKey, serviceKey, bindingKey, tModelKey }

    public class Name
    {
        public Name() { }
        public Name(string value) { Text = value; }
        public Name(string isoLanguageCode, string value) { IsoLanguageCode = isoLanguageCode; Text = value; }
        public string Text { get; set; }
        public string IsoLanguageCode { get; set; }
    }
    public class Description
    {
        public Description() { }
        public Description(string isoLanguageCode, string value) { IsoLanguageCode = isoLanguageCode; Text = value; }
        public string Text { get; set; }
        public string IsoLanguageCode { get; set; }
    }
    public class KeyedReference
    {
        public string TModelKey { get; set; }
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
    }
    public class FindQualifier
    {
        public FindQualifier() { }
        public FindQualifier(string value) { Value = value; }
        public string Value { get; set; }
    }
    public class ErrInfo
    {
        public string ErrCode { get; set; }
        public string Text { get; set; }
    }
    public class Result
    {
        public int Errno { get; set; }
        public ErrInfo ErrInfo { get; set; }
        public KeyType KeyType { get; set; }
    }

    public class NameCollection : List<Name>
    {
        public static implicit operator NameCollection(Name[] a) { if (a == null) return null; var c = new NameCollection(); c.AddRange(a); return c; }
        public static explicit operator Name[](NameCollection c) => c?.ToArray();
    }
    public class DescriptionCollection : List<Description>
    {
        public static implicit operator DescriptionCollection(Description[] a) { if (a == null) return null; var c = new DescriptionCollection(); c.AddRange(a); return c; }
        public static explicit operator Description[](DescriptionCollection c) => c?.ToArray();
    }
    public class KeyedReferenceCollection : List<KeyedReference> { }
    public class FindQualifierCollection : List<FindQualifier> { }
    public class ResultCollection : List<Result> { }

    /// <summary>A category bag is a keyed-reference collection; this type only carries the cast.</summary>
    public class CategoryBag
    {
        readonly KeyedReferenceCollection items;
        CategoryBag(KeyedReferenceCollection items) { this.items = items; }
        public static explicit operator CategoryBag(KeyedReferenceCollection c) => c == null ? null : new CategoryBag(c);
        public static implicit operator KeyedReferenceCollection(CategoryBag b) => b?.items;
    }
    /// <summary>An identifier bag is a keyed-reference collection; this type only carries the cast.</summary>
    public class IdentifierBag
    {
        readonly KeyedReferenceCollection items;
        IdentifierBag(KeyedReferenceCollection items) { this.items = items; }
        public static explicit operator IdentifierBag(KeyedReferenceCollection c) => c == null ? null : new IdentifierBag(c);
        public static implicit operator KeyedReferenceCollection(IdentifierBag b) => b?.items;
    }
}

namespace Microsoft.Uddi.Binding
{
    using Microsoft.Uddi.Api;
    using Microsoft.Uddi.ServiceType;

    public enum URLType { mailto, http, https, ftp, fax, phone, other }

    public class AccessPoint
    {
        public AccessPoint() { }
        public AccessPoint(URLType urlType, string text) { URLType = urlType; Text = text; }
        public URLType URLType { get; set; }
        public string Text { get; set; }
    }
    public class HostingRedirector { public string BindingKey { get; set; } }
    public class BindingTemplate
    {
        public string BindingKey { get; set; }
        public string ServiceKey { get; set; }
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public AccessPoint AccessPoint { get; set; }
        public HostingRedirector HostingRedirector { get; set; }
        public TModelInstanceDetail TModelInstanceDetail { get; set; } = new TModelInstanceDetail();
    }
    public class BindingTemplateCollection : List<BindingTemplate>
    {
        public static implicit operator BindingTemplateCollection(BindingTemplate[] a) { if (a == null) return null; var c = new BindingTemplateCollection(); c.AddRange(a); return c; }
        public static explicit operator BindingTemplate[](BindingTemplateCollection c) => c?.ToArray();
    }
}

namespace Microsoft.Uddi.ServiceType
{
    using Microsoft.Uddi.Api;

    public class OverviewDoc
    {
        public string OverviewURL { get; set; }
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
    }
    public class InstanceDetail
    {
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public OverviewDoc OverviewDoc { get; set; }
        public string InstanceParm { get; set; }
    }
    public class TModelInstanceInfo
    {
        public string TModelKey { get; set; }
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public InstanceDetail InstanceDetail { get; set; }
    }
    public class TModelInstanceInfoCollection : List<TModelInstanceInfo> { }
    public class TModelInstanceDetail { public TModelInstanceInfoCollection TModelInstanceInfos { get; set; } = new TModelInstanceInfoCollection(); }
    public class TModel
    {
        public string TModelKey { get; set; }
        public string Operator { get; set; }
        public string AuthorizedName { get; set; }
        public string Name { get; set; }
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public OverviewDoc OverviewDoc { get; set; }
        public KeyedReferenceCollection IdentifierBag { get; set; } = new KeyedReferenceCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
    }
    public class TModelCollection : List<TModel> { }
    public class TModelInfo
    {
        public string TModelKey { get; set; }
        public string Name { get; set; }
    }
    public class TModelInfoCollection : List<TModelInfo> { }
}

namespace Microsoft.Uddi.Service
{
    using Microsoft.Uddi.Api;
    using Microsoft.Uddi.Binding;

    public class BusinessService
    {
        public string ServiceKey { get; set; }
        public string BusinessKey { get; set; }
        public NameCollection Names { get; set; } = new NameCollection();
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public BindingTemplateCollection BindingTemplates { get; set; } = new BindingTemplateCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
    }
    public class BusinessServiceCollection : List<BusinessService>
    {
        public static implicit operator BusinessServiceCollection(BusinessService[] a) { if (a == null) return null; var c = new BusinessServiceCollection(); c.AddRange(a); return c; }
        public static explicit operator BusinessService[](BusinessServiceCollection c) => c?.ToArray();
    }
    public class ServiceInfo
    {
        public string ServiceKey { get; set; }
        public string BusinessKey { get; set; }
        public string Name { get; set; }
    }
    public class ServiceInfoCollection : List<ServiceInfo> { }
}

namespace Microsoft.Uddi.Business
{
    using Microsoft.Uddi.Api;
    using Microsoft.Uddi.Service;

    public enum DirectionType { toKey, fromKey }

    public class DiscoveryUrl
    {
        public DiscoveryUrl() { }
        public DiscoveryUrl(string text, string useType) { Text = text; UseType = useType; }
        public string Text { get; set; }
        public string UseType { get; set; }
    }
    public class DiscoveryUrlCollection : List<DiscoveryUrl>
    {
        public static implicit operator DiscoveryUrlCollection(DiscoveryUrl[] a) { if (a == null) return null; var c = new DiscoveryUrlCollection(); c.AddRange(a); return c; }
        public static explicit operator DiscoveryUrl[](DiscoveryUrlCollection c) => c?.ToArray();
    }
    public class BusinessEntity
    {
        public string BusinessKey { get; set; }
        public string Operator { get; set; }
        public string AuthorizedName { get; set; }
        public DiscoveryUrlCollection DiscoveryUrls { get; set; } = new DiscoveryUrlCollection();
        public NameCollection Names { get; set; } = new NameCollection();
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public BusinessServiceCollection BusinessServices { get; set; } = new BusinessServiceCollection();
        public KeyedReferenceCollection IdentifierBag { get; set; } = new KeyedReferenceCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
    }
    public class BusinessEntityCollection : List<BusinessEntity> { }
    public class BusinessInfo
    {
        public string BusinessKey { get; set; }
        public string Name { get; set; }
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public ServiceInfoCollection ServiceInfos { get; set; } = new ServiceInfoCollection();
    }
    public class BusinessInfoCollection : List<BusinessInfo> { }
    public class PublisherAssertion
    {
        public PublisherAssertion() { }
        public PublisherAssertion(string fromKey, string toKey, KeyedReference keyedReference) { FromKey = fromKey; ToKey = toKey; KeyedReference = keyedReference; }
        public string FromKey { get; set; }
        public string ToKey { get; set; }
        public KeyedReference KeyedReference { get; set; }
    }
    public class PublisherAssertionCollection : List<PublisherAssertion> { }
    public class KeysOwned
    {
        public string FromKey { get; set; }
        public string ToKey { get; set; }
    }
    public class AssertionStatusItem
    {
        public string FromKey { get; set; }
        public string ToKey { get; set; }
        public KeyedReference KeyedReference { get; set; }
        public KeysOwned KeysOwned { get; set; }
        public CompletionStatusType CompletionStatus { get; set; }
    }
    public class AssertionStatusItemCollection : List<AssertionStatusItem> { }
    public class SharedRelationships
    {
        public DirectionType Direction { get; set; }
        public KeyedReferenceCollection KeyedReferencesSerialize { get; set; } = new KeyedReferenceCollection();
    }
    public class RelatedBusinessInfo
    {
        public string BusinessKey { get; set; }
        public NameCollection Names { get; set; } = new NameCollection();
        public DescriptionCollection Descriptions { get; set; } = new DescriptionCollection();
        public SharedRelationships[] SharedRelationships { get; set; }
    }
    public class RelatedBusinessInfoCollection : List<RelatedBusinessInfo> { }
}
