// Replacement for the Microsoft UDDI SDK (Microsoft.Uddi.dll): the UDDI v2 inquiry and publish messages
// (find_*, get_*, save_*, delete_*, assertions, authentication) and their replies. Send() answers each one
// from the in-memory Registry instead of a SOAP call; Inquire/Publish keep the endpoint settings.
using System.Net;
using Microsoft.Uddi.Api;
using Microsoft.Uddi.Binding;
using Microsoft.Uddi.Business;
using Microsoft.Uddi.Service;
using Microsoft.Uddi.ServiceType;

namespace Microsoft.Uddi
{
    /// <summary>
    /// Each message's Send() passes the message to the Registry overload for its type and returns
    /// the reply object built in the same process, so nothing is serialized or sent over HTTP. Url
    /// only supplies the host used as the operator name, and the Credentials and CookieContainer of
    /// HttpClient are never read. A failed call throws UddiSoapException holding a one-result
    /// DispositionReport, the shape a registry fault takes.
    /// </summary>
    public class UddiHttpClient
    {
        public ICredentials Credentials { get; set; }
        public CookieContainer CookieContainer { get; set; }
    }
    public static class Inquire
    {
        public static string Url { get; set; }
        public static UddiHttpClient HttpClient { get; } = new UddiHttpClient();
    }
    public static class Publish
    {
        public static string Url { get; set; }
        public static UddiHttpClient HttpClient { get; } = new UddiHttpClient();
    }

    /// <summary>A UDDI fault: the registry's dispositionReport with one error result.</summary>
    public class UddiSoapException : System.Exception
    {
        public UddiSoapException(int errno, string errCode, string text) : base(errCode + ": " + text)
        {
            DispositionReport = new DispositionReport();
            DispositionReport.Results.Add(new Result { Errno = errno, ErrInfo = new ErrInfo { ErrCode = errCode, Text = text } });
        }
        public DispositionReport DispositionReport { get; }
        public int Number => DispositionReport.Results[0].Errno;
    }

    // ---- replies ----
    public abstract class UddiReply
    {
        /// <summary>
        /// The operator is taken when the reply object is created: the host of Inquire.Url, else of
        /// Publish.Url, else localhost. In the SDK it is the operator attribute that the registry
        /// sends back.
        /// </summary>
        public string Operator { get; set; } = Registry.OperatorName;
        public Truncated Truncated { get; set; }
    }
    public class BusinessList : UddiReply { public BusinessInfoCollection BusinessInfos { get; set; } = new BusinessInfoCollection(); }
    public class ServiceList : UddiReply { public ServiceInfoCollection ServiceInfos { get; set; } = new ServiceInfoCollection(); }
    public class TModelList : UddiReply { public TModelInfoCollection TModelInfos { get; set; } = new TModelInfoCollection(); }
    public class RelatedBusinessList : UddiReply { public RelatedBusinessInfoCollection RelatedBusinessInfos { get; set; } = new RelatedBusinessInfoCollection(); }
    public class BusinessDetail : UddiReply { public BusinessEntityCollection BusinessEntities { get; set; } = new BusinessEntityCollection(); }
    public class ServiceDetail : UddiReply { public BusinessServiceCollection BusinessServices { get; set; } = new BusinessServiceCollection(); }
    public class BindingDetail : UddiReply { public BindingTemplateCollection BindingTemplates { get; set; } = new BindingTemplateCollection(); }
    public class TModelDetail : UddiReply { public TModelCollection TModels { get; set; } = new TModelCollection(); }
    public class RegisteredInfo : UddiReply
    {
        public BusinessInfoCollection BusinessInfos { get; set; } = new BusinessInfoCollection();
        public TModelInfoCollection TModelInfos { get; set; } = new TModelInfoCollection();
    }
    public class DispositionReport : UddiReply
    {
        public string Generic { get; set; } = "2.0";
        public ResultCollection Results { get; set; } = new ResultCollection();
    }
    public class AssertionStatusReport : UddiReply { public AssertionStatusItemCollection AssertionStatusItems { get; set; } = new AssertionStatusItemCollection(); }
    public class PublisherAssertionDetail : UddiReply
    {
        public string AuthorizedName { get; set; }
        public PublisherAssertionCollection PublisherAssertions { get; set; } = new PublisherAssertionCollection();
    }

