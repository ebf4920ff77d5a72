/*
 * Implements the IUddiProxy operations on top of the Microsoft UDDI SDK request classes. Each
 * operation creates the matching SDK request object and fills its fields by passing the caller's
 * Vector or interface arguments through a Converter.to method. It then calls Send and returns the
 * reply as converted by a Converter.from method. Endpoint URLs, HTTP credentials and cookies are
 * held in the SDK's static Inquire and Publish members, so every adaptor instance shares them, and
 * a request goes to whatever URL was last assigned there. Any exception raised while converting or
 * sending reaches the caller wrapped in an MsUddiException.
 */
using System;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.uddiitf;
using Microsoft.Uddi;

namespace com.quavanex.uddims
{
    /// <summary>
    /// The adaptor keeps no fields of its own, so all connection state is set on the SDK's static
    /// members by setInquiryURL and setPublishURL and is then used by the request methods.
    /// </summary>
    public class UddiProxyAdaptor : IUddiProxy
    {
        /// <summary>
        /// Nothing to initialise here, because the URLs and credentials are assigned through the
        /// setter methods.
        /// </summary>
        public UddiProxyAdaptor()
        {
        }

        /// <summary>
        /// Sets the inquiry endpoint and, when the UDDIRegistry settings group holds a remote user
        /// and password, installs those credentials on both the inquiry and the publish HTTP
        /// clients. The publish client therefore gets credentials only after this method has run
        /// with both settings present. If both are not present, credentials and cookies set by an
        /// earlier call are left in place.
        /// </summary>
        public virtual void setInquiryURL(string url)
        {
            // The URL is assigned before the settings are read, so it takes effect even if reading
            // the settings fails.
            Microsoft.Uddi.Inquire.Url = url;
            // A CATSettingException from reading the settings is caught and ignored. In that case
            // the URL stays set and no credentials are changed.
            try
            {
                CATSetting catSetting = new CATSetting(CATSession.getCurrentSession().getEnv(), true);
                // Both lookups default to the empty string, so a missing key fails the length
                // check below and leaves the clients untouched.
                string userName = catSetting.getString("UDDIRegistry", "CATUDDIRemoteUsr", "");
                string password = catSetting.getString("UDDIRegistry", "CATUDDIRemotePwd", "");
                // Credentials are applied only when both values are non-empty. With a user but no
                // password, for example, nothing is changed.
                if (userName.Length > 0 && password.Length > 0)
                {
                    // The stored password is Base64 text. The decoded array is cast to byte[] by
                    // way of System.Array and is read as a string in the system's default ANSI
                    // code page, so non-ASCII passwords depend on that code page.
                    password = System.Text.Encoding.Default.GetString((byte[])(System.Array)com.quavanex.catjsystem.catjsysso.CATBase64Utils.decode(password));
                    System.Net.NetworkCredential networkCredentials = new System.Net.NetworkCredential(userName, password);
                    // One cookie container is shared by both clients, so cookies received on an
                    // inquiry call are also sent with publish calls and the other way round.
                    System.Net.CookieContainer cookieContainer = new System.Net.CookieContainer();
                    // The same NetworkCredential object serves both the Inquire and the Publish
                    // HTTP clients.
                    Microsoft.Uddi.Inquire.HttpClient.Credentials = networkCredentials;
                    Microsoft.Uddi.Inquire.HttpClient.CookieContainer = cookieContainer;
                    Microsoft.Uddi.Publish.HttpClient.Credentials = networkCredentials;
                    Microsoft.Uddi.Publish.HttpClient.CookieContainer = cookieContainer;
                }
            }
            catch (CATSettingException)
            {
            }
        }

        /// <summary>
        /// Only the publish endpoint is changed here. Publish credentials come from setInquiryURL,
        /// so calling this method alone leaves the publish client without the configured user.
        /// </summary>
        public virtual void setPublishURL(string url)
        {
            Microsoft.Uddi.Publish.Url = url;
        }

