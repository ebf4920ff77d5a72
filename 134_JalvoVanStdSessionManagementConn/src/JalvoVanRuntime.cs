/*
 * Exposes session operations through one lazily created object that implements both
 * IJalvoVanRuntime and IRuntime. These operations create and close user sessions, fetch contexts,
 * check sessions, map users and update credentials. Each member forwards its arguments unchanged
 * to the Runtime singleton and hands back its result, so this class keeps no session state of its
 * own. The IRuntime members are explicit implementations, reachable only through an IRuntime
 * reference. Callers must obtain the object through GetInstance, because the constructor is
 * private.
 */
using System;

using JalvoVan.Std.SessionManagement;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Service.Client;

namespace JalvoVan.Std.SessionManagement.Connection.Providers
{
    public class JalvoVanRuntime : IJalvoVanRuntime, IRuntime
    {
        #region Singleton

        /// <summary>
        /// Holds the single shared object; it is assigned only inside GetInstance and nothing here
        /// resets it.
        /// </summary>
        private static IJalvoVanRuntime instance;
        private JalvoVanRuntime()
        {
        }
        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the object exists, and
        /// the inner test inside the lock stops two threads that both saw null from each building a
        /// runtime.
        /// </summary>
        public static IJalvoVanRuntime GetInstance()
        {
            if (instance == null)
            {
                lock (typeof(JalvoVanRuntime))
                {
                    if (instance == null)
                    {
                        instance = new JalvoVanRuntime();
                    }
                }
            }
            return instance;
        } 
        #endregion

        public JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmEngine SmEngine
        {
            get
            {
                // Read from JalvoVanEngine on every access, never cached here.
                return JalvoVanEngine.SmEngine;
            }
        }

        #region IJalvoVanRuntime Methods
        public IJalvoVanContext GetContext(string usid)
        {
            // The cast uses "as", so a context that does not implement IJalvoVanContext comes back
            // as null rather than throwing.
            return Runtime.GetInstance().GetContext(usid, typeof(JalvoVanContext)) as IJalvoVanContext;
        }
        public string CreateUserSession(string protocol, IAuthenticationData authenticationData)
        {
            return Runtime.GetInstance().CreateUserSession(protocol, authenticationData);
        }
        /// <summary>
        /// This void overload returns no session id; the outcome of authentication reaches the
        /// caller only through the out parameter, filled by Runtime.
        /// </summary>
        public void CreateUserSession(string protocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult)
        {
            Runtime.GetInstance().CreateUserSession(protocol, authenticationData, out authenticationResult);
        }
        public string CreateUserSessionWithExpiration(string protocol, IAuthenticationData authenticationData)
        {
            return Runtime.GetInstance().CreateUserSessionWithExpiration(protocol, authenticationData);
        }

        /// <summary>
        /// Same forwarding as the overload above, with the authentication result passed back
        /// through the out parameter.
        /// </summary>
        public void CreateUserSessionWithExpiration(string authenticationProtocol, IAuthenticationData authenticationData, out IAuthenticationResult authenticationResult)
        {
            Runtime.GetInstance().CreateUserSessionWithExpiration(authenticationProtocol, authenticationData, out authenticationResult);
        }

        public void CloseUserSession(string usid)
        {
            Runtime.GetInstance().CloseUserSession(usid);
        }
        
        #endregion

        #region IRuntime Methods
        /// <summary>
        /// This explicit implementation makes the same Runtime call as the public
        /// CreateUserSession, so callers get the same behaviour through either interface.
        /// </summary>
        string IRuntime.CreateUserSession(string protocol, IAuthenticationData authenticationData)
        {
            return Runtime.GetInstance().CreateUserSession(protocol, authenticationData);
        }
        void IRuntime.CloseUserSession(string usid)
        {
            Runtime.GetInstance().CloseUserSession(usid);
        }
        JalvoVan.Std.SessionManagement.Service.Client.IContext IRuntime.GetContext(string usid)
        {
            // Without an explicit type, the context is requested as JalvoVanContext, the same type
            // the public GetContext(usid) uses.
            return Runtime.GetInstance().GetContext(usid, typeof(JalvoVanContext));
        }
        /// <summary>
        /// Unlike the public GetContext, the caller picks the context type here and gets the result
        /// back without a cast.
        /// </summary>
        JalvoVan.Std.SessionManagement.Service.Client.IContext IRuntime.GetContext(string usid, Type contextType)
        {
            return Runtime.GetInstance().GetContext(usid, contextType);
        }
        bool IRuntime.IsSessionValid(string usid)
        {
            return Runtime.GetInstance().IsSessionValid(usid);
        }
        object IRuntime.MapUser(string systemConnectionTypeName, string strongName)
        {
            return Runtime.GetInstance().MapUser(systemConnectionTypeName, strongName);
        }
        /// <summary>
        /// The array comes back exactly as Runtime builds it; this method itself performs no check
        /// on a null or empty usids argument.
        /// </summary>
        bool[] IRuntime.IsSessionsValid(string[] usids)
        {
            return (Runtime.GetInstance()).IsSessionsValid(usids);
        }

        void IRuntime.UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential)
        {
            Runtime.GetInstance().UpdateAuthenticationCredential(protocol, oldCredential, newCredential);
        }

        void IRuntime.UpdateAuthenticationCredential(string protocol, IAuthenticationData oldCredential, IAuthenticationData newCredential, out IAuthenticationResult authenticationResult)
        {
            Runtime.GetInstance().UpdateAuthenticationCredential(protocol, oldCredential, newCredential, out authenticationResult);
        }

        void IRuntime.ClearContext(string usid)
        {
            Runtime.GetInstance().ClearContext(usid);
        }
        #endregion

        /// <summary>
        /// This overload is public and outside both interface regions, and it passes the
        /// handleExpiration flag straight to Runtime's matching overload.
        /// </summary>
        public IContext GetContext(string usid, bool handleExpiration)
        {
            return Runtime.GetInstance().GetContext(usid, handleExpiration);
        }
    }
}
