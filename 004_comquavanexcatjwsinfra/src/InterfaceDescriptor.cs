namespace com.quavanex.catjwsinfra
{
	
	using System;
	using CATJSystem = com.quavanex.catjsystem;
	using frontend = com.quavanex.catjwsinfra.catjwsitools.frontend;
	using files = com.quavanex.catjwsinfra.catjwsitools.frontend.java;
	using model = com.quavanex.catjwsinfra.catjwsitools.model;
	using wsdl = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl;
	
	/// <summary> Load the description of an interface. Search the descriptors in CATInstallPath/resources/descriptors
	/// and the WSDL files in CATInstallPath/resources/wsdl. Performs delay loading as asked. The WSDL description of CAA interface
	/// and the JAVA interfaces are loaded on the first getInterface() call.
	/// 
	/// </summary>
	public partial class InterfaceDescriptor
	{
		public const System.String ID_TAG = "id";
		public const System.String JAVAINTERFACE_TAG = "javaInterface";
		public const System.String CPPINTERFACE_TAG = "cppInterface";
		public const System.String XMLID_EXTENSION = ".xmlid";
		public const System.String WSDL_EXTENSION = ".wsdl";
		private static CATJSystem.CATTrace trace = CATJSystem.CATTrace.getInstance("CATJSO.InterfaceDescriptor");
		
		/// <summary> The set of descriptors </summary>
		public static java.util.Map _idToDescriptor;
		
		/// <summary> The ID of the interface </summary>
		private System.String _id;
		
		/// <summary> The Java interface of the interface</summary>
		private System.String _javaInterface;
		
		/// <summary> The C++ interface of the interface</summary>
		private System.String _cppInterface;
		
		/// <summary> File of the XML description of the interface</summary>
		private java.io.File _path;
		
		/// <summary> File of the WSDL description of the interface if exists</summary>
		private java.io.File _wsdlPath;
		
		/// <summary> The interface description abstraction of the java/CAA interface </summary>
		private model.IInterface _interf;
		
		/// <summary> The java interface for reflextion</summary>
		private java.lang.Class _class;
		
		/// <summary> Real constructor: builds one interface descriptor.
		/// 
		/// </summary>
		/// <param name="id">        The ID of the interface
		/// </param>
		/// <param name="javaInterface">        The Java interface binding
		/// </param>
		/// <param name="cppInterface">        The C++ interface binding
		/// </param>
		/// <param name="path">        The description file
		/// </param>
		/// <param name="wsdlPath">        The WSDL file if Caa
		/// </param>
		public InterfaceDescriptor(System.String id, System.String javaInterface, System.String cppInterface, java.io.File path, java.io.File wsdlPath)
		{
			_id = id;
			_javaInterface = javaInterface;
			_cppInterface = cppInterface;
			_path = path;
			_wsdlPath = wsdlPath;
		}
		
		/// <summary> Get one descriptor by its id
		/// 
		/// </summary>
		/// <param name="interfaceId">        The ID of the interface
		/// </param>
		/// <returns>        The descriptor
		/// </returns>
		public static InterfaceDescriptor getDescriptor(System.String interfaceId)
		{
			// The registry is built once, on first lookup; an unknown id returns null.
			if (_idToDescriptor == null)
				readDescriptors();
			
			return((InterfaceDescriptor) _idToDescriptor.get(interfaceId));
		}
		
		/// <summary> Loads the set of descriptors if not already done. Use the CATEnvironment to get the instalation directory. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static java.util.Map readDescriptors()
		{
			if (_idToDescriptor == null)
			{
				// Search the descriptors
				if (trace.isActivated())
					trace.println("InterfaceDescriptor.readDescriptors()");
				
				// The map is filled locally and published only once the scan is complete, so a
				// concurrent caller never sees a partly filled map, and a failure during the scan
				// leaves the registry unset so the next call retries.
				java.util.Map descriptors = new java.util.HashMap();
				
				com.quavanex.catjsystem.catjsyenv.CATEnvironment env = null;
				CATJSystem.CATSession session = CATJSystem.CATSession.getCurrentSession();
				if (session != null)
					env = session.getEnv();
				else
					env = CATServiceUtilities.getInstance().getCurrentEnvironment();
				// CATInstallPath may list several install roots joined by ';' (as the framework
				// reads it); they are scanned in that order, so earlier roots take precedence.
				java.util.List installPaths = frontend.MainUtils.split(env.getValue("CATInstallPath", null), ";");
				
				java.util.Map filesHash = new java.util.HashMap();
				// The order is important
				for (int i = 0; i < installPaths.size(); i++)
				{
					java.io.File resourcesPath = new java.io.File((System.String) installPaths.get(i), "resources");
					
					java.io.File wsdlPath = new java.io.File(resourcesPath, "wsdl");
					if (wsdlPath.exists() && wsdlPath.isDirectory() && wsdlPath.canRead())
					{
						DirectoryIterator iter = new DirectoryIterator(wsdlPath);
						while (iter.hasNextFile())
						{
							java.io.File file = iter.nextFile();
							if (file.getName().EndsWith(WSDL_EXTENSION))
							{
								System.String id = getInterfaceId(file);
								if (!filesHash.containsKey(id))
									filesHash.put(id, file);
							}
						}
					}
				}
				// WSDL files are gathered from every root before any descriptor is read, so a
				// descriptor in one root can pair with a WSDL file found in a different root.
				for (int i = 0; i < installPaths.size(); i++)
				{
					java.io.File resourcesPath = new java.io.File((System.String) installPaths.get(i), "resources");
					
					java.io.File descriptorsPath = new java.io.File(resourcesPath, "descriptors");
					if (descriptorsPath.exists() && descriptorsPath.isDirectory() && descriptorsPath.canRead())
					{
						DirectoryIterator iter = new DirectoryIterator(descriptorsPath);
						while (iter.hasNextFile())
						{
							java.io.File file = iter.nextFile();
							if (file.getName().EndsWith(XMLID_EXTENSION))
							{
								System.String id = getInterfaceId(file);
								// Only the first descriptor found for an id is kept; a descriptor
								// with the same id in a later root is ignored.
								if (!descriptors.containsKey(id))
								{
									java.io.File wsdlFile = (java.io.File) filesHash.get(id);
									InterfaceDescriptor desc = readDescriptor(file, wsdlFile);
									// A descriptor is dropped when it cannot be read or when the
									// id it declares differs from the id derived from its folder
									// layout, so the map key always equals getId().
									if (desc != null && id.Equals(desc.getId()))
									{
										descriptors.put(id, desc);
										if (trace.isActivated())
											trace.println("Loaded: " + desc.getPath());
									}
								}
							}
						}
					}
				}
				_idToDescriptor = descriptors;
			}
			
			// Callers get a copy, so changing the returned map does not alter the registry.
			return new java.util.HashMap(_idToDescriptor);
		}
		
		/// <summary> Get a simple data field of the object.</summary>
		public virtual System.String getId()
		{
			return _id;
		}
		
		/// <summary> Check if the interface is a CAA one</summary>
		public virtual bool isCaa()
		{
			// An interface counts as CAA only when it has a WSDL file and its descriptor path has
			// no "descriptors/internal" segment (with the platform separator), so internal
			// interfaces use the Java frontend even when a WSDL file exists.
			return _wsdlPath != null && _path.getPath().IndexOf("descriptors" + java.io.File.separator + "internal") ==-1;
		}
		
		/// <summary> Get a simple data field of the object.</summary>
		public virtual System.String getCppInterface()
		{
			return _cppInterface;
		}
		
		/// <summary> Get a simple data field of the object.</summary>
		public virtual System.String getJavaInterface()
		{
			return _javaInterface;
		}
		
		/// <summary> Get the java interface, loaded on first call.
		/// 
		/// </summary>
		/// <exception cref="ConfigurationException"> If the interface cannot be loaded
		/// </exception>
		public virtual java.lang.Class getJavaClass()
		{
			// The class is resolved once and cached; a failed lookup is retried on the next call
			// because _class stays null.
			if (_class == null)
			{
				try
				{
					_class = java.lang.Class.forName(_javaInterface);
				}
				catch (java.lang.ClassNotFoundException e)
				{
					throw new ConfigurationException("Unable to load interface " + _javaInterface, e);
				}
			}
			return _class;
		}
		
		/// <summary> Get a simple data field of the object.</summary>
		public virtual java.io.File getPath()
		{
			return _path;
		}
		
		/// <summary> Load an interface by lazy loading
		/// 
		/// </summary>
		/// <returns> An Interface
		/// </returns>
		/// <exception cref="ConfigurationException"> If the description is invalid
		/// </exception>
		public virtual model.IInterface getInterface()
		{
			// The model is parsed on first call and cached; on failure nothing is cached, so the
			// next call parses again.
			if (_interf == null)
			{
				
				frontend.IFrontend front = null;
				System.String[] names = null;
				try
				{
					if (isCaa())
					{
						front = new wsdl.WSDLFrontend(new wsdl.WSDLFrontendSpec());
						names = new System.String[]{_wsdlPath.getAbsolutePath()};
					}
					else
					{
						front = new files.JavaFrontend(new files.JavaFrontendSpec());
						java.util.Map options = new java.util.HashMap();
						// The "-auto" option is passed to the Java frontend only; the WSDL
						// frontend gets no options.
						options.put("-auto", "true");
						front.setOptions(options);
						names = new System.String[]{_javaInterface};
					}
					
					model.IModel parsedModel = front.parse(names);
					java.util.Iterator interfaces = parsedModel.getInterfaces().iterator();
					
					// Only the first interface of the parsed model is kept; an empty model is
					// treated as an invalid description.
					if (!(interfaces.hasNext()))
						throw new ConfigurationException("Invalid description for interface " + _javaInterface);
					
					_interf = ((model.IInterface) interfaces.next());
				}
				catch (frontend.FrontendException ex)
				{
					throw new ConfigurationException("Invalid description for interface " + _javaInterface, ex);
				}
			}
			return _interf;
		}
		
		/// <summary> Build the ID of an interface from the location of its description file
		/// 
		/// </summary>
		/// <param name="file">     The description file
		/// </param>
		/// <returns> The ID of the interface
		/// </returns>
		public static System.String getInterfaceId(java.io.File file)
		{
			// The id is built from the two enclosing folder names and the file name without its
			// extension, e.g. a/b/Foo.xmlid gives "urn:com:quavanex:a:b:Foo", so a .xmlid and a
			// .wsdl file in matching folders get the same id.
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			
			java.io.File parent = Utilities.getParentFile(file);
			java.io.File grandParent = Utilities.getParentFile(parent);
			
			buffer.Append("urn:com:quavanex:");
			buffer.Append(grandParent.getName());
			buffer.Append(":");
			buffer.Append(parent.getName());
			buffer.Append(":");
			System.String name = file.getName();
			// The file name must contain a dot; with none, LastIndexOf returns -1 and Substring
			// throws. Only the last extension is removed, so "x.y.wsdl" gives "x.y".
			buffer.Append(name.Substring(0, (name.LastIndexOf('.'))-(0)));
			
			return buffer.ToString();
		}
	}
}
