namespace com.quavanex.catjwsinfra {
using System;
using System.Collections;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra.catjwsitools.frontend;

/// <summary>
/// Class representing the object that describes a service from the caa v5 data model.
/// <para>It contains accessors to the service id, description, interface descriptor, 
/// implementation, implementation language, cpp application, as well as all the service categories.
/// It provides a static method to load each service descriptor located in the installation directories. 
/// </para>
/// </summary>
public partial class ServiceDescriptor {

	/// <summary>
	/// Only files whose name ends with this suffix are read as service descriptors; the test is
	/// case-sensitive, so ".XMLSD" is skipped.
	/// </summary>
	private const System.String EXTENSION = ".xmlsd";
	private static CATTrace trace = Utils.getTrace();

	/// <summary>
	/// Tag used for the id parsing </summary>
	public const System.String ID_TAG = "id";
	/// <summary>
	/// Tag used for the interfaceId parsing </summary>
	public const System.String INTERFACEID_TAG = "interfaceId";
	/// <summary>
	/// Tag used for the implementation parsing </summary>
	public const System.String IMPLEMENTATION_TAG = "implementation";
	/// <summary>
	/// Tag used for the description  parsing</summary>
	public const System.String DESCRIPTION_TAG = "description";
	/// <summary>
	/// Tag used for the language parsing </summary>
	public const System.String LANGUAGE_TAG = "language";
	/// <summary>
	/// Tag used for the C++ application parsing </summary>
	public const System.String CPPAPPLICATION_TAG = "cppApplication";
	/// <summary>
	/// Tag used for the pool size parsing </summary>
	public const System.String POOLSIZE_TAG = "poolSize";
	/// <summary>
	/// Tag used for the "runs on client" capability parsing </summary>
	public const System.String RUNSONCLIENT_TAG = "runsOnClient";
	/// <summary>
	/// Tag used for the categories parsing </summary>
	public const System.String CATEGORIES_TAG = "categories";
	/// <summary>
	/// Tag used for the category parsing </summary>
	public const System.String CATEGORY_TAG = "category";
	/// <summary>
	/// Tag used for the category id parsing. </summary>
	public const System.String CATEGORYID_TAG = "categoryId";
	/// <summary>
	/// Tag used for the category value parsing. </summary>
	public const System.String CATEGORYVALUE_TAG = "categoryValue";

    /// <summary>
    /// Lazily filled by readDescriptors and never rebuilt, so descriptor files added after the
    /// first read are not seen until the process restarts.
    /// </summary>
    internal static java.util.Hashtable _idToDescriptorMap = null;        
    /// <summary>
    /// Kept apart from the map because the service directory descriptor is set through
    /// setServiceDirectory rather than read from disk; getDescriptorById checks it only after a
    /// miss in the map.
    /// </summary>
    internal static ServiceDescriptor _serviceDirectory = null;
    private System.String _id = null;
    private InterfaceDescriptor _itf = null; 
    private System.String _description = null;
    private System.String _implementation = null;
    private Language _language = null;
    private Type _class = null;
    private System.String _cppApplication = null;
    private int _poolSize = 0;
    /// <summary>
    /// Defaults to true, so a descriptor built without a "runs on client" value still reports that
    /// it runs on the client.
    /// </summary>
    private bool _runsOnClient = true;
    private java.util.Hashtable _categories = null;
    private FileInfo _path = null;    
	
	//---------
	// Services
	//---------

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="id"> the service id </param>
	/// <param name="itf"> the service interface descriptor </param>
	/// <param name="description"> the service description </param>
	/// <param name="implementation"> the class name of the implementation </param>
	/// <param name="language"> the implementation language (java, c++, .net, ...)</param>
	/// <param name="cppApplication"> the c++ application name if the implementation is java->c++ </param>
	/// <param name="poolSize"> the pool size of the service </param>
	/// <param name="runsOnClient"> true if the service runs on the client</param>
	/// <param name="categories"> the caa v5 categories</param>
	/// <param name="path"> the service descriptor path </param>
	internal ServiceDescriptor(System.String id, InterfaceDescriptor itf, System.String description, System.String implementation, 
                               Language language, System.String cppApplication, int poolSize, bool runsOnClient, java.util.Hashtable categories, FileInfo path)
	{
		_id = id;
		_itf = itf;
		_description = description;
		_implementation = implementation;
		_language = language;
		_cppApplication = cppApplication;
		_poolSize = poolSize;
		_runsOnClient = runsOnClient;
		_categories = categories;
		_path = path;
	}

