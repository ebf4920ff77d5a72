/*
 * Registers login exits with CATLogin by wrapping the exit object and its three long values in a
 * CATLoginCpp, and returns that wrapper as the handle to pass to unregister later.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;
    using java.lang;
	using com.quavanex.catjsystem;
   public class CATLoginClr : global::System.Object, ICATLoginClr 
    {
        public CATLoginClr()
        {
        }

        public CATILogin register(ICATLoginCpp cppExit,long data, long loginFct, long proxyLoginFct)
        {            
           CATILogin login = new CATLoginCpp(cppExit, data, loginFct, proxyLoginFct);

           CATLogin.register(login);    
           return login; 
        }
        public void unregister(CATILogin loginExit)
        {    
            CATLogin.unregister(loginExit);      
        }


    }
}
