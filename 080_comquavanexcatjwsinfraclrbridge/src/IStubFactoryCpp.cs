namespace com.quavanex.catjwsinfra.clrbridge {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>   
    /// Creates C++ stub of Java interfaces 
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("b7989401-4192-4ce3-91b5-7df3b6d2c6d5")]
    public interface IStubFactoryCpp {
        /// <summary>
	    /// Creates stub of an object given its class name.
	    /// The stub is implemented in a library.
	    /// The library must be in the same context as the current client.
        /// </summary>
	    /// <param name="clsid">	the identifier of the stub class to be instanciated (must implement ComInterface) </param>
	    /// <param name="stubName">	fully qualified name of ComInterface-implementing class </param>
	    /// <param name="stubLibraryName">	name of library (without extension) where 
	    /// ComInterface-implementing class can be found </param>
	    /// <returns> newly instantiated stub object </returns>
        ICATJWSComInterface createStub(String clsid, String stubName, String stubLibraryName);

    } // end of interface: IStubFactoryCpp

} // end of namespace com.quavanex.catjwsinfra.clrbridge