	/// <summary>
	/// Gets the descriptor corresponding to the service id.
	/// </summary>
	/// <param name="id"> the service id. </param>
	/// <returns> the service descriptor </returns>
	public static ServiceDescriptor getDescriptorById(System.String id)
	{
		// The first lookup triggers loading, so callers never need to call readDescriptors
		// themselves.
		if (_idToDescriptorMap == null)
			readDescriptors();

        // A Hashtable indexer returns null for an unknown key instead of throwing, which is what
        // lets the fallback below run.
        ServiceDescriptor d = (ServiceDescriptor)_idToDescriptorMap.get(id);
        if (d != null)
            return d;

        if (_serviceDirectory == null)
            return null;

        // Only one extra descriptor can be found here; an id present neither in the map nor equal
        // to this one gives null.
        if (_serviceDirectory.getId().Equals(id))
            return _serviceDirectory;

		return null;
	}

	/// <summary>
	/// Reads all the service descriptors located in "resources/descriptors" and
    /// "resources/descriptors/internal" in each installation directory of CATInstallPath. 
	/// </summary>
	/// <returns> A map associating the service id to his service descriptor </returns>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public static java.util.Hashtable readDescriptors()
	{
		// The map is built once; later calls skip the disk scan and only return a copy.
		if (_idToDescriptorMap == null)
		{
			// Load service descriptors
			if (trace.isActivated())
				trace.println("ServiceDescriptor.readDescriptors()");

			// Filled locally and published once the scan is complete, so a concurrent caller never
			// sees a partly filled map and a failed scan is retried by the next call.
			java.util.Hashtable descriptors = new java.util.Hashtable();

			CATEnvironment env = null;
			// The current session's environment takes precedence; the service utilities'
			// environment is used only when no session is active.
			CATSession session = CATSession.getCurrentSession();
			if (session != null)
				env = session.getEnv();
			else
				env = CATServiceUtilities.getInstance().getCurrentEnvironment();

			// CATInstallPath holds several directories joined by ';' (as the framework reads it), for
			// example "A;B", which gives two install roots scanned in that order.
			java.util.List installPaths = MainUtils.split(env.getValue("CATInstallPath", null), ";");
			// For each install root the public "descriptors" folder is read before
			// "descriptors/internal", so on a clash the public file is kept.
			System.String[] subDirectories = new System.String[] { "descriptors", "descriptors" + System.IO.Path.DirectorySeparatorChar + "internal" };

			// descriptors file name -> present
			Hashtable loadedDescriptorsFileNames = new Hashtable();

			// Earlier install paths take precedence: a file name or service id already loaded from
			// an earlier directory is never replaced by a later one.
			for (int i = 0; i < installPaths.size(); i++)
			{
				System.String resources = System.IO.Path.Combine((System.String)installPaths.get(i), "resources");
				foreach (System.String subDirectory in subDirectories)
				{
					DirectoryInfo directory = new DirectoryInfo(System.IO.Path.Combine(resources, subDirectory));
					if (!directory.Exists)
						continue;

					DirectoryIterator iterator = new DirectoryIterator(new java.io.File(directory.FullName));
					while (iterator.hasNextFile())
					{
						System.IO.FileInfo file = new System.IO.FileInfo(iterator.nextFile().getPath());
						System.String name = file.Name;
						// Duplicate file names are skipped before parsing, so an identical file in
						// a later install path costs no read.
						if (name.EndsWith(EXTENSION) && !loadedDescriptorsFileNames.ContainsKey(name))
						{
							ServiceDescriptor sd = readDescriptor(file);
		                    if (sd != null)
							{
								System.String id = sd.getId();
								// The first descriptor seen for an id wins; a later file with the
								// same id is dropped, and its name is not recorded, so another
								// file of that name can still be tried.
								if (!descriptors.containsKey(id))
								{
									descriptors.put(id, sd);
									loadedDescriptorsFileNames[name] = null;
									if (trace.isActivated())
										trace.println("Loaded: " + sd.getPath());
								}
							}
						}
					}
				}
			}
			_idToDescriptorMap = descriptors;
		}

		// A copy is returned so callers cannot add or remove entries in the shared map.
		return (java.util.Hashtable)_idToDescriptorMap.MemberwiseClone();
	}


	/// <summary>
	/// Gets the service id. </summary>
	/// <returns> the service id </returns>
	public System.String getId()
	{
		return _id;
	}

	/// <summary>
	/// Gets the service interface descriptor. </summary>
	/// <returns> the service interface descriptor </returns>
	public InterfaceDescriptor getInterfaceDescriptor()
	{
		return _itf;
	}