        /// <summary>
        /// Each Vector or interface argument is converted into the SDK's own type before being
        /// assigned. Any exception, whether from a Converter method or from Send, is caught and
        /// rethrown as an MsUddiException.
        /// </summary>
        public virtual IBindingDetail findBinding(Vector findQualifiers, string serviceKey, Vector tModelBag, int maxRows)
        {
            try
            {
                Microsoft.Uddi.FindBinding msFindBinding = new Microsoft.Uddi.FindBinding();
                msFindBinding.FindQualifiers = Converter.toFindQualifiers(findQualifiers);
                msFindBinding.ServiceKey = serviceKey;
                msFindBinding.TModelKeys = Converter.toTModelBag(tModelBag);
                msFindBinding.MaxRows = maxRows;
                // Send runs the request against the static Inquire URL. The SDK reply is converted
                // back into the IBindingDetail interface type before it is returned.
                return Converter.fromBindingDetail(msFindBinding.Send());
            }
            catch (Exception e1)
            {
                // The original exception is passed into the MsUddiException constructor rather
                // than dropped, so callers catch one exception type for every proxy operation.
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Seven search criteria are copied one to one into the FindBusiness request. The list the
        /// SDK returns is then converted into an IBusinessList.
        /// </summary>
        public virtual IBusinessList findBusiness(Vector names, Vector discoveryURLs, Vector identifierBag, Vector categoryBag, Vector tModelBag, Vector findQualifiers, int maxRows)
        {
            try
            {
                FindBusiness msFindBusiness = new FindBusiness();
                msFindBusiness.Names = Converter.toNames(names);
                msFindBusiness.DiscoveryUrls = Converter.toDiscoveryURLs(discoveryURLs);
                msFindBusiness.IdentifierBag = Converter.toIdentifierBag(identifierBag);
                msFindBusiness.CategoryBag = Converter.toCategoryBag(categoryBag);
                msFindBusiness.TModelKeys = Converter.toTModelBag(tModelBag);
                msFindBusiness.FindQualifiers = Converter.toFindQualifiers(findQualifiers);
                msFindBusiness.MaxRows = maxRows;
                return Converter.fromBusinessList(msFindBusiness.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// A single keyed reference, rather than a Vector, is converted here, alongside the
        /// business key the related businesses are searched from.
        /// </summary>
        public virtual IRelatedBusinessesList findRelatedBusinesses(string businessKey, IKeyedReference keyedReference, Vector findQualifiers, int maxRows)
        {
            try
            {
                FindRelatedBusinesses msFindRelatedBusinesses = new FindRelatedBusinesses();
                msFindRelatedBusinesses.BusinessKey = businessKey;
                msFindRelatedBusinesses.KeyedReference = Converter.toKeyedReference(keyedReference);
                msFindRelatedBusinesses.FindQualifiers = Converter.toFindQualifiers(findQualifiers);
                msFindRelatedBusinesses.MaxRows = maxRows;
                return Converter.fromRelatedBusinessesList(msFindRelatedBusinesses.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Follows the same build, Send and convert steps as findBusiness, adding the owning
        /// business key as a plain string.
        /// </summary>
        public virtual IServiceList findService(string businessKey, Vector names, Vector categoryBag, Vector tModelBag, Vector findQualifiers, int maxRows)
        {
            try
            {
                FindService msFindService = new FindService();
                msFindService.BusinessKey = businessKey;
                msFindService.Names = Converter.toNames(names);
                msFindService.CategoryBag = Converter.toCategoryBag(categoryBag);
                msFindService.TModelKeys = Converter.toTModelBag(tModelBag);
                msFindService.FindQualifiers = Converter.toFindQualifiers(findQualifiers);
                msFindService.MaxRows = maxRows;
                return Converter.fromServiceList(msFindService.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The tModel name is passed as a single string, unlike the other find methods, which take
        /// a Vector of names.
        /// </summary>
        public virtual ITModelList findTModel(string name, Vector categoryBag, Vector identifierBag, Vector findQualifiers, int maxRows)
        {
            try
            {
                FindTModel msFindTModel = new FindTModel();
                msFindTModel.Name = name;
                msFindTModel.CategoryBag = Converter.toCategoryBag(categoryBag);
                msFindTModel.IdentifierBag = Converter.toIdentifierBag(identifierBag);
                msFindTModel.FindQualifiers = Converter.toFindQualifiers(findQualifiers);
                msFindTModel.MaxRows = maxRows;
                return Converter.fromTModelList(msFindTModel.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The get-detail methods convert the Vector of key strings with the shared
        /// Converter.toKeys before sending, and differ only in the SDK request class and the from
        /// conversion they use.
        /// </summary>
        public virtual IBindingDetail getBindingDetail(Vector bindingKeyStrings)
        {
            try
            {
                GetBindingDetail msGetBindingDetail = new GetBindingDetail();
                msGetBindingDetail.BindingKeys = Converter.toKeys(bindingKeyStrings);
                return Converter.fromBindingDetail(msGetBindingDetail.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual IBusinessDetail getBusinessDetail(Vector businessKeyStrings)
        {
            try
            {
                // GetBusinessDetail is referenced without the Microsoft.Uddi prefix and resolves
                // through the using directives above.
                GetBusinessDetail msGetBusinessDetail = new GetBusinessDetail();
                msGetBusinessDetail.BusinessKeys = Converter.toKeys(businessKeyStrings);
                return Converter.fromBusinessDetail(msGetBusinessDetail.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual IServiceDetail getServiceDetail(Vector serviceKeyStrings)
        {
            try
            {
                GetServiceDetail msGetServiceDetail = new GetServiceDetail();
                msGetServiceDetail.ServiceKeys = Converter.toKeys(serviceKeyStrings);
                return Converter.fromServiceDetail(msGetServiceDetail.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual ITModelDetail getTModelDetail(Vector tModelKeyStrings)
        {
            try
            {
                GetTModelDetail msGetTModelDetail = new GetTModelDetail();
                msGetTModelDetail.TModelKeys = Converter.toKeys(tModelKeyStrings);
                return Converter.fromTModelDetail(msGetTModelDetail.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// This is the first method that needs an authInfo token, which is normally obtained from
        /// getAuthToken. The completion status interface is converted to its SDK form before the
        /// request is sent.
        /// </summary>
        public virtual IAssertionStatusReport getAssertionStatusReport(string authInfo, ICompletionStatus completionStatus)
        {
            try
            {
                GetAssertionStatusReport msGetAssertionStatusReport = new GetAssertionStatusReport();
                msGetAssertionStatusReport.AuthInfo = authInfo;
                msGetAssertionStatusReport.CompletionStatus = Converter.toCompletionStatus(completionStatus);
                return Converter.fromAssertionStatusReport(msGetAssertionStatusReport.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Every delete method returns the registry's disposition report, converted to
        /// IDispositionReport, instead of any of the deleted entities.
        /// </summary>
        public virtual IDispositionReport deleteBinding(string authInfo, Vector bindingKeyStrings)
        {
            try
            {
                DeleteBinding msDeleteBinding = new DeleteBinding();
                msDeleteBinding.AuthInfo = authInfo;
                msDeleteBinding.BindingKeys = Converter.toKeys(bindingKeyStrings);
                return Converter.fromDispositionReport(msDeleteBinding.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual IDispositionReport deleteBusiness(string authInfo, Vector businessKeyStrings)
        {
            try
            {
                DeleteBusiness msDeleteBusiness = new DeleteBusiness();
                msDeleteBusiness.AuthInfo = authInfo;
                msDeleteBusiness.BusinessKeys = Converter.toKeys(businessKeyStrings);
                return Converter.fromDispositionReport(msDeleteBusiness.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Service keys are converted with the same Converter.toKeys used for binding, business and
        /// tModel keys.
        /// </summary>
        public virtual IDispositionReport deleteService(string authInfo, Vector serviceKeyStrings)
        {
            try
            {
                DeleteService msDeleteService = new DeleteService();
                msDeleteService.AuthInfo = authInfo;
                msDeleteService.ServiceKeys = Converter.toKeys(serviceKeyStrings);
                return Converter.fromDispositionReport(msDeleteService.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual IDispositionReport deleteTModel(string authInfo, Vector tModelKeyStrings)
        {
            try
            {
                DeleteTModel msDeleteTModel = new DeleteTModel();
                msDeleteTModel.AuthInfo = authInfo;
                msDeleteTModel.TModelKeys = Converter.toKeys(tModelKeyStrings);
                return Converter.fromDispositionReport(msDeleteTModel.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Assertions, not keys, identify what is deleted, so the Vector goes through
        /// Converter.toPublisherAssertions.
        /// </summary>
        public virtual IDispositionReport deletePublisherAssertions(string authInfo, Vector publisherAssertions)
        {
            try
            {
                DeletePublisherAssertions msDeletePublisherAssertions = new DeletePublisherAssertions();
                msDeletePublisherAssertions.AuthInfo = authInfo;
                msDeletePublisherAssertions.PublisherAssertions = Converter.toPublisherAssertions(publisherAssertions);
                return Converter.fromDispositionReport(msDeletePublisherAssertions.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The token is discarded through the SDK Authentication request class. The class is named
        /// in full here, as it is in getAuthToken below.
        /// </summary>
        public virtual IDispositionReport discardAuthToken(string authInfo)
        {
            try
            {
                Microsoft.Uddi.Authentication.DiscardAuthToken msDiscardAuthToken = new Microsoft.Uddi.Authentication.DiscardAuthToken();
                msDiscardAuthToken.AuthInfo = authInfo;
                return Converter.fromDispositionReport(msDiscardAuthToken.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The user ID and credential string are sent as given, without the Base64 decoding that
        /// setInquiryURL applies to the stored password. The token returned is converted to
        /// IAuthToken.
        /// </summary>
        public virtual IAuthToken getAuthToken(string userid, string cred)
        {
            try
            {
                Microsoft.Uddi.Authentication.GetAuthToken msGetAuthToken = new Microsoft.Uddi.Authentication.GetAuthToken();
                msGetAuthToken.UserID = userid;
                msGetAuthToken.Credentials = cred;
                return Converter.fromAuthToken(msGetAuthToken.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Only the auth token is sent. The registered-info reply is converted to IRegisteredInfo.
        /// </summary>
        public virtual IRegisteredInfo getRegisteredInfo(string authInfo)
        {
            try
            {
                GetRegisteredInfo msGetRegisteredInfo = new GetRegisteredInfo();
                msGetRegisteredInfo.AuthInfo = authInfo;
                return Converter.fromRegisteredInfo(msGetRegisteredInfo.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The save methods return the stored entities as detail objects converted from the SDK
        /// reply. For example, saveBinding returns an IBindingDetail, the same type findBinding and
        /// getBindingDetail produce.
        /// </summary>
        public virtual IBindingDetail saveBinding(string authInfo, Vector bindingTemplates)
        {
            try
            {
                SaveBinding msSaveBinding = new SaveBinding();
                msSaveBinding.AuthInfo = authInfo;
                msSaveBinding.BindingTemplates = Converter.toBindingTemplates(bindingTemplates);
                return Converter.fromBindingDetail(msSaveBinding.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        public virtual IBusinessDetail saveBusiness(string authInfo, Vector businessEntities)
        {
            try
            {
                SaveBusiness msSaveBusiness = new SaveBusiness();
                msSaveBusiness.AuthInfo = authInfo;
                msSaveBusiness.BusinessEntities = Converter.toBusinessEntities(businessEntities);
                return Converter.fromBusinessDetail(msSaveBusiness.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Business services go through Converter.toBusinessServices, and the reply comes back as
        /// an IServiceDetail, as with getServiceDetail.
        /// </summary>
        public virtual IServiceDetail saveService(string authInfo, Vector businessServices)
        {
            try
            {
                SaveService msSaveService = new SaveService();
                msSaveService.AuthInfo = authInfo;
                msSaveService.BusinessServices = Converter.toBusinessServices(businessServices);
                return Converter.fromServiceDetail(msSaveService.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The SDK reply is converted with fromTModelDetail, which getTModelDetail also uses.
        /// </summary>
        public virtual ITModelDetail saveTModel(string authInfo, Vector tModels)
        {
            try
            {
                SaveTModel msSaveTModel = new SaveTModel();
                msSaveTModel.AuthInfo = authInfo;
                msSaveTModel.TModels = Converter.toTModels(tModels);
                return Converter.fromTModelDetail(msSaveTModel.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Adding assertions yields a disposition report, whereas setPublisherAssertions below
        /// returns the assertion detail converted from the SDK reply.
        /// </summary>
        public virtual IDispositionReport addPublisherAssertions(string authInfo, Vector publisherAssertion)
        {
            try
            {
                AddPublisherAssertions msAddPublisherAssertions = new AddPublisherAssertions();
                msAddPublisherAssertions.AuthInfo = authInfo;
                msAddPublisherAssertions.PublisherAssertions = Converter.toPublisherAssertions(publisherAssertion);
                return Converter.fromDispositionReport(msAddPublisherAssertions.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// Only the auth token is sent. The SDK reply is converted into an
        /// IPublisherAssertionDetail.
        /// </summary>
        public virtual IPublisherAssertionDetail getPublisherAssertions(string authInfo)
        {
            try
            {
                GetPublisherAssertions msGetPublisherAssertions = new GetPublisherAssertions();
                msGetPublisherAssertions.AuthInfo = authInfo;
                return Converter.fromPublisherAssertionDetail(msGetPublisherAssertions.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

        /// <summary>
        /// The request carries the converted Vector of assertions. Its reply goes through the same
        /// fromPublisherAssertionDetail conversion that getPublisherAssertions uses.
        /// </summary>
        public virtual IPublisherAssertionDetail setPublisherAssertions(string authInfo, Vector publisherAssertion)
        {
            try
            {
                SetPublisherAssertions msSetPublisherAssertions = new SetPublisherAssertions();
                msSetPublisherAssertions.AuthInfo = authInfo;
                msSetPublisherAssertions.PublisherAssertions = Converter.toPublisherAssertions(publisherAssertion);
                return Converter.fromPublisherAssertionDetail(msSetPublisherAssertions.Send());
            }
            catch (Exception e1)
            {
                throw new MsUddiException(e1);
            }
        }

    }
}
