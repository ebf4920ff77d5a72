/*
 * COM interfaces with fixed GUIDs and an IUnknown layout, forming the contract between native C++
 * callers and the CLR bridge. EnvironmentClr implements IEnvironmentClr and CppSoapEngineClr
 * implements ICppSoapEngineClr. ICATJWSComInterface is the marker that the generic proxies skip
 * when they build their method tables.
 */
using System;
using System.Runtime.InteropServices;
using com.quavanex.catjsystem;

namespace com.quavanex.catjwsinfra.clrbridge
{
	/// <summary>
	/// Summary description for ICATLoginClr.
	/// </summary>
  [Guid("8f4c9b92-9748-4094-af3c-8a57bccb806a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICATLoginClr
	{
		/// <summary>
		/// The long parameters are 64-bit integers in C#, and native callers must declare them at
		/// that width.
		/// </summary>
		CATILogin register(ICATLoginCpp cppExit, long data, long loginFct, long proxyLoginFct);
		void unregister(CATILogin loginExit);
	}

  [Guid("7cfd610c-e676-49d0-8335-45614911ecb5")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICATLoginCpp
	{
    String[] login(String header, long data, long loginFct);
    String[] proxyLogin(String header, long data, long proxyLoginFct);
	}

  /// <summary>
	/// Summary description for ICATCookieFilterManagerClr.
	/// </summary>
  [Guid("46511227-520c-47e3-9f7a-6c5b4fdd838f")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICATCookieFilterManagerClr
  {
    CATICookieFilter register(ICATCookieFilterCpp cppExit, long data, long cookieFilterFct);
    void unregister(CATICookieFilter cookieFilterExit);
  }

  [Guid("1b091574-1ae4-41b3-aef6-3a0ac88ed2b9")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICATCookieFilterCpp
	{
    String[] filterCookies(String[] cookies, long data, long filterFct);
	}

  /// <summary>
  /// With an IUnknown-based layout, the order of members sets the vtable slots, so reordering or
  /// inserting members breaks native callers built against this order.
  /// </summary>
  [Guid("3b6942a9-826e-407d-812e-daa90fceea86")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnvironmentClr
	{
		void setup(String clrVmOptions);
		void bind(IStubFactoryCpp factory);
		MarshalByRefObject createClrBean(String javaBeanName);
		void setErrorInfo(int code, String catalog, String[] args);
	}

  [Guid("df5895d1-de3d-4e0d-9c0f-1b311f0a0daa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICATJWSComInterface
	{
		/// <summary>
		/// GenericClrProxy answers this from the Guid attribute of its COM type instead of
		/// forwarding it.
		/// </summary>
		String getComIID();
	}

  [Guid("f0ce91d9-ce1a-4a37-8d7c-3228f5f1589e")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICATServiceManagerClr
	{
		/// <summary>
		/// Services are returned through the marker interface; a caller reaches the service's own
		/// interface by querying it.
		/// </summary>
		ICATJWSComInterface findService(String iServiceName);
		ICategorizedServiceClr[] findServices(String[] categoryKeys, String[] categoryValues);
		IInterfaceDescriptorClr getInterface(String iServiceName);
	}

  [Guid("06b88b7a-a840-4d66-9bad-24cb5ad06809")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICATJWSTraceClr
  {
    void bindTo(String traceName);
    void println(String value);
    bool isActive();
    void setActive(bool value);
  }

  [Guid("9ae88cac-383a-4804-8b1c-164f96b13665")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICategorizedServiceClr
	{
		/// <summary>
		/// Category lookups pair with getCategoryNames; findServices takes keys and values as
		/// parallel arrays.
		/// </summary>
		String getId();
		ICATJWSComInterface getProxy();
		String[] getCategoryNames();
		String getCategoryValue(String categoryKey);
	}

	[Guid("58b27b02-a918-4d04-b8f3-144e225d4cb4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICppSoapEngineClr
	{
		void pushMessage(String message);
	}
}
