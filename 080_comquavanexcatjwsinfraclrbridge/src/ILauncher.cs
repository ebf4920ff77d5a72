namespace com.quavanex.catjwsinfra.clrbridge {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>   
    /// Process launcher (server launcher)
    /// </summary>
    [Guid("fe181d74-90d3-47d6-9c73-e6c8b4b81e24")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILauncher {
        /// <summary>   
		/// Runs an executable 
        /// </summary>
        void launch(String exePath, String[] args);

    } // end of interface: ILauncher

} // end of namespace com.quavanex.catjwsinfra.clrbridge
