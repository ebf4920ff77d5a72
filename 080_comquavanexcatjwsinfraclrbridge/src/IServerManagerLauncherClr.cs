namespace com.quavanex.catjwsinfra.clrbridge {
    using System.Runtime.InteropServices;

    /// <summary>   
    /// Proxy to access primary server manager 
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("af163d7e-d038-4050-bbbe-2d9264e681e9")]
    public interface IServerManagerLauncherClr {
        /// <summary>   
		/// Starts the server
        /// </summary>
        /// <param name="port"> the port on which the server listens </param>
        void start(int port);

        /// <summary>   
		/// Tells the primary server manager to stop
        /// </summary>
        void stop();

    } // end of interface: IServerManagerLauncherClr

} // end of namespace com.quavanex.catjwsinfra.clrbridge
