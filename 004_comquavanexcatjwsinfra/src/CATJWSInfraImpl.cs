/*
 * Chooses and installs the service directory that the service manager uses, and publishes or
 * withdraws the process's Java services in it. setServiceDirectory reads the
 * CATJWSServiceDirectory environment value and picks one of three directories: a
 * LocalServiceDirectory when the value is unset, a ServiceDirectory when the URL names this
 * server's own context, or otherwise a remote proxy to that URL's servicerouter. It installs the
 * choice on the manager and registers a ServiceDescriptor for CATServiceDirectory. For a local
 * directory it unlocks it, publishes the ordinary descriptors and then the two SSO descriptors,
 * and locks it again. Every directory call goes through addServices, removeServices or
 * queryServices, which register a nested CATILogin for the duration of the call so that
 * authorization and proxy authorization headers can be built from settings. IWsRequestServletImpl
 * adapts a CATServletRequest to IWsRequest.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.directory;
using com.quavanex.catjwsinfra.directory.impl;
namespace com.quavanex.catjwsinfra
{
    public partial class InternalServiceManager 
    {
        /// <summary>
        /// Used as the object locked by Monitor.Enter in initializeServiceDirectory, in addition to
        /// the method-level Synchronized attribute.
        /// </summary>
        [ JavaFlags( 32778 ) ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static java.lang.Class g;
        /// <summary>
        /// Trace monitor shared by the outer class and the nested login class; each trace call
        /// below is guarded by isTracing so no trace text is built when tracing is off.
        /// </summary>
        private static CATIMonitor mon;
        /// <summary>
        /// The two SSO ids are skipped by the generic publish and unpublish loops and handled only
        /// by the SSO-specific methods, so neither is published or removed twice.
        /// </summary>
        private const String SSOServiceDescriptorId = "com:quavanex:plmsecssoserver:plmsecssosrvimpl:SSOServerImpl";
        private const String SSOInterfaceDescriptorId = "urn:com:quavanex:PLMSecuritySSOServer:PLMSecSSOSrvInterfaces:SSOIServer";
        private const String SSODescriptor = "Java Implementation of the Java SSOServer";
        /// <summary>
        /// SSOClass and SSOAdminClass hold the same class name, so both descriptors built from
        /// these constants name one implementation class.
        /// </summary>
        private const String SSOClass = "com.quavanex.plmsecssoserver.plmsecssosrvimpl.SSOServerImpl";
        private const String SSOAdminServiceDescriptorId = "com:quavanex:plmsecssoserver:plmsecssosrvimpl:SSOServerAdminImpl";
        private const String SSOAdminInterfaceDescriptorId = "urn:com:quavanex:PLMSecuritySSOServer:PLMSecSSOSrvInterfaces:SSOIServerAdmin";
        private const String SSOAdminDescriptor = "Java Implementation of the Administration service of the SSO Server";
        private const String SSOAdminClass = "com.quavanex.plmsecssoserver.plmsecssosrvimpl.SSOServerImpl";
        /// <summary>
        /// Shared once-only flag. Both initializeServiceDirectory and setServiceDirectory set it,
        /// so once either has run, later calls to initializeServiceDirectory do nothing.
        /// </summary>
        [ JavaFlags( 12 ) ]
        public static bool _initDone;
        
        /// <summary>
        /// Runs setServiceDirectory at most once through this entry point. The method-level lock
        /// and the explicit monitor on g make a concurrent caller wait and then find _initDone
        /// already true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [ JavaFlags( 44 ) ]
        [ JavaThrownExceptions( "2;com/quavanex/catjwsinfra/ConfigurationException;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void initializeServiceDirectory(CATSession iSession)
        {
            object syncRoot = g;
            System.Threading.Monitor.Enter(syncRoot);
            try 
            {
                if (mon.isTracing(1))
                    mon.traceText("InternalServiceManager.initializeServiceDirectory");
                // The flag is set before setServiceDirectory runs, so if that call throws,
                // _initDone stays true and a retry through this method skips the setup.
                if (!_initDone)
                {
                    _initDone = true;
                    setServiceDirectory(iSession);
                }
            }
            finally 
             {
                System.Threading.Monitor.Exit(syncRoot);
            }
        }
        
        /// <summary>
        /// Not synchronized by itself, so a direct call bypasses the lock in
        /// initializeServiceDirectory. It also sets _initDone, which stops a later
        /// initializeServiceDirectory from repeating the setup.
        /// </summary>
        [ JavaThrownExceptions( "2;com/quavanex/catjwsinfra/ConfigurationException;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void setServiceDirectory(CATSession iSession)
        {
            if (mon.isTracing(1))
                mon.traceText("InternalServiceManager.setServiceDirectory");
            _initDone = true;
            // Cast to the base type because getTransport and setServiceDirectory, both used below,
            // are reached through CATServiceManagerBase.
            CATServiceManagerBase lv_sm = (CATServiceManagerBase)(CATServiceManager.getInstance());
            IServiceDirectory lv_SD = null;
            // A null value means no directory URL is configured, and the process then keeps its
            // own LocalServiceDirectory. Any non-null value, even an empty one, goes to the
            // hosting check.
            String lv_SDUrl = iSession.getEnv().getValue("CATJWSServiceDirectory", null);
            if (lv_SDUrl == null)
            {
                if (mon.isTracing(1))
                    mon.traceText("CATJWSServiceDirectory" + " is not set, using LocalServiceDirectory");
                lv_SD = new LocalServiceDirectory();
            }
            else
            {
                // The session's server and context path are used to decide whether the configured
                // URL points back at this server.
                String httpServer = (String)(iSession.getProperty("HTTP.Server"));
                String httpContext = (String)(iSession.getProperty("HTTP.ContextPath"));
                if ((lv_SDUrl.Equals(getServiceDirectoryUri(httpServer + httpContext))) || (lv_SDUrl.EndsWith(httpContext)) && (CATServletManager.isHostAlias(lv_SDUrl.Substring(0, lv_SDUrl.Length - httpContext.Length))))
                {
                    if (mon.isTracing(1))
                        mon.traceText("CATJWSServiceDirectory" + " is set,(" + lv_SDUrl + ") and is hosted here, using ServiceDirectory");
                    lv_SD = new ServiceDirectory();
                }
            }
            if (lv_SD == null)
            {
                if (mon.isTracing(1))
                    mon.traceText("CATJWSServiceDirectory" + " is set,(" + lv_SDUrl + ") and is hosted elsewhere, using RemoteProxy");
                lv_SD = (IServiceDirectory)GenericRemoteProxy.createProxy(new InterfaceDescriptor("CATServiceDirectory", java.lang.Class.FromType(typeof(IServiceDirectory)).getName(), null, null, null), lv_SDUrl + "/servicerouter?service=CATServiceDirectory", lv_sm.getTransport());
            }
            // The directory must be installed before publishing, because addServices and
            // removeServices fetch it from the manager at call time.
            lv_sm.setServiceDirectory(lv_SD);
            // Describes CATServiceDirectory itself, with ServiceDirectoryRedirector as its
            // implementation class. It is registered whichever of the three directories was
            // chosen.
            ServiceDescriptor lv_sdesc = new ServiceDescriptor("CATServiceDirectory", new InterfaceDescriptor("CATServiceDirectory", java.lang.Class.FromType(typeof(IServiceDirectory)).getName(), null, null, null),
            "internal services management", java.lang.Class.FromType(typeof(ServiceDirectoryRedirector)).getName(), ServiceDescriptor.Language.JAVA_LANGUAGE, null, -1, false, null, null);
            ServiceDescriptor.setServiceDirectory(lv_sdesc);
            // Only a local directory is populated here: it is unlocked, filled with the ordinary
            // services and then the SSO pair, and locked again. A directory hosted here or reached
            // through a proxy is not published to by this method.
            if (lv_SD is LocalServiceDirectory)
            {
                ((LocalServiceDirectory)lv_SD).unlock();
                publishServices(iSession);
                publishSSOWebServices(iSession);
                ((LocalServiceDirectory)lv_SD).@lock();
            }
        }
                
        /// <summary>
        /// Builds one ServiceInfo per descriptor from readDescriptors and sends them to the
        /// directory in a single addServices call. The SSO pair and descriptors that fail
        /// verifyJavaImplementation are left out.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void publishServices(CATSession iSession)
        {
            if (mon.isTracing(1))
                mon.traceText("InternalServerManager.publishServices");
            String httpServer = (String)(iSession.getProperty("HTTP.Server"));
            if (mon.isTracing(1))
                mon.traceText("HTTP.Server: " + httpServer);
            String httpContext = (String)(iSession.getProperty("HTTP.ContextPath"));
            if (mon.isTracing(1))
                mon.traceText("HTTP.ContextPath" + httpContext);
            // Base of every access point. Each service id is appended with ':' replaced by '!', so
            // id "a:b:c" gives "<dirUri>/servicerouter?service=a!b!c".
            String sdUrl = getServiceDirectoryUri(httpServer + httpContext) + "/servicerouter?service=";
            java.util.List aList = new java.util.ArrayList();
            java.util.Map aMap = ServiceDescriptor.readDescriptors();
            java.util.Set keySet = aMap.keySet();
            java.util.Iterator keyIterator = keySet.iterator();
            while (keyIterator.hasNext())
            {
                // Map iteration order decides the order of entries in the list, and so the order
                // passed to addServices.
                ServiceDescriptor localServiceDescriptor = (ServiceDescriptor) aMap.get(keyIterator.next());
                if (localServiceDescriptor.getId().Equals(SSOServiceDescriptorId))
                    continue;
                if (localServiceDescriptor.getId().Equals(SSOAdminServiceDescriptorId))
                    continue;
                if (!verifyJavaImplementation(localServiceDescriptor))
                    continue;
                java.util.Hashtable hashtable = localServiceDescriptor.getCategories();
                java.util.Enumeration keys = hashtable.keys();
                // The array is sized to the category count and filled in enumeration order; a
                // descriptor with no categories gets an empty array, not null.
                CategorizationInfo[] lv_Categorization = new CategorizationInfo[hashtable.size()];
                int lv_ic = 0;
                while (keys.hasMoreElements())
                {
                    String key = (String)keys.nextElement();
                    String val = (String)hashtable.get(key);
                    CategorizationInfo lv_info = new CategorizationInfo();
                    lv_info.setName(key);
                    lv_info.setValue(val);
                    lv_Categorization[lv_ic++] = lv_info;
                }

                InterfaceInfo localInterfaceInfo = new InterfaceInfo();
                localInterfaceInfo.setInterfaceId(localServiceDescriptor.getInterfaceDescriptor().getId());
                ServiceInfo localServiceInfo = new ServiceInfo();
                localServiceInfo.setAccessPoint(sdUrl + localServiceDescriptor.getId().Replace(':', '!'));
                localServiceInfo.setCategorization(lv_Categorization);
                // A null description is replaced by an empty string. The SSO method passes its
                // descriptions through unchanged.
                localServiceInfo.setDescription(localServiceDescriptor.getDescription() != null ? localServiceDescriptor.getDescription() : "");
                localServiceInfo.setInterface(localInterfaceInfo);
                localServiceInfo.setServiceId(localServiceDescriptor.getId());
                aList.add(localServiceInfo);
            }
            // With nothing to publish, no login is registered and the directory is not called;
            // only a trace line is written.
            if (aList.size() > 0)
                addServices(iSession, (ServiceInfo[]) aList.toArray(new ServiceInfo[aList.size()]));
            else if (mon.isTracing(1))
                mon.traceText("Nothing to publish");
        }
        /// <summary>
        /// Publishes the SSO service and its admin service together. Each descriptor is looked up
        /// in _idToDescriptorMap and, if absent, created from the constants and stored there, so
        /// later calls reuse the same objects. If either fails verifyJavaImplementation, neither is
        /// published.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void publishSSOWebServices(CATSession iSession)
        {
            if (mon.isTracing(1))
                mon.traceText("InternalServerManager.publishSSOWebServices");
            String httpServer = (String)(iSession.getProperty("HTTP.Server"));
            String httpContext = (String)(iSession.getProperty("HTTP.ContextPath"));
            String sdUrl = getServiceDirectoryUri(httpServer + httpContext) + "/servicerouter?service=";
            ServiceDescriptor lv_Sso = (ServiceDescriptor)(ServiceDescriptor._idToDescriptorMap.get(SSOServiceDescriptorId));
            if (lv_Sso == null)
            {
                // The interface descriptor is resolved by its URN id through
                // InterfaceDescriptor.getDescriptor. Port -1 and the null arguments match the
                // other descriptors built in this class.
                lv_Sso = new ServiceDescriptor(SSOServiceDescriptorId, InterfaceDescriptor.getDescriptor(SSOInterfaceDescriptorId),
                SSODescriptor, SSOClass, ServiceDescriptor.Language.JAVA_LANGUAGE,
                    null, -1, false, null, null);
                ServiceDescriptor._idToDescriptorMap.put(SSOServiceDescriptorId, lv_Sso);
            }
            ServiceDescriptor lv_SAdmin = (ServiceDescriptor)(ServiceDescriptor._idToDescriptorMap.get(SSOAdminServiceDescriptorId));
            if (lv_SAdmin == null)
            {
                lv_SAdmin = new ServiceDescriptor(SSOAdminServiceDescriptorId, InterfaceDescriptor.getDescriptor(SSOAdminInterfaceDescriptorId),
                SSOAdminDescriptor, SSOAdminClass, ServiceDescriptor.Language.JAVA_LANGUAGE,
                    null, -1, false, null, null);
                ServiceDescriptor._idToDescriptorMap.put(SSOAdminServiceDescriptorId, lv_SAdmin);
            }
            // Both checks run before any ServiceInfo is built, so a failing admin descriptor also
            // keeps the main SSO service from being published.
            if (!verifyJavaImplementation(lv_Sso))
                return;
            if (!verifyJavaImplementation(lv_SAdmin))
                return;
            // Categories are copied the same way as in publishServices, so the directory sees both
            // kinds of entry in one shape.
            java.util.Hashtable hashtable = lv_Sso.getCategories();
            java.util.Enumeration keys = hashtable.keys();
            CategorizationInfo[] lv_Categorization = new CategorizationInfo[hashtable.size()];
            int lv_ic = 0;
            while (keys.hasMoreElements())
            {
                String key = (String)keys.nextElement();
                String val = (String)hashtable.get(key);
                CategorizationInfo lv_info = new CategorizationInfo();
                lv_info.setName(key);
                lv_info.setValue(val);
                lv_Categorization[lv_ic++] = lv_info;
            }

            InterfaceInfo localInterfaceInfo = new InterfaceInfo();
            localInterfaceInfo.setInterfaceId(lv_Sso.getInterfaceDescriptor().getId());
            ServiceInfo lv_SSOInfo = new ServiceInfo();
            // The access point uses the same '!' substitution as publishServices, so "x:y" becomes
            // "...?service=x!y".
            lv_SSOInfo.setAccessPoint(sdUrl + lv_Sso.getId().Replace(':', '!'));
            lv_SSOInfo.setCategorization(lv_Categorization);
            lv_SSOInfo.setDescription(lv_Sso.getDescription());
            lv_SSOInfo.setInterface(localInterfaceInfo);
            lv_SSOInfo.setServiceId(lv_Sso.getId());

            // The locals are reused for the admin descriptor; a new array and a reset counter keep
            // its categories separate from the SSO service's.
            hashtable = lv_SAdmin.getCategories();
            keys = hashtable.keys();
            lv_Categorization = new CategorizationInfo[hashtable.size()];
            lv_ic = 0;
            while (keys.hasMoreElements())
            {
                String key = (String)keys.nextElement();
                String val = (String)hashtable.get(key);
                CategorizationInfo lv_info = new CategorizationInfo();
                lv_info.setName(key);
                lv_info.setValue(val);
                lv_Categorization[lv_ic++] = lv_info;
            }

            localInterfaceInfo = new InterfaceInfo();
            localInterfaceInfo.setInterfaceId(lv_SAdmin.getInterfaceDescriptor().getId());
            ServiceInfo lv_SAdminInfo = new ServiceInfo();
            lv_SAdminInfo.setAccessPoint(sdUrl + lv_SAdmin.getId().Replace(':', '!'));
            lv_SAdminInfo.setCategorization(lv_Categorization);
            lv_SAdminInfo.setDescription(lv_SAdmin.getDescription());
            lv_SAdminInfo.setInterface(localInterfaceInfo);
            lv_SAdminInfo.setServiceId(lv_SAdmin.getId());

            // Both entries go in one array, SSO service first, so they are added in a single
            // directory call under one login registration.
            ServiceInfo[] lv_si = new ServiceInfo[2];
            lv_si[0] = lv_SSOInfo;
            lv_si[1] = lv_SAdminInfo;
            addServices(iSession, lv_si);
        }

        /// <summary>
        /// Mirrors publishServices' filtering, so the same set of ids that would be published is
        /// removed. Only ids are sent, not ServiceInfo objects.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void unpublishServices(CATSession iSession)
        {
            if (mon.isTracing(1))
                mon.traceText("InternalServerManager.unpublishServices");
            java.util.List aList = new java.util.ArrayList();
            java.util.Map map = ServiceDescriptor.readDescriptors();
            java.util.Set keySet = map.keySet();
            java.util.Iterator keyIterator = keySet.iterator();
            while (keyIterator.hasNext())
            {
                ServiceDescriptor serviceDescriptor = (ServiceDescriptor) map.get(keyIterator.next());
                if (serviceDescriptor.getId().Equals(SSOServiceDescriptorId))
                    continue;
                if (serviceDescriptor.getId().Equals(SSOAdminServiceDescriptorId))
                    continue;
                if (!verifyJavaImplementation(serviceDescriptor))
                    continue;
                // Only the id is collected because removeServices identifies services by id.
                aList.add(serviceDescriptor.getId());
            }
            if (aList.size() > 0)
                removeServices(iSession, (String[]) aList.toArray(new String[aList.size()]));
            else if (mon.isTracing(1))
                mon.traceText("Nothing to unpublish");
        }
        /// <summary>
        /// Removes the SSO pair by id. It first makes sure both descriptors exist in
        /// _idToDescriptorMap, creating them if needed, so verifyJavaImplementation has something
        /// to check. If either check fails, nothing is removed.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static void unpublishSSOWebServices(CATSession iSession)
        {
            if (mon.isTracing(1))
                mon.traceText("InternalServerManager.unpublishSSOWebServices");
            ServiceDescriptor lv_Sso = (ServiceDescriptor)(ServiceDescriptor._idToDescriptorMap.get(SSOServiceDescriptorId));
            if (lv_Sso == null)
            {
                lv_Sso = new ServiceDescriptor(SSOServiceDescriptorId, InterfaceDescriptor.getDescriptor(SSOInterfaceDescriptorId),
                    SSODescriptor, SSOClass, ServiceDescriptor.Language.JAVA_LANGUAGE,
                    null, -1, false, null, null);
                ServiceDescriptor._idToDescriptorMap.put(SSOServiceDescriptorId, lv_Sso);
            }
            ServiceDescriptor lv_SAdmin = (ServiceDescriptor)(ServiceDescriptor._idToDescriptorMap.get(SSOAdminServiceDescriptorId));
            if (lv_SAdmin == null)
            {
                lv_SAdmin = new ServiceDescriptor(SSOAdminServiceDescriptorId, InterfaceDescriptor.getDescriptor(SSOAdminInterfaceDescriptorId),
                    SSOAdminDescriptor, SSOAdminClass, ServiceDescriptor.Language.JAVA_LANGUAGE,
                    null, -1, false, null, null);
                ServiceDescriptor._idToDescriptorMap.put(SSOAdminServiceDescriptorId, lv_SAdmin);
            }
            if (!verifyJavaImplementation(lv_Sso))
                return;
            if (!verifyJavaImplementation(lv_SAdmin))
                return;
            // Both ids are removed in one call, matching how publishSSOWebServices adds them as a
            // pair.
            removeServices(iSession, new String[] {SSOServiceDescriptorId, SSOAdminServiceDescriptorId});
        }

        /// <summary>
        /// Registers a temporary login with CATLogin, adds the services to whatever directory the
        /// manager currently holds, and always unregisters in finally, so the credentials are
        /// offered only during this call.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        private static void addServices(CATSession iSession, ServiceInfo[] serviceInfos)
        {
            InternalServiceManagerLogin localInternalServiceManagerLogin = new InternalServiceManagerLogin(iSession);
            localInternalServiceManagerLogin.registerLogin();
            try
            {
                ((CATServiceManagerBase) CATServiceManager.getInstance()).getServiceDirectory().addServices(serviceInfos);
            }
            finally
            {
                localInternalServiceManagerLogin.unregisterLogin();
            }
        }
        /// <summary>
        /// Same register, call and unregister pattern as addServices, but removes services by id.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        private static void removeServices(CATSession iSession, String[] services)
        {
            InternalServiceManagerLogin localInternalServiceManagerLogin = new InternalServiceManagerLogin(iSession);
            localInternalServiceManagerLogin.registerLogin();
            try
            {
                ((CATServiceManagerBase) CATServiceManager.getInstance()).getServiceDirectory().removeServices(services);
            }
            finally
            {
                localInternalServiceManagerLogin.unregisterLogin();
            }
        }

        /// <summary>
        /// Same login wrapper around a directory query. The directory's result is returned as is,
        /// and the finally block unregisters the login after the return value has been computed.
        /// </summary>
        [ JavaThrownExceptions( "1;com/quavanex/catjwsinfra/CATServiceException;" ) ]
        public static ServiceInfo[] queryServices(CATSession iSession, CategorizationInfo[] categories)
        {
            InternalServiceManagerLogin localInternalServiceManagerLogin = new InternalServiceManagerLogin(iSession);
            localInternalServiceManagerLogin.registerLogin();
            try
            {
                return ((CATServiceManagerBase) CATServiceManager.getInstance()).getServiceDirectory().queryServices(categories);
            }
            finally
            {
                localInternalServiceManagerLogin.unregisterLogin();
            }
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this and discards its result, then returns the shallow copy
        /// from base.MemberwiseClone.
        /// </summary>
        [ JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" ) ]
        [ JavaFlags( 4227076 ) ]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        /// <summary>
        /// Text comes from ObjectImpl.jloToString.
        /// </summary>
        [ JavaFlags( 4227073 ) ]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        /// <summary>
        /// A login that is registered only for the duration of one directory call and builds HTTP
        /// credential headers from settings. Each instance answers login once and proxyLogin once;
        /// the flags make any later call return null even when credentials are configured.
        /// </summary>
        [ JavaInterfaces( "1;com/quavanex/catjsystem/CATILogin;" ) ]
        [ JavaFlags( 42 ) ]
        private class InternalServiceManagerLogin : CATILogin
        {
            public InternalServiceManagerLogin(CATSession iSession)
            {
                this._session = iSession;
            }
            
            /// <summary>
            /// Session whose environment supplies the settings for both header builders.
            /// </summary>
            [ JavaFlags( 0 ) ]
            public CATSession _session;
            [ JavaFlags( 0 ) ]
            public bool loginCalled;
            [ JavaFlags( 0 ) ]
            public bool proxyLoginCalled = false;
            public virtual void registerLogin()
            {
                CATLogin.register(this);
            }
            
            public virtual void unregisterLogin()
            {
                CATLogin.unregister(this);
            }
            
            public virtual String[] login(String header)
            {
                if (InternalServiceManager.mon.isTracing(1))
                    InternalServiceManager.mon.traceEntry("InternalServerManager.login", new Object[]{header});
                String[] lv_header = null;
                // The flag is set before the settings are read, so even a failed or empty first
                // attempt makes every later call return null.
                if (!loginCalled)
                {
                    loginCalled = true;
                    CATEnvironment asEnv = _session.getEnv();
                    // Without an environment no settings can be read, and the method returns null.
                    if (asEnv != null)
                    {
                        try
                        {
                            // Both values are trimmed and default to an empty string, so a missing
                            // key, an empty value or a blank value all mean no header.
                            CATSetting lv_asConfig = new CATSetting(asEnv, true);
                            String lv_lSDUser = lv_asConfig.getString("ServiceDirectoryRemoteSettings", "ServiceDirectoryRemoteUsr", "").Trim();
                            String lv_lSDUserPwd = lv_asConfig.getString("ServiceDirectoryRemoteSettings", "ServiceDirectoryRemotePwd", "").Trim();
                            // A header is built only when both user and password are non-empty; if
                            // either is missing, null is returned.
                            if (lv_lSDUser.Length > 0 && lv_lSDUserPwd.Length > 0)
                            {
                                // The stored password is passed through Util.base64 and turned
                                // into a string before it is joined as "user:password".
                                lv_lSDUserPwd = new String(Util.base64(lv_lSDUserPwd));
                                java.lang.StringBuffer localStringBuffer = new java.lang.StringBuffer();
                                localStringBuffer.append(lv_lSDUser).append(':').append(lv_lSDUserPwd);
                                // The joined "user:password" text is converted to bytes and passed
                                // through Util.base64 to form the value after "Basic ".
                                String lbase64 = Util.base64(com.ms.vjsharp.lang.StringImpl.getBytes(localStringBuffer.ToString()));
                                String[] lheaders = {
                                "Authorization: Basic " + lbase64};
                                lv_header = lheaders;
                            }
                        }
                        catch (CATSettingException localCATSettingException)
                        {
                            if (InternalServiceManager.mon.isTracing(1))
                                InternalServiceManager.mon.traceException("InternalServerManager.login", localCATSettingException);
                        }
                    }
                }

                // The trace shows a masked header, so the credential value never reaches the trace
                // output.
                if (InternalServiceManager.mon.isTracing(1))
                    InternalServiceManager.mon.traceExit("InternalServerManager.login", lv_header != null ? "Authorization: Basic ********" : null);
                return lv_header;
            }
            
            /// <summary>
            /// Same once-only pattern as login, but reads user and password from the ProxyConfig
            /// section and returns a Proxy-Authorization header. It uses its own flag, so a call to
            /// login does not use up the proxy attempt.
            /// </summary>
            public virtual String[] proxyLogin(String header)
            {
                if (InternalServiceManager.mon.isTracing(1))
                    InternalServiceManager.mon.traceEntry("InternalServerManager.proxyLogin", new Object[]{header});
                String[] proxyHeaders = null;
                // Once set, later proxy calls return null whatever the settings hold.
                if (!proxyLoginCalled)
                {
                    proxyLoginCalled = true;
                    CATEnvironment asEnv = _session.getEnv();
                    if (asEnv != null)
                    {
                        try
                        {
                            CATSetting lv_asConfig = new CATSetting(asEnv, true);
                            String lv_sdProxyUser = lv_asConfig.getString("ProxyConfig", "ServiceDirectoryProxyUsr", "").Trim();
                            String lv_sdProxyPwd = lv_asConfig.getString("ProxyConfig", "ServiceDirectoryProxyPwd", "").Trim();

                            // As in login, both values must be non-empty after trimming, or no
                            // proxy header is produced.
                            if (lv_sdProxyUser.Length > 0 && lv_sdProxyPwd.Length > 0)
                            {
                                lv_sdProxyPwd = new String(Util.base64(lv_sdProxyPwd));
                                java.lang.StringBuffer localStringBuffer = new java.lang.StringBuffer();
                                localStringBuffer.append(lv_sdProxyUser).append(':').append(lv_sdProxyPwd);
                                String lbase64 = Util.base64(com.ms.vjsharp.lang.StringImpl.getBytes(localStringBuffer.ToString()));
                                String[] lheaders = {
                                "Proxy-Authorization: Basic " + lbase64};
                                proxyHeaders = lheaders;
                            }
                        }
                        catch (CATSettingException localCATSettingException)
                        {
                            if (InternalServiceManager.mon.isTracing(1))
                                InternalServiceManager.mon.traceException("InternalServerManager.login", localCATSettingException);
                        }
                    }
                }

                if (InternalServiceManager.mon.isTracing(1))
                    InternalServiceManager.mon.traceExit("InternalServerManager.proxyLogin", proxyHeaders != null ? "Proxy-Authorization: Basic ********" : null);
                return proxyHeaders;
            }

            /// <summary>
            /// Same clone pattern as the outer class: ObjectImpl.clone on this, then a shallow
            /// copy.
            /// </summary>
            [ JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" ) ]
            [ JavaFlags( 4227076 ) ]
            public virtual Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            /// <summary>
            /// Text comes from ObjectImpl.jloToString.
            /// </summary>
            [ JavaFlags( 4227073 ) ]
            public override String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
    /// <summary>
    /// Exposes a CATServletRequest through IWsRequest. Each member forwards its call, its arguments
    /// and its result unchanged to the wrapped request, which is used for both reading input and
    /// writing the response.
    /// </summary>
    [ JavaInterfaces( "1;com/quavanex/catjwsinfra/IWsRequest;" ) ]
    public class IWsRequestServletImpl: IWsRequest
    {
        public IWsRequestServletImpl(CATServletRequest request)
        {
            this.request = request;
        }
        
        /// <summary>
        /// Set once in the constructor and never replaced; every member reads through it.
        /// </summary>
        private CATServletRequest request;
        public virtual int getContentLength()
        {
            return request.getContentLength();
        }
        
        public virtual String getContentType()
        {
            return request.getContentType();
        }
        
        [ JavaThrownExceptions( "1;java/io/IOException;" ) ]
        public virtual java.io.InputStream getInput()
        {
            return request.getInput();
        }
        
        public virtual String getRequestURI()
        {
            return request.getRequestURI();
        }
        
        [ JavaThrownExceptions( "1;java/io/IOException;" ) ]
        public virtual void sendError(int iStatus)
        {
            // The status code is passed to the wrapped request without any range check.
            request.sendError(iStatus);
        }
        
        public virtual void setContentLength(int iContentLength)
        {
            request.setContentLength(iContentLength);
        }
        
        public virtual void setContentType(String iContentType)
        {
            request.setContentType(iContentType);
        }
        
        [ JavaThrownExceptions( "1;java/io/IOException;" ) ]
        public virtual java.io.OutputStream getOutput()
        {
            return request.getOutput();
        }
        
        /// <summary>
        /// Same clone pattern as the other classes in this file.
        /// </summary>
        [ JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" ) ]
        [ JavaFlags( 4227076 ) ]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [ JavaFlags( 4227073 ) ]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

}