	/// <summary>
	/// Gets the service description. </summary>
	/// <returns> the service description. </returns>
	public System.String getDescription()
	{
		return _description;
	}

	/// <summary>
	/// Gets the service implementation language (e.g. java, c++ or com). </summary>
	/// <returns> the service implementation language. </returns>
	public Language getLanguage()
	{
		return _language;
	}

    /// <summary>
    /// Gets the service implementation C++ application name. </summary>
    /// <returns> the service implementation C++ application name. </returns>
    public System.String getCppApplication()
    {
        return _cppApplication;
    }           
    
    /// <summary>
	/// Gets the service implementation class name. </summary>
	/// <returns> the service implementation class name. </returns>
	public System.String getImplementation()
	{
		return _implementation;
	}

	/// <summary>
	/// Gets the service implementation class. </summary>
	/// <returns> the service implementation class. </returns>
	public Type getJavaClass()
	{
		// The type is resolved on first use and cached; a failed load is not cached, so every
		// later call tries again and throws again.
		if (_class == null)
		{
            try
            {
                // Passing true makes a missing type throw rather than return null, and that
                // exception is turned into a ConfigurationException.
                _class = java.lang.Class.forName(_implementation).ToType();
            }
            catch (java.lang.ClassNotFoundException e)
            {
                throw new ConfigurationException("Unable to load implementation " + _implementation, e);
            }
        }
		return _class;
	}

	/// <summary>
	/// Gets the service categories. </summary>
	/// <returns> the service categories. </returns>
	public java.util.Hashtable getCategories()
	{
		return _categories;
	}

	/// <summary>
	/// Gets the file containing the service descriptor </summary>
	/// <returns> the service descriptor file. </returns>
	public FileInfo getPath()
	{
		return _path;
	}
	
	/// <summary>
	/// Gets the service pool size. </summary>
	/// <returns> the service pool size. </returns>
	public int getPoolSize()
	{
		return _poolSize;
	}

	/// <summary>
	/// Gets the boolean value for the "runs on client" service capability. </summary>
	/// <returns> the boolean value for the "runs on client" service capability. </returns>
	public bool runsOnClient()
	{
		return _runsOnClient;
	}

	/// <summary>
	/// Check if the service is a CAA service. </summary>
	/// <returns> true if the service is a CAA service. </returns>
	public bool isCaa()
	{
        // A descriptor counts as CAA unless its path contains "descriptors/internal", that is
        // unless it was loaded from the internal subfolder; the test is a case-sensitive substring
        // match.
        System.String internalDirectory = "descriptors" + System.IO.Path.DirectorySeparatorChar + "internal";
		return (_path.FullName.IndexOf(internalDirectory)) == -1;
	}

	internal static void setServiceDirectory(ServiceDescriptor serviceDirectory)
	{
        _serviceDirectory = serviceDirectory;
	}

	/// <summary>
	/// Inner class representing the service implementation language. </summary>
	public class Language {
		/// <summary>
		/// C++ language. </summary>
		public static readonly Language CPP_LANGUAGE = new Language("cpp");
		/// <summary>
		/// Java language. </summary>
		public static readonly Language JAVA_LANGUAGE = new Language("java");
		/// <summary>
		/// Com language. </summary>
		public static readonly Language COM_LANGUAGE = new Language("com");
		
		private System.String _name = null;
		
		private Language(System.String name)
		{
			_name = name;
		}

		/// <summary>
		/// Gets the name of the language </summary>
		/// <returns> The name of the language. </returns>
		public System.String getName()
		{
			return _name;
		}

		/// <summary>
		/// Tests if the specified object is equal to this <code>Language</code>. </summary>
		/// <returns> true if the specified object is equal to this <code>Language</code>. </returns>
		public override bool Equals(System.Object obj)
		{
			if (obj is Language)
				return _name.Equals(((Language)obj)._name);
			else
				return false;
		}

		/// <summary>
		/// Returns a hashcode for this <code>Language</code>.
		/// </summary>
		/// <returns> A hash code value for this object. </returns>
		public override int GetHashCode()
		{
			return _name.GetHashCode();
		}

        /// <summary>
        /// Orders languages by ordinal name comparison, for example "com" before "cpp" before
        /// "java". Passing something that is not a Language throws InvalidCastException.
        /// </summary>
        public int compareTo(System.Object o)
        {
            Language l = (Language)o;

            return System.String.CompareOrdinal(getName() , l.getName());           
        }
	}
}
}
