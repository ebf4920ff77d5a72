/*
 * Holds the JWS monitor and static slots for an SSO client object, reflected Java method handles
 * and a credential class, each starting null, and supplies the fixed default SSO instance name.
 */
using System;

using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public partial class SSOUtilities
    {
        private static CATIMonitor _monitor = CATMonitorFactory.getInstance().getMonitor( "JWS" );

        private static Object _ssoClient = null;

        private static java.lang.reflect.Method _getAllCredentialsForApplication = null;

        private static java.lang.reflect.Method _getAuthenticationCredential = null;

        private static java.lang.reflect.Method _setAuthenticationCredential = null;

        private static java.lang.reflect.Method _getCredentialName = null;

        private static java.lang.reflect.Method _getCredentialValue = null;

        private static java.lang.reflect.Method _setCredentialName = null;

        private static java.lang.reflect.Method _setCredentialValue = null;

        private static java.lang.reflect.Method _getCredentialApplicationID = null;

        private static java.lang.Class _credentialClass = null;

        //
        // Default instance name for V5 SSO server
        //
        public static String getDefaultInstanceName()
        {
            // A literal, so every call returns the same "default" text no matter what the static
            // slots hold.
            return "default";
        }
    }
}
