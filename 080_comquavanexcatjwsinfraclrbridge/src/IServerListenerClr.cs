namespace com.quavanex.catjwsinfra.clrbridge {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>   
    /// To bind listener on port to a given SSO token 
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("3768200e-6eb7-4d49-bbb0-ddf87f86289e")]
    public interface IServerListenerClr {
        /// <summary>   
		/// To bind listener on port to a given SSO token.
		/// The server is stated to accept trusted calls from the caller
        /// </summary>
		/// <param name="host"> hostname to make the request </param>
		/// <param name="port"> port on which to listen for calls </param>
	    /// <param name="ssoToken"> SSO token to identify caller </param>
        void bind(String host, int port, String ssoToken);

        /// <summary>   
		/// Shuts down the server i.e. stop listening for incoming calls
        /// </summary>
        void shutdown();

    } // end of interface: IServerListenerClr

} // end of namespace com.quavanex.catjwsinfra.clrbridge
