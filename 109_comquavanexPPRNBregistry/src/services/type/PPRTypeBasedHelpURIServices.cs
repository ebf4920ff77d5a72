namespace com.quavanex.PPRNBregistry.services.type {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;

    public partial class PPRTypeBasedHelpURIServices {
        public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
        /// <summary>
        /// Throws a CATPPRAccessError with code no_session_error after tracing it, so _trace must
        /// already be set.
        /// </summary>
        [JavaFlags(26)]
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private static void assertSession(com.quavanex.catjsystem.CATSession iSession) {
            if (iSession == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeBasedHelpURIServices.assertSession"), "PPRNBregistry", "no_session_error");
                _trace.traceException("PPRTypeBasedHelpURIServices.assertSession", exception);
                throw exception;
            }
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        [JavaFlags(26)]
        private static void assertAdapter(string iAdapter) {
            if (iAdapter == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeBasedHelpURIServices.assertAdapter"), "PPRNBregistry", "no_adapter_error");
                _trace.traceException("PPRTypeBasedHelpURIServices.assertAdapter", exception);
                throw exception;
            }
        }

        /// <summary>
        /// The adapter is passed as parameter 1 and the key as parameter 2 of the
        /// no_adapter_info_error message.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        [JavaFlags(26)]
        private static void assertClassName(string iKey, string iAdapter, string iClassName) {
            if (iClassName == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeBasedHelpURIServices.assertClassName"), "PPRNBregistry", "no_adapter_info_error");
                exception.setParameter(1, iAdapter);
                exception.setParameter(2, iKey);
                _trace.traceException("PPRTypeBasedHelpURIServices.assertClassName", exception);
                throw exception;
            }
        }

        /// <summary>
        /// Returns type based help URL name.
        /// <br><b>Role:</b> Returns the type based help URL name for an instance of type <code>iAdapter</code>
        /// from the session environment <code>iEnv</code> as a string. The help URL can be empty if no help declared.
        /// <p>
        /// </summary>
        /// <param name="iSession">the session</param>
        /// <param name="iAdapter">the business adapter</param>
        /// <param name="iEnv">the environment</param>
        /// <param name="iType">the business type</param>
        /// <returns>the type based help URL name</returns>
        [JavaFlags(25)]
        public static string getTypeBasedHelpURL(com.quavanex.catjsystem.CATSession iSession, string iAdapter, string iEnv, string iType) {
            string cRet;
            string catHelpURL;
            com.quavanex.PPRNBbase.interfaces.PPRTypeBasedHelpURIModelIF typeBasedHelpURIModel;
            string uri;
            string language;
            // An empty string, not null, means no help is available. Every early exit and every
            // access error returns it.
            cRet = "";
            try {
                // A null iSession throws a NullReferenceException here. That is not a
                // CATPPRAccessError, so the catch does not handle it.
                catHelpURL = iSession.getEnv().getValue("CATHelpURL", null);
                // Without CATHelpURL in the environment, the model is never queried.
                if (catHelpURL == null) return cRet;
                typeBasedHelpURIModel = PPRTypeBasedHelpURIServices.getTypeBasedHelpURIModel(iSession, iAdapter);
                uri = typeBasedHelpURIModel.getTypeBasedHelpURI(iAdapter, iEnv, iType, iSession);
                if (uri == null || StringImpl.length(uri) == 0) return cRet;
                language = com.quavanex.catjsystem.CATCodePageV5Map.getLanguage(iSession.getLocale());
                cRet = new StringBuffer().append(catHelpURL).append(!StringImpl.endsWith(catHelpURL, "/") ? "/" : "").ToString();
                cRet = new StringBuffer().append(cRet).append(language).ToString();
                cRet = new StringBuffer().append(cRet).append(!StringImpl.startsWith(uri, "/") ? "/" : "").ToString();
                cRet = new StringBuffer().append(cRet).append(uri).ToString();
            } catch (com.quavanex.PPRNBbase.exception.CATPPRAccessError e) {
            }
            return cRet;
        }

        /// <summary>
        /// Returns type based help URL name.
        /// <br><b>Role:</b> Returns the type based help URL name for an instance of type iUID from the session environment
        /// as a string. The help URL can be empty if no help declared.
        /// </summary>
        /// <param name="iSession">the session</param>
        /// <param name="iUID">the business portal UID</param>
        /// <returns>the type based help URL name</returns>
        [JavaFlags(25)]
        public static string getTypeBasedHelpURL(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.uid.PortalUID iUID) {
            // iUID must not be null, because there is no check before its getters are called.
            return PPRTypeBasedHelpURIServices.getTypeBasedHelpURL(iSession, iUID.getAdapter(), iUID.getEnvironment(), iUID.getType());
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
