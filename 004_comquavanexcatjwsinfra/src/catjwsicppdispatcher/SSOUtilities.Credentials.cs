namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    using System;

    // The single sign-on data of the dispatcher. The SSO client library is not part of this
    // build: the authentication credential handed to the C++ server is kept in memory, and no
    // per-application credential is known (the pool's configured user is used instead).
    public partial class SSOUtilities
    {
        private static String _authenticationCredential;

        public static void setAuthenticationCredential( String credential )
        {
            _authenticationCredential = credential;
        }

        public static String getAuthenticationCredential()
        {
            return _authenticationCredential;
        }

        public static Object[] getCredentialsForApplication( String application, String instance )
        {
            return new Object[0];
        }

        public static String getInstanceName( Object[] credentials )
        {
            return credentials == null || credentials.Length == 0 ? getDefaultInstanceName() : null;
        }

        public static String getValue( Object[] credentials, String name )
        {
            return null;
        }
    }

    public partial class RemoteConnectionPool
    {
        /// <summary>The servers started for this pool call back on this machine's name.</summary>
        public virtual bool init( IRemoteConnectionFactory factory, int poolSize )
        {
            return init( factory, "localhost", poolSize );
        }
    }
}
