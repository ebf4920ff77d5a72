/*
 * Adapts an exit object to CATILogin, keeping one shared data value and one long value for each of
 * its two operations.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;
    using java.lang;
    using com.quavanex.catjsystem;

    public class CATLoginCpp : CATILogin
    {
        private long _data;
        private long _loginFct;
        private long _proxyLoginFct;

        private ICATLoginCpp _cppExit;


        public CATLoginCpp(ICATLoginCpp cppExit, long data, long loginFct, long proxyLoginFct)
        {
            _cppExit = cppExit;
			_data = data;
			_loginFct = loginFct;
			_proxyLoginFct = proxyLoginFct;
        }

        public global::System.String[] login(global::System.String header)
        {
            // login forwards _loginFct and proxyLogin forwards _proxyLoginFct, while both pass the
            // same _data, so swapping the constructor arguments would send each call the other's
            // value.
            return _cppExit.login(header,_data, _loginFct);
        }

        public global::System.String[] proxyLogin(global::System.String header)
        {
            return _cppExit.proxyLogin(header, _data, _proxyLoginFct);
        }



    }
}
