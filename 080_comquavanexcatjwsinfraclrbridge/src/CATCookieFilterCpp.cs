/*
 * Wraps an exit object as a cookie filter, storing the two long values given at construction and
 * handing them back unchanged to that exit on each filterCookies call.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;
    using java.lang;
    using com.quavanex.catjsystem;

    public class CATCookieFilterCpp : CATICookieFilter
    {
        private long _data;
        private long _cookieFilterFct;
        private ICATCookieFilterCpp _cppExit;


        public CATCookieFilterCpp(ICATCookieFilterCpp cppExit, long data, long cookieFilterFct)
        {
            _cppExit = cppExit;
            _data = data;
            _cookieFilterFct = cookieFilterFct;
        }

        public global::System.String[] filterCookies(global::System.String[] cookies)
        {
            return _cppExit.filterCookies(cookies, _data, _cookieFilterFct);
        }



    }
}
