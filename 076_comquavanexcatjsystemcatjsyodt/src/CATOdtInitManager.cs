/*
 * Keeps a registry of ODT init services found as description files under resources/odtinit with
 * the .XMLOdtInit extension. init must run first: it scans the install path given by the
 * CATInstallPath environment value and creates one CATOdtInitDef per file name found, keyed by
 * that name. initOdt later looks a name up and hands the support object to the service instance
 * obtained from that def. getInitServiceNames and getInitServiceDescription expose the registry
 * contents. Each CATOdtInitDef reads its own file's Description and Class attributes when it is
 * constructed.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public partial class CATOdtInitManager : CATServer
	{
		private const string SUBDIR = "resources/odtinit";

		private const string EXTENSION = ".XMLOdtInit";

		/// <summary>
		/// Maps each name returned by searchFileNames to its CATOdtInitDef; created empty in the
		/// constructor and filled only by init.
		/// </summary>
		private java.util.Hashtable _odtInitServices;

		public override void init(com.quavanex.catjsystem.catjsyenv.CATEnvironment iEnv)
		{
			string installPath = iEnv.getValue("CATInstallPath", null);
			// Without CATInstallPath nothing is registered and the table stays empty, so every
			// later initOdt call only prints the missing-service warning.
			if (installPath == null)
			{
				java.lang.System.err.println("CATOdtInitManager: Parameter " + "CATInstallPath" + " not set in environment, init failed.");
				return;
			}
			string[] fileNames = CATUtilities.searchFileNames(installPath, "resources/odtinit", ".XMLOdtInit");
			for (int i = 0; i < fileNames.Length; i++)
			{
				CATOdtInitDef initDef = new CATOdtInitDef(this, fileNames[i], iEnv);
				// A repeated name replaces the earlier def, because Hashtable.put overwrites an
				// existing key.
				_odtInitServices.put(fileNames[i], initDef);
			}
		}

		public override void initOdt(string iName, CATIOdtSupport iSupport)
		{
			CATOdtInitDef cATOdtInitDef = (CATOdtInitDef)_odtInitServices.get(iName);
			if (cATOdtInitDef == null)
			{
				// An unknown name is only reported through the support's trace; no exception is
				// thrown and no service runs.
				iSupport.printTrace("WARNING: No ODT Init service named [" + iName + "] (check file " + "resources/odtinit" + "/" + iName + ".XMLOdtInit" + ")");
			}
			else
			{
				cATOdtInitDef.getInstance().init(iName, iSupport);
			}
		}

		public override string[] getInitServiceNames()
		{
			// The array is sized from the table before enumerating, and names come out in
			// Hashtable order, which is unspecified; an empty table gives an empty array.
			string[] names = new string[_odtInitServices.size()];
			java.util.Enumeration keys = _odtInitServices.keys();
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = (string)keys.nextElement();
			}
			return names;
		}

		public override string getInitServiceDescription(string iName)
		{
			CATOdtInitDef cATOdtInitDef = (CATOdtInitDef)_odtInitServices.get(iName);
			if (cATOdtInitDef != null)
			{
				return cATOdtInitDef.getDescription();
			}
			// Null covers both an unknown name and a description file without a Description
			// attribute.
			return null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		public CATOdtInitManager()
		{
			_odtInitServices = new java.util.Hashtable();
		}

		[InnerAttribute]
		[JavaFlags(33)]
		public partial class CATOdtInitDef
		{
			private string _name;

			private string _description;

			private string _className;

			/// <summary>
			/// Starts false and is set true on each failure path in the constructor: file not
			/// found, file not parsed, or no Class attribute.
			/// </summary>
			private bool _loaded;

			private CATIOdtInitService _instance;

			private CATOdtInitManager _manager;

			public CATOdtInitDef(CATOdtInitManager iManager, string iName, com.quavanex.catjsystem.catjsyenv.CATEnvironment iEnv)
			{
				_manager = iManager;
				com.ms.vjsharp.lang.ObjectImpl.getClass(iManager);
				_description = null;
				_className = null;
				_loaded = false;
				_instance = null;
				_name = iName;
				// The install path is read again from the environment rather than passed in, and
				// the file is located as resources/odtinit/<name>.XMLOdtInit beneath it.
				string value = iEnv.getValue("CATInstallPath", null);
				java.io.File file = CATUtilities.searchFile(value, "resources/odtinit/" + iName + ".XMLOdtInit");
				if (file == null)
				{
					java.lang.System.@out.println("Could not find ODT Init description file : " + "resources/odtinit/" + iName + ".XMLOdtInit");
					_loaded = true;
					return;
				}
				CATXMLNode cATXMLNode = CATXMLNode.createNode(file);
				if (cATXMLNode == null)
				{
					java.lang.System.@out.println("Failed to parse ODT Init description file : " + file);
					_loaded = true;
					return;
				}
				_description = cATXMLNode.getAttr("Description", null);
				// Class is required and its absence marks the def invalid; Description is optional
				// and stays null when absent.
				_className = cATXMLNode.getAttr("Class", null);
				if (_className == null)
				{
					java.lang.System.@out.println("Invalid ODT Init description file : " + file);
					_loaded = true;
				}
			}

			public virtual string getName()
			{
				return _name;
			}

			public virtual string getDescription()
			{
				return _description;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
