/*
 * Bridges native C++/COM callers and Java-typed objects hosted on the CLR. EnvironmentClr sets up
 * the dispatcher environment. It also holds a stub factory and the last error info in static
 * fields that all instances share, so bind must run before createStub is used. Launcher preloads
 * DLLs from a code\clr folder under each root, then runs an executable assembly in the current
 * AppDomain, and its resolve handler serves the preloaded assemblies by simple name.
 * CppServerBridgeClr turns service descriptors into GenericClrStub proxies and runs each
 * invocation while the native main thread is locked. The remaining classes are thin wrappers that
 * forward to the dispatcher's static or owned objects.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra.catjwsicppdispatcher;
using System.Runtime.InteropServices;

namespace com.quavanex.catjwsinfra.clrbridge
{
	/// <summary>
	/// Summary description for EnvironmentClr.
	/// </summary>
	public class EnvironmentClr : IEnvironmentClr
	{
		/// <summary>
		/// Trace channel shared by every member of EnvironmentClr; output is written only when the
		/// channel is activated.
		/// </summary>
		private static CATTrace _trace = CATTrace.getTrace("CppDispatcher");

		private Hashtable loadedAssemblies = new Hashtable();

		public EnvironmentClr()
		{

		}


		// Start of webservices low level foundation services
		
		public void setup(String clrVmOptions)
		{
      // Any exception from setup is printed to the console and swallowed, so the COM caller gets
      // no failure signal.
      try
      {
				// The dispatcher environment is set up first, and only then are the trace fetched
				// and the CLR VM options stored.
				catjwsicppdispatcher.Environment.setup();
        CATTrace _trace = CATTrace.getTrace("CppDispatcher");

				if(_trace.isActivated()) _trace.println("EnvironmentClr.setup(" + clrVmOptions + ")");

				CppEnvironment.setClrVmOptions(clrVmOptions);
      }
      catch(System.Exception e)
      {
        System.Console.WriteLine(e.ToString());
      }
		}

		//_factory

		private static IStubFactoryCpp _factory;

		/// <summary>
		/// Stored in a static field, so the last bind from any instance replaces it for all of
		/// them; createStub reads it.
		/// </summary>
		public void bind(IStubFactoryCpp factory)
		{
			_factory = factory;
		}

		/// <summary>
		/// Resolves the Java class by name, maps it to its C# proxy type, runs the Java
		/// parameterless constructor and wraps the new object in a GenericClrBean transparent
		/// proxy.
		/// </summary>
		public MarshalByRefObject createClrBean(String javaBeanName)
		{
			if(_trace.isActivated()) _trace.println("EnvironmentClr.createClrBean(" + javaBeanName + ")");

			MarshalByRefObject csBean = null;

			System.Type javaType = TypeLoader.LoadType(javaBeanName);

			System.Type csType = ClrConverter.javaTypeToCsProxy(javaType);

			if(javaType!=null && csType != null)
			{
				// Call the Java default constructor
				ConstructorInfo c = javaType.GetConstructor(new Type[0]);
				// The Java type needs a public parameterless constructor for this call to produce
				// a bean.
				Object javaBean = c.Invoke(new Object[0]);

				// Return an artificial proxy

				csBean = (MarshalByRefObject)new GenericClrBean(csType, javaBean).GetTransparentProxy();
			}

			// Null when either the Java type or its C# proxy type could not be obtained.
			return csBean;
		}


		// Error informations

		private static int _code;
		/// <summary>
		/// Static error state written by setErrorInfo and read by getErrorInfo; the last writer
		/// wins across all instances.
		/// </summary>
		private static String _catalog;
		private static String[] _args;

		public void setErrorInfo(int code, String catalog, String[] args)
		{
			_code = code;
			_catalog = catalog;
			_args = args;
		}

		/// <summary>
		/// Called from the GenericClrStub constructor to build the native stub through the factory
		/// registered with bind.
		/// </summary>
		public static Object createStub(String clsid, String stubName, String stubLibraryName)
		{
			return _factory.createStub(clsid, stubName, stubLibraryName);
		}

		/// <summary>
		/// Packs the stored error as three entries: the code as a decimal string, the catalog, and
		/// the argument array, e.g. code 42 gives "42".
		/// </summary>
		public static Object[] getErrorInfo()
		{
			Object[] errorInfo = new Object[3];

			errorInfo[0] = _code.ToString();
			errorInfo[1] = _catalog;
			errorInfo[2] = _args;

			return errorInfo;
		}
	}


	/// <summary>
	/// Summary description for TypeLoader.
	/// </summary>
	public class TypeLoader
	{
		/// <summary>
		/// The name must be one that java.lang.Class.forName accepts; the resulting Java class is
		/// converted to its CLR Type.
		/// </summary>
		public static System.Type LoadType(System.String typeName)
		{
			return java.lang.Class.forName(typeName).ToType();
		}
	}

	/// <summary>
	/// Summary description for Launcher.
	/// </summary>
	public class Launcher: ILauncher
	{
		Hashtable loadedAssemblies = new Hashtable();

		/// <summary>
		/// Logs the call, uses args[0] as the root list for assembly preloading, and then executes
		/// the assembly at exePath with the full args array.
		/// </summary>
		public void launch(String exePath, String[] args)
		{
			System.Text.StringBuilder parameters = new System.Text.StringBuilder();

			if(args != null)
				for(int i=0; i < args.Length; i++)
				{
					// A separator goes only between entries, so {"a", "b"} prints as "a, b".
					if(i > 0)
						parameters.Append(", ");

					parameters.Append(args[i]);
				}

			System.Console.WriteLine("Launcher.launch(" + exePath + ", " + parameters.ToString() + ")");

			// Default assemblies loading
      
      loadAllAssemblies(args != null && args.Length > 0 ? args[0] : null);

			try
			{
				// Exceptions from the executed assembly are printed and not rethrown.
				System.AppDomain.CurrentDomain.ExecuteAssembly(exePath, new System.Security.Policy.Evidence(null), args);
			}
			catch(System.Exception e)
			{
				System.Console.WriteLine(e);
			}
		}


    /// <summary>
    /// Splits the input on ';' and scans code\clr under each root for DLLs, loading each one not
    /// yet recorded under its file name without extension.
    /// </summary>
    public void loadAllAssemblies(String concatenation)
    {
      System.Console.WriteLine("loadAllAssemblies(" + concatenation + ")");

      if(concatenation != null)
      {
        String[] root = concatenation.Split(';');

        foreach(String idir in root)
        {
          // For "A;B" the folders scanned are "A\code\clr" and then "B\code\clr".
          String dir = idir + "\\code\\clr";

          if(System.IO.Directory.Exists(dir))
          {
            String[] files = System.IO.Directory.GetFiles(dir, "*.dll");

            foreach(String file in files)
            {
              FileInfo fi = new FileInfo(file);
              // "Foo.dll" gives the key "Foo", which is the same form that globalHandler extracts
              // from a display name.
              String leaf = fi.Name.Substring(0, fi.Name.LastIndexOf(".dll"));
              
              // Roots are scanned in list order, so when two roots hold a DLL with the same name,
              // the first one loaded wins and the later one is skipped.
              if(!loadedAssemblies.ContainsKey(leaf))
              {
                Assembly assembly = Assembly.LoadFrom(file);
                loadedAssemblies.Add(leaf, assembly);
                System.Console.Out.WriteLine("ODT Load assembly: " + file);
              }
            }
          }
        }
      }

      // The handlers are attached after the preload loop even when no roots were given, so a
      // resolve request can only find what this method loaded.
      AppDomain.CurrentDomain.AssemblyResolve +=new ResolveEventHandler(globalHandler);
      AppDomain.CurrentDomain.AssemblyLoad +=new AssemblyLoadEventHandler(globalHandler2);
    }

    private Assembly globalHandler(Object sender, ResolveEventArgs e)
    {
      System.Console.Out.WriteLine("ODT AssemblyResolve " + e.Name);

      String name = e.Name;
      int idk = name.IndexOf(',');

      if(idk != -1)
        name = name.Substring(0, idk);

      return (Assembly)loadedAssemblies[name];
    }

    private void globalHandler2(Object sender, AssemblyLoadEventArgs e)
    {
      // Logs each assembly loaded into the domain; used only for tracing.
      System.Console.Out.WriteLine("ODT AssemblyLoad " + e.LoadedAssembly.GetName());
    }
	}

	/// <summary>
	/// Summary description for CppServerBridgeClr.
	/// </summary>
  public class CppServerBridgeClr : CppServerBridge
  {
    //*************
    // USER'S
    //*************

    private static CATTrace _trace = CATTrace.getTrace("CppDispatcher");

    public CppServerBridgeClr() : base()
    {
    }
    
    /// <summary>
    /// The C++ interface string must split on '/' into exactly two parts. For "Fw/IThing" the stub
    /// name is "FwComStub" and the library is "IThingCom". The result is a proxy typed by the Java
    /// interface, or null when a type or the split fails.
    /// </summary>
    public override Object instantiateService(ServiceDescriptor descriptor)
    {
      Object csProxy = null;
      
      String cat = descriptor.getImplementation();

      if(_trace.isActivated()) _trace.println("CppServerBridgeClr.instantiateService(" + cat + ")");

      InterfaceDescriptor interfaceDescriptor = descriptor.getInterfaceDescriptor();
      String cppInterface = interfaceDescriptor.getCppInterface();

      char[] separator = new char[1]{'/'};
      String [] tab;

      tab = cppInterface.Split(separator);

      Type javaInterface = TypeLoader.LoadType(interfaceDescriptor.getJavaInterface());
      System.Type csInterface = ClrConverter.javaInterfaceToCsInterface(javaInterface);

      if(javaInterface != null && csInterface != null && tab.Length == 2)
      {
        // The transparent proxy exposes the Java interface, and its calls are forwarded to the
        // native COM stub named by the CLSID.
        csProxy = new GenericClrStub(javaInterface, csInterface, cat, tab[0] + "ComStub", tab[1] + "Com").GetTransparentProxy();
      }

	  return csProxy;
    }

    /// <summary>
    /// Native entry points that bracket invokeService.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("CATJWSApiCppCom.dll")]
    public static extern void LockMainThread();

    [System.Runtime.InteropServices.DllImport("CATJWSApiCppCom.dll")]
    public static extern void UnlockMainThread();

    public override void invokeService(IWsServerTransport transport,
                                       IWsRequest          request,
                                       ServiceDescriptor   descriptor,
                                       Object              service)
    {
      // The native main thread stays locked for the whole transport call. Unlock runs in the
      // finally block, so it also runs when the call throws.
      LockMainThread();

      // The call is bracketed by trace lines; any exception is logged and rethrown, and the unlock
      // still runs.
      try
      {
        _trace.println("Before");
        transport.invoke(request, service, descriptor);
        _trace.println("After");
      }
      catch(System.Exception e)
      {
        _trace.println("Internal GenericClrStub error: " + e);
        throw e;
      }
      finally
      {
        UnlockMainThread();
      }
    }
  }

	/// <summary>
	/// Summary description for CppEnvironmentClr.
	/// </summary>
	public class CppEnvironmentClr : CppEnvironment
	{
		public CppEnvironmentClr() : base()
		{

		}

    /// <summary>
    /// The native side returns a Unicode string, which convertToMap turns into the map passed to
    /// the dispatcher's setup.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("CATJWSApiCppCom.dll", EntryPoint = "getNativeEnvironment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern System.String getNativeEnvironment();

		public override void setup()
		{
			catjwsicppdispatcher.Environment.setup(catjwsicppdispatcher.Environment.convertToMap(getNativeEnvironment()));
		}
	}

	/// <summary>
	/// Summary description for InterfaceDescriptorClr.
	/// </summary>
	public class InterfaceDescriptorClr : IInterfaceDescriptorClr
	{
		/// <summary>
		/// Wraps a dispatcher descriptor and exposes only its C++ interface name to COM callers.
		/// </summary>
		private InterfaceDescriptor _descriptor;

		internal InterfaceDescriptorClr(InterfaceDescriptor descriptor)
		{
			_descriptor = descriptor;
		}

		public String getCppInterface()
		{
			return _descriptor.getCppInterface();
		}
	}

	/// <summary>
	/// Summary description for ServerListenerClr.
	/// </summary>
	public class ServerListenerClr : IServerListenerClr
	{
		/// <summary>
		/// Forwards to the static ServerListener, so state is shared rather than held per wrapper.
		/// </summary>
		public void bind(String host, int port, String ssoToken)
		{
			ServerListener.bind(host, port, ssoToken);
		}

		public void shutdown()
		{
			ServerListener.shutdown();
		}
	}

	/// <summary>
	/// Summary description for ServerManagerLauncherClr.
	/// </summary>
	public class ServerManagerLauncherClr : IServerManagerLauncherClr
  {

		/// <summary>
		/// Each wrapper owns its own launcher, so start and stop affect only that instance.
		/// </summary>
		private ServerManagerLauncher _launcher;

		public ServerManagerLauncherClr()
		{
			_launcher = new ServerManagerLauncher();
		}

	    public void start(int port)
		{
			_launcher.start(port);
		}

		public void stop()
		{
			_launcher.stop();
		}
	}

	/// <summary>
	/// Summary description for CppSoapEngineClr.
	/// </summary>
	public class CppSoapEngineClr : ICppSoapEngineClr
	{
		public CppSoapEngineClr() : base()
		{
		}

		/// <summary>
		/// Passes the message straight to the static CppSoapEngine.
		/// </summary>
		public void pushMessage(String message)
		{
			CppSoapEngine.pushMessage(message);
		}
	}
}
