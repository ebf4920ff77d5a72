namespace com.quavanex.PPRNBregistry.services.type {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;

    public partial class PPRTypeServices {
        public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
        /// <summary>
        ///The generic type key;
        /// </summary>
        public const string GENERIC_TYPE = "Generic";

        /// <summary>
        ///The generic adapter key;
        /// </summary>
        public const string GENERIC_ADAPTER = "ALL";

        /// <summary>
        /// Throws no_session_error after tracing it. _trace must be set first.
        /// </summary>
        [JavaFlags(26)]
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        private static void assertSession(com.quavanex.catjsystem.CATSession iSession) {
            if (iSession == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeServices.assertSession"), "PPRNBregistry", "no_session_error");
                _trace.traceException("PPRTypeServices.assertSession", exception);
                throw exception;
            }
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        [JavaFlags(26)]
        private static void assertAdapter(string iAdapter) {
            if (iAdapter == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeServices.assertAdapter"), "PPRNBregistry", "no_adapter_error");
                _trace.traceException("PPRTypeServices.assertAdapter", exception);
                throw exception;
            }
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        [JavaFlags(26)]
        private static void assertClassName(string iKey, string iAdapter, string iClassName) {
            if (iClassName == null) {
                com.quavanex.PPRNBbase.exception.CATPPRAccessError exception;
                exception = new com.quavanex.PPRNBbase.exception.CATPPRAccessError(new Exception("PPRTypeServices.assertClassName"), "PPRNBregistry", "no_adapter_info_error");
                exception.setParameter(1, iAdapter);
                exception.setParameter(2, iKey);
                _trace.traceException("PPRTypeServices.assertClassName", exception);
                throw exception;
            }
        }

        /// <summary>
        /// Returns the corresponding parent Type given the adapter and the environment.
        /// <br><b>Role:</b> Returns a string array which elements are the name of the business type, the
        /// environment and the adapter of the parent corresponding to a business type.
        /// <br>Attention: the generic specialization are automatically computed: "ALL","Generic","Generic" or "Other_Adapter","Generic","Generic"
        /// <p>
        /// </summary>
        /// <param name="iAdapter">the business adapter</param>
        /// <param name="iEnv">the environment</param>
        /// <param name="iType">the business type</param>
        /// <param name="iSession">the session</param>
        /// <returns>string array which elemnts are the business type,environment and the adapter of the parent corresponding to the business type</returns>
        public static string[] parentAdapterEnvType(string iAdapter, string iEnv, string iType, com.quavanex.catjsystem.CATSession iSession) {
            string cAdapter;
            string cEnv;
            string cType;
            com.quavanex.PPRNBbase.interfaces.PPRTypeModelIF pprTypeModel;
            string[] cRet;
            cAdapter = iAdapter;
            cEnv = iEnv;
            cType = null;
            // "Generic" has no modelled parent, so the model is only asked for other types. Access
            // errors leave cType null and fall through to the generic defaults.
            if (!StringImpl.equals("Generic", iType)) {
                try {
                    pprTypeModel = PPRTypeServices.getPPRTypeModel(iSession, iAdapter);
                    if (pprTypeModel != null) cType = pprTypeModel.getParentType(iAdapter, iType);
                } catch (com.quavanex.PPRNBbase.exception.CATPPRAccessError e) {
                }
            }
            // Fallback order when there is no parent: a specific type goes to (same adapter,
            // "Generic", "Generic"), and a generic type under another adapter goes to ("ALL",
            // "Generic", "Generic"). ("ALL", x, "Generic") keeps type null, which ends the chain.
            if (cType == null) if (!StringImpl.equals("Generic", iType)) {
                cType = "Generic";
                cEnv = "Generic";
            } else if (!StringImpl.equals("ALL", iAdapter)) {
                cAdapter = "ALL";
                cEnv = "Generic";
                cType = "Generic";
            }
            // The order is adapter, env, type, which is not the order the summary above gives.
            cRet = new string[3];
            cRet[0] = cAdapter;
            cRet[1] = cEnv;
            cRet[2] = cType;
            return cRet;
        }

        /// <summary>
        /// Returns the corresponding parent Portal UID given a Portal type.
        /// <br><b>Role:</b> Returns a the Portal UID which corresponds to the parent Portal type.
        /// <br>Attention: the generic specialization are automatically computed: "ALL","Generic","Generic" or "Other_Adapter","Generic","Generic".
        /// <p>
        /// </summary>
        /// <param name="iUID">the Portal UID</param>
        /// <param name="iSession">the session</param>
        /// <returns>the Portal UID which corresponds to the parent Portal type</returns>
        public static com.quavanex.PPRNBbase.uid.PortalUID parentPortalUID(com.quavanex.PPRNBbase.uid.PortalUID iUID, com.quavanex.catjsystem.CATSession iSession) {
            string[] parentAdapterEnvType;
            string adapter;
            string env;
            string type;
            com.quavanex.PPRNBbase.uid.PortalUID cRet;
            cRet = null;
            // iUID must not be null. Its own document part is dropped, and the parent UID is built
            // with an empty string in that position.
            parentAdapterEnvType = PPRTypeServices.parentAdapterEnvType(iUID.getAdapter(), iUID.getEnvironment(), iUID.getType(), iSession);
            adapter = parentAdapterEnvType[0];
            env = parentAdapterEnvType[1];
            type = parentAdapterEnvType[2];
            // Returns null at the root of the chain, so callers climbing parents stop there.
            if (type != null) cRet = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(adapter, env, "", type);
            return cRet;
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
