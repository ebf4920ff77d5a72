using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using System.Runtime.InteropServices;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.SessionManagement.Authentication;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    /// <summary>
    /// Opens user sessions through the JalvoVan runtime and changes a session's user in native
    /// code.
    /// </summary>
    class UserSessionProvider : IUserSessionProvider
    {
        [DllImport("Smtdm32.dll", EntryPoint="METAINFO_SetUserId"), PreserveSig]
        private static extern void METAINFO_SetUserId(IntPtr pSession, int userId);

        #region IUserSessionProvider Members

        public string CreateUserSessionWithExpiration(string AuthenticationProtocol, IAuthenticationData AuthenticationData)
        {
            IJalvoVanRuntime smRuntimeFace = JalvoVanRuntime.GetInstance();
            JalvoVanRuntime smRuntime = smRuntimeFace as JalvoVanRuntime;

            // The runtime instance is cast to the concrete class, so the call throws
            // NullReferenceException if the instance is some other implementation.
            return (smRuntime.CreateUserSessionWithExpiration(AuthenticationProtocol, AuthenticationData));
        }

        public void ChangeSessionUserId(ISmSession session, int UserId)
        {
            // Passes the COM interface pointer for the session to the native setter; the reference
            // count this adds is released once the call returns.
            IntPtr pSession = Marshal.GetComInterfaceForObject(session, typeof(SmSession));

            try
            {
                METAINFO_SetUserId(pSession, UserId);
            }
            finally
            {
                Marshal.Release(pSession);
            }
        }

        #endregion
    }
}
