namespace com.quavanex.catjwsinfra.clrbridge {
    using System;
    using System.Runtime.InteropServices;
    /// <summary>   
    /// For internal use only : used to retrieve C++ interface from JAVA interface
    /// </summary>
    [GuidAttribute("c4bfcee2-ff03-487c-a0c8-c6e31ef9dd99")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInterfaceDescriptorClr {
        /// <summary>   
		/// Returns C++ interface from JAVA interface. 
        /// </summary>
	    /// For internal use only
        String getCppInterface();
    } // end of interface: IInterfaceDescriptorClr

} // end of namespace com.quavanex.catjwsinfra.clrbridge
