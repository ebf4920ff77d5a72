/*
 * Registers cookie filters with CATCookieFilterManager by wrapping an exit object and its two long
 * values in a CATCookieFilterCpp; the returned wrapper is the handle a caller must later pass to
 * unregister.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;
    using java.lang;
    using com.quavanex.catjsystem;
    public class CATCookieFilterManagerClr : global::System.Object, ICATCookieFilterManagerClr
    {
        public CATCookieFilterManagerClr()
        {
        }

        public CATICookieFilter register(ICATCookieFilterCpp cppExit,long data, long cookieFilterFct)
        {            
           CATICookieFilter cookieFilter = new CATCookieFilterCpp(cppExit, data, cookieFilterFct);

           CATCookieFilterManager.register(cookieFilter);    
           return cookieFilter; 
        }
        public void unregister(CATICookieFilter cookieFilterExit)
        {    
            CATCookieFilterManager.unregister(cookieFilterExit);      
        }


    }
}