    // ---- inquiry ----
    public abstract class FindMessage
    {
        public FindQualifierCollection FindQualifiers { get; set; } = new FindQualifierCollection();
        public int MaxRows { get; set; }
    }
    public class FindBusiness : FindMessage
    {
        public NameCollection Names { get; set; } = new NameCollection();
        public DiscoveryUrlCollection DiscoveryUrls { get; set; } = new DiscoveryUrlCollection();
        public KeyedReferenceCollection IdentifierBag { get; set; } = new KeyedReferenceCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
        public StringCollection TModelKeys { get; set; } = new StringCollection();
        public BusinessList Send() => Registry.Find(this);
    }
    public class FindService : FindMessage
    {
        public string BusinessKey { get; set; }
        public NameCollection Names { get; set; } = new NameCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
        public StringCollection TModelKeys { get; set; } = new StringCollection();
        public ServiceList Send() => Registry.Find(this);
    }
    public class FindBinding : FindMessage
    {
        public string ServiceKey { get; set; }
        public StringCollection TModelKeys { get; set; } = new StringCollection();
        public BindingDetail Send() => Registry.Find(this);
    }
    public class FindTModel : FindMessage
    {
        public string Name { get; set; }
        public KeyedReferenceCollection IdentifierBag { get; set; } = new KeyedReferenceCollection();
        public KeyedReferenceCollection CategoryBag { get; set; } = new KeyedReferenceCollection();
        public TModelList Send() => Registry.Find(this);
    }
    public class FindRelatedBusinesses : FindMessage
    {
        public string BusinessKey { get; set; }
        public KeyedReference KeyedReference { get; set; }
        public RelatedBusinessList Send() => Registry.Find(this);
    }
    public class GetBusinessDetail { public StringCollection BusinessKeys { get; set; } = new StringCollection(); public BusinessDetail Send() => Registry.Get(this); }
    public class GetServiceDetail { public StringCollection ServiceKeys { get; set; } = new StringCollection(); public ServiceDetail Send() => Registry.Get(this); }
    public class GetBindingDetail { public StringCollection BindingKeys { get; set; } = new StringCollection(); public BindingDetail Send() => Registry.Get(this); }
    public class GetTModelDetail { public StringCollection TModelKeys { get; set; } = new StringCollection(); public TModelDetail Send() => Registry.Get(this); }

    // ---- publish ----
    public abstract class PublishMessage { public string AuthInfo { get; set; } }
    public class SaveBusiness : PublishMessage { public BusinessEntityCollection BusinessEntities { get; set; } = new BusinessEntityCollection(); public BusinessDetail Send() => Registry.Save(this); }
    public class SaveService : PublishMessage { public BusinessServiceCollection BusinessServices { get; set; } = new BusinessServiceCollection(); public ServiceDetail Send() => Registry.Save(this); }
    public class SaveBinding : PublishMessage { public BindingTemplateCollection BindingTemplates { get; set; } = new BindingTemplateCollection(); public BindingDetail Send() => Registry.Save(this); }
    public class SaveTModel : PublishMessage { public TModelCollection TModels { get; set; } = new TModelCollection(); public TModelDetail Send() => Registry.Save(this); }
    public class DeleteBusiness : PublishMessage { public StringCollection BusinessKeys { get; set; } = new StringCollection(); public DispositionReport Send() => Registry.Delete(this); }
    public class DeleteService : PublishMessage { public StringCollection ServiceKeys { get; set; } = new StringCollection(); public DispositionReport Send() => Registry.Delete(this); }
    public class DeleteBinding : PublishMessage { public StringCollection BindingKeys { get; set; } = new StringCollection(); public DispositionReport Send() => Registry.Delete(this); }
    public class DeleteTModel : PublishMessage { public StringCollection TModelKeys { get; set; } = new StringCollection(); public DispositionReport Send() => Registry.Delete(this); }
    public class GetRegisteredInfo : PublishMessage { public RegisteredInfo Send() => Registry.Get(this); }
    public class AddPublisherAssertions : PublishMessage { public PublisherAssertionCollection PublisherAssertions { get; set; } = new PublisherAssertionCollection(); public DispositionReport Send() => Registry.Assert(this); }
    public class SetPublisherAssertions : PublishMessage { public PublisherAssertionCollection PublisherAssertions { get; set; } = new PublisherAssertionCollection(); public PublisherAssertionDetail Send() => Registry.Assert(this); }
    public class DeletePublisherAssertions : PublishMessage { public PublisherAssertionCollection PublisherAssertions { get; set; } = new PublisherAssertionCollection(); public DispositionReport Send() => Registry.Assert(this); }
    public class GetPublisherAssertions : PublishMessage { public PublisherAssertionDetail Send() => Registry.Assert(this); }
    public class GetAssertionStatusReport : PublishMessage
    {
        public CompletionStatusType CompletionStatus { get; set; }
        public AssertionStatusReport Send() => Registry.Assert(this);
    }
}

namespace Microsoft.Uddi.Authentication
{
    public class AuthToken
    {
        public string AuthInfo { get; set; }
        public string Operator { get; set; } = Registry.OperatorName;
    }
    /// <summary>Issues a token for UserID; the stand-in registry checks no password.</summary>
    public class GetAuthToken
    {
        public string UserID { get; set; }
        public string Credentials { get; set; }
        public AuthToken Send() => Registry.Login(UserID);
    }
    public class DiscardAuthToken : PublishMessage { public DispositionReport Send() => Registry.Logout(AuthInfo); }
}
