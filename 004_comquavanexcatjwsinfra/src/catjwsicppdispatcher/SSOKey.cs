/*
 * Holds one set of SSO credentials: application, instance, user, password, SSO token and an
 * optional session id. Equality and hashing use every field except _ssoToken, so keys that differ
 * only in token count as the same key. ToString masks the password and the token.
 */
using System;
using System.Text;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public class SSOKey
    {
        /// <summary>
        /// The fields are public and mutable, and they feed GetHashCode, so changing one after the
        /// key is stored in a hash table changes its hash.
        /// </summary>
        public String _application;
        public String _instance;
        public String _user;
        public String _password;
        public String _ssoToken;

        // SessionId of current user session (ex CasSession)  
        public String _sessionId;

        /// <summary>
        /// Leaves _sessionId null, so this key equals only keys whose session id is also null.
        /// </summary>
        public SSOKey( String application , String instance , String user , String password , String ssoToken )
        {
            _application = application;
            _instance = instance;
            _user = user;
            _password = password;
            _ssoToken = ssoToken;
        }

        public SSOKey( String application , String instance , String user , String password , String ssoToken, String sessionId )
        {
            _application = application;
            _instance = instance;
            _user = user;
            _password = password;
            _ssoToken = ssoToken;
            _sessionId = sessionId;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. _ssoToken is left out, so a refreshed
        /// token does not make a different key.
        /// </summary>
        public override bool Equals( Object obj )
        {
            bool isEqual = false;

            if( obj is SSOKey )
            {
                SSOKey key = (SSOKey)obj;
                if( compareString( _application , key._application ) &&
                    compareString( _instance, key._instance ) &&
                    compareString( _user, key._user ) &&
                    compareString( _password, key._password ) &&
                    compareString( _sessionId, key._sessionId ) )
                    isEqual = true;
            }
            return isEqual;
        }

        /// <summary>
        /// XOR over the same five fields Equals compares, with null counted as 0, so equal keys
        /// always hash alike. Swapped values, such as user "a" with password "b" against user "b"
        /// with password "a", give the same hash, but Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            int h1 = ( _application == null ) ? 0 : _application.GetHashCode();
            int h2 = ( _instance == null ) ? 0 : _instance.GetHashCode();
            int h3 = ( _user == null ) ? 0 : _user.GetHashCode();
            int h4 = ( _password == null ) ? 0 : _password.GetHashCode();
            int h5 = ( _sessionId == null ) ? 0 : _sessionId.GetHashCode();

            return h1 ^ h2 ^ h3 ^ h4 ^ h5;
        }

        /// <summary>
        /// A null value is equal only to another null value. Otherwise string equality is used, so
        /// s2 being null gives false.
        /// </summary>
        private bool compareString( String s1 , String s2 )
        {
            if( s1 == null )
                return s2 == null;

            return s1.Equals( s2 );
        }

        public virtual String getUser()
        {
            return _user;
        }

        public virtual String getPassword()
        {
            return _password;
        }


        public virtual String getApplication()
        {
            return _application;
        }

        public virtual String getInstance()
        {
            return _instance;
        }


        public virtual String getSSOToken()
        {
            return _ssoToken;
        }

        public virtual String getSessionId()
        {
            return _sessionId;
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append( "SSOKey(" );
            buffer.Append( _application );
            buffer.Append( ", " );
            buffer.Append( _instance );
            buffer.Append( ", " );
            buffer.Append( _user );
            buffer.Append( ", " );
            // A set password prints as "****". A null one appends nothing, so a key with a null
            // password and token prints as "SSOKey(app, inst, bob, , , s1)".
            buffer.Append( _password == null ? null : "****" );
            buffer.Append( ", " );
            buffer.Append( _ssoToken == null ? null : "****" );
            buffer.Append( ", " );
            buffer.Append( _sessionId );
            buffer.Append( ")" );
            return buffer.ToString();
        }
    }
}
