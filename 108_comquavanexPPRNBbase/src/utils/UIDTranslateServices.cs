/*
 * Resolves translate services for adapters and builds XML documents that describe how a translated
 * item is reached. UIDTranslateServices lazily loads every ".settings" file under the install
 * path's resources/convertor directory into one static table that maps adapter keys to class
 * names. getTranslateServiceFor builds a key from the adapter, trying a "_2D" or "_3D" variant
 * first, and passes the class name to getTranslateInstance; the translate overloads delegate to
 * the service found. UIDTranslateUtils01 holds a DOM Document that one init or errorMessage call
 * fills with a single TranslateDocument element; setMatrix then adds a Matrix child to it.
 */
using System;
using java.util;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.utils
{
	public partial class UIDTranslateServices
	{
		/// <summary>
		/// Values for iTranslateType; any other value, such as the 0 used by the obsolete
		/// overloads, looks up only the plain adapter key.
		/// </summary>
		public const int TRANSLATE_2D_SERVICE = 2;
		public const int TRANSLATE_3D_SERVICE = 3;
		const string COMPONENT_NAME = "PPRNBbase";
		static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");
		/// <summary>
		/// Stays null until at least one settings file is found, so while none exist every lookup
		/// searches the disk again.
		/// </summary>
		static Hashtable translateClass = null;
		public UIDTranslateServices()
		{
		}

		/// <summary>
		/// Synchronized on the type, so concurrent loads do not run at the same time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		static bool initFileProperties(CATSession session)
		{
			string fileSeparator;
			fileSeparator = java.lang.System.getProperty("file.separator");
			String[] List;
			// Searches for ".settings" files in resources/convertor under the session's
			// CATInstallPath value; each returned name is then reopened as
			// convertor/<name>.settings.
			List = CATUtilities.searchFileNames (session.getEnv ().getValue (
				"CATInstallPath", null), ("resources" + fileSeparator) + "convertor" + fileSeparator, ".settings");
			if ((List != null) && (List.Length > 0))
			{
				// A fresh table is built, and the keys of every file are merged into it; a key
				// that appears in a later file replaces the earlier value.
				translateClass = new Hashtable ();

				for (int i = 0; i < List.Length; i++)
				{
					try
					{
						_trace.traceText ("init file properties [" + List [ i] + "]");

						JExtProperties props;
						props = new JExtProperties ("convertor" + fileSeparator + List [ i] + ".settings", null);

						Enumeration keys;
						keys = props.keys ();

						while (keys.hasMoreElements ())
						{
							string key;
							key = (string) keys.nextElement ();
							translateClass.put (key, props.get (key));
						}
					}
					catch (java.io.IOException e)
					{
						// A file that fails to load is only printed; the remaining files still
						// load and the method still returns true.
						e.printStackTrace ();
					}
				}

				return true;
			}
			return false;
		}
		static string getTranslateClass(CATSession session, string adapterID)
		{
			// With no settings files, this returns "" rather than null, so the 2D/3D fallback
			// below is skipped and "" reaches getTranslateInstance; a key that is absent returns
			// null.
			if (translateClass == null && !initFileProperties(session)) return "";
			return (string) translateClass.get(adapterID);
		}

		[Obsolete]
		public static string translate(CATSession session, PortalUID uid) //throws TranslateServiceException
		{
			ITranslateService t = getTranslateServiceFor(session, uid.getAdapter(), 0);
			if (t != null)
			{
				_trace.traceText("ITranslateService [" + uid.getAdapter() + "] not null");
				return t.translate(uid);
			}
			return null;
		}
		/// <summary>
		/// Returns null when no class is mapped for the adapter; otherwise the result and any
		/// exception come from the service's translate.
		/// </summary>
		public static string translate(CATSession session, int iTranslateType, PortalUID uid)//throws TranslateServiceException
		{
			ITranslateService t = getTranslateServiceFor(session, uid.getAdapter(), iTranslateType);
			if (t != null)
			{
				_trace.traceText("ITranslateService [" + uid.getAdapter() + "] not null");
				return t.translate(uid);
			}
			return null;
		}

		[Obsolete]
		public static string translate(PortalUID uid)//throws TranslateServiceException
		{
			return UIDTranslateServices.translate(CATSession.getCurrentSession(), uid);
		}
		public static ITranslateService getTranslateServiceFor( CATSession iSession, string iAdapterID, int iTranslateType)
		{
			ITranslateService trans = null;
			string transClass;
			transClass = null;
			string tmp;
			// Spaces become '+', so the adapter "Classic VPM1" is looked up as "Classic+VPM1_2D",
			// then "Classic+VPM1", for a 2D request.
			tmp = iAdapterID.Replace( ' ', '+');

			java.lang.System.err.println ("getTranslateServiceFor iAdapterID=" + tmp + " iTranslateType=" + iTranslateType);

			switch (iTranslateType)
			{
				case TRANSLATE_2D_SERVICE:
				{
					transClass = getTranslateClass(iSession, tmp + "_2D");
					if (transClass == null)
					{
						transClass = getTranslateClass(iSession, tmp);
					}
					break;
				}
				case TRANSLATE_3D_SERVICE:
				{
					transClass = getTranslateClass(iSession, tmp + "_3D");
					if (transClass == null)
					{
						transClass = getTranslateClass(iSession, tmp);
					}
					break;
				}
				default:
				{
					transClass = getTranslateClass(iSession, tmp);
					java.lang.System.err.println ("getTranslateServiceFor default=" + transClass);
					break;
				}
			}

			// Only a non-null class name is instantiated; otherwise the method returns null.
			if (transClass != null)
			{
				trans = getTranslateInstance(transClass);
			}
			return trans;
		}

		[ObsoleteAttribute]
		public static ITranslateService getTranslateServiceFor(CATSession session, string adapterID)
		{
			return getTranslateServiceFor(session, adapterID, 0);
		}

		[Obsolete]
		public static ITranslateService getTranslateServiceFor(string adapterID)
		{
			// Uses the thread's current session rather than one passed in.
			return UIDTranslateServices.getTranslateServiceFor(CATSession.getCurrentSession(), adapterID);
		}
	}

	public partial class UIDTranslateUtils01
	{

		public const string defType_Path = "Path";
		public const string defType_Stream = "Stream";
		public const string defType_DMU = "DMU";
		public const string defType_URL = "Url";
		public const string OS_UNIX = "UNIX";
		public const string OS_WINDOWS = "WINDOW";
		public const string OS_Default = "NONE";
		public const string Utility_Process = "Utility";
		public const string Builder_Process = "Builder";
		/// <summary>
		/// name, id and type are written as the Name, Id and Extension values of every document
		/// this instance builds.
		/// </summary>
		public string name = null;
		public string id = null;
		public string type = null;
		public double[][] _matrix = null;
		/// <summary>
		/// Created empty in the constructor; a DOM Document allows only one document element, so
		/// each instance takes one init or errorMessage call.
		/// </summary>
		public org.w3c.dom.Document rootnode = null;


		public UIDTranslateUtils01(string name, string id, string type)
		{
			this.name = name;
			this.id = id;
			this.type = type;

			com.quavanex.xmlparser.xmlutils.XMLServices xmlservices = com.quavanex.xmlparser.xmlutils.XMLServices.getInstance();
			rootnode = xmlservices.createDocumentImpl();
		}

		/// <summary>
		/// The type defaults to "Not defined".
		/// </summary>
		public UIDTranslateUtils01(string name, string id): this (name, id, "Not defined") {}

 

		public virtual void setMatrix(double[][] iMatrix)
		{
			_matrix = iMatrix;

			// getElementById matches an attribute declared as an ID, not a tag name, so a new
			// Matrix element is usually created.
			org.w3c.dom.Element elem = rootnode.getElementById("Matrix");
			if (elem==null)
				elem = rootnode.createElement("Matrix");

			java.lang.StringBuffer myMatrix = new java.lang.StringBuffer();
			int nbRows = iMatrix.Length;
			// The column count is the length of the shortest row, so longer rows are cut: for
			// {{1,2,3},{4,5}}, only 1, 2, 4 and 5 are written.
			int nbCols = 0;
			for (int i=0; i<nbRows; i++)
				if (i==0)
					nbCols = iMatrix[i].Length;
				else if (iMatrix[i].Length < nbCols) nbCols = iMatrix[i].Length;

			for (int i=0; i<nbRows; i++)
			{
				for (int j=0; j<nbCols; j++)
				{
					myMatrix.append(iMatrix[i][j]);
					if (j<nbCols-1) myMatrix.append(";");
				}
				// Rows and columns share the ';' separator, so the row boundaries are not marked
				// in the value; an empty matrix gives an empty value.
				if (i<nbRows-1)myMatrix.append(";");
			}
			System.Console.Out.WriteLine("iMatrix="+myMatrix);

			elem.setAttribute("Value", myMatrix.ToString());
			// Needs an init method to have run first; without a TranslateDocument element, item(0)
			// returns null.
			rootnode.getElementsByTagName("TranslateDocument").item(0).appendChild(elem);

		}
		/// <summary>
		/// Builds TranslateDocument with Version "0.1" and the children Name, Id, Extension,
		/// DefinitionType and Url, each carrying a "value" attribute.
		/// </summary>
		public virtual void initWithDefTypeUrl(string url) {
			org.w3c.dom.Element translateEle = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element nameEle = rootnode.createElement("Name");
			org.w3c.dom.Element idEle = rootnode.createElement("Id");
			org.w3c.dom.Element extensionEle = rootnode.createElement("Extension");
			org.w3c.dom.Element defEle = rootnode.createElement("DefinitionType");
			org.w3c.dom.Element urlEle = rootnode.createElement(UIDTranslateUtils01.defType_URL);

			rootnode.appendChild(translateEle);

			translateEle.setAttribute("Version", "0.1");
			translateEle.appendChild(nameEle);
			translateEle.appendChild(idEle);
			translateEle.appendChild(extensionEle);
			translateEle.appendChild(defEle);
			translateEle.appendChild(urlEle);

			nameEle.setAttribute("value", name);
			idEle.setAttribute("value", id);
			extensionEle.setAttribute("value", type);
			defEle.setAttribute("value", UIDTranslateUtils01.defType_URL);
			urlEle.setAttribute("value", url);
		}

		/// <summary>
		/// Same layout as the URL form, but with OS and Path children after DefinitionType.
		/// </summary>
		public virtual void initWithDefTypePath(string os, string path)
		{
			org.w3c.dom.Element translateEle = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element nameEle = rootnode.createElement("Name");
			org.w3c.dom.Element idEle = rootnode.createElement("Id");
			org.w3c.dom.Element extensionEle = rootnode.createElement("Extension");
			org.w3c.dom.Element defEle = rootnode.createElement("DefinitionType");
			org.w3c.dom.Element osEle = rootnode.createElement("OS");
			org.w3c.dom.Element pathEle = rootnode.createElement(UIDTranslateUtils01.defType_Path);

			rootnode.appendChild(translateEle);

			translateEle.setAttribute("Version", "0.1");
			translateEle.appendChild(nameEle);
			translateEle.appendChild(idEle);
			translateEle.appendChild(extensionEle);
			translateEle.appendChild(defEle);
			translateEle.appendChild(osEle);
			translateEle.appendChild(pathEle);

			nameEle.setAttribute("value", name);	
			idEle.setAttribute("value", id);
			extensionEle.setAttribute("value", type);
			defEle.setAttribute("value", UIDTranslateUtils01.defType_Path);
			osEle.setAttribute("value", os);
			pathEle.setAttribute("value", path);
		}

		/// <summary>
		/// The bytes are stored Base64-encoded in the value attribute of a Data element, with
		/// DefinitionType "Stream".
		/// </summary>
		public virtual void initWithDefTypeStream(sbyte[] datas)
		{
			org.w3c.dom.Element translateEle = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element nameEle = rootnode.createElement("Name");
			org.w3c.dom.Element idEle = rootnode.createElement("Id");
			org.w3c.dom.Element extensionEle = rootnode.createElement("Extension");
			org.w3c.dom.Element defEle = rootnode.createElement("DefinitionType");
			org.w3c.dom.Element streamEle = rootnode.createElement("Data");

			rootnode.appendChild(translateEle);

			translateEle.setAttribute("Version", "0.1");
			translateEle.appendChild(nameEle);
			translateEle.appendChild(idEle);
			translateEle.appendChild(extensionEle);
			translateEle.appendChild(defEle);
			translateEle.appendChild(streamEle);

			nameEle.setAttribute("value", name);
			idEle.setAttribute("value", id);
			extensionEle.setAttribute("value", type);
			defEle.setAttribute("value", UIDTranslateUtils01.defType_Stream);
			streamEle.setAttribute("value", com.quavanex.catjsystem.catjsysso.CATBase64Utils.encode(datas));
		}

		/// <summary>
		/// Passes no temporary file, so only the Parameters entries are written.
		/// </summary>
		public virtual void initWithDefTypeDMU(string iOs, string iProcessID, Hashtable iParams)
		{
			initWithDefTypeDMU(iOs, iProcessID, iParams, null, null);
		}


		public virtual void initWithDefTypeDMU(string iOs, string iProcessID, Hashtable iParams, string iTmpFile, string iExtFile)
		{
			org.w3c.dom.Element translateEle = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element nameEle = rootnode.createElement("Name");
			org.w3c.dom.Element idEle = rootnode.createElement("Id");
			org.w3c.dom.Element extensionEle = rootnode.createElement("Extension");
			org.w3c.dom.Element defEle = rootnode.createElement("DefinitionType");
			org.w3c.dom.Element osEle = rootnode.createElement("OS");
			org.w3c.dom.Element processEle = rootnode.createElement("Process");

			rootnode.appendChild(translateEle);

			translateEle.setAttribute("Version", "0.1");
			translateEle.appendChild(nameEle);
			translateEle.appendChild(idEle);
			translateEle.appendChild(extensionEle);
			translateEle.appendChild(defEle);
			translateEle.appendChild(osEle);
			translateEle.appendChild(processEle);

			nameEle.setAttribute("value", name);
			idEle.setAttribute("value", id);
			extensionEle.setAttribute("value", type);
			defEle.setAttribute("value", UIDTranslateUtils01.defType_DMU);
			osEle.setAttribute("value", iOs);
			processEle.setAttribute("value", iProcessID);

			// Parameters is always added, even when it ends up empty.
			org.w3c.dom.Element parametersEle = rootnode.createElement("Parameters");
			translateEle.appendChild(parametersEle);

			// The temporary file path is written as text content, not as an attribute; its
			// extension attribute is set only when iExtFile is given.
			if (iTmpFile != null)
			{
				org.w3c.dom.Element tmpFileEle = rootnode.createElement("TemporaryFile");
				System.Console.Out.WriteLine("extension="+iExtFile);
				if (iExtFile != null)
					tmpFileEle.setAttribute("extension", iExtFile);
				org.w3c.dom.Text tmpFileValue = rootnode.createTextNode(iTmpFile);
				tmpFileEle.appendChild(tmpFileValue);
				parametersEle.appendChild(tmpFileEle);
			}

			// iParams must not be null, and its values must be strings or the cast throws; each
			// entry becomes one Parameter element with name and value attributes, in the table's
			// enumeration order.
			Enumeration iParamsKeys = iParams.keys();
			while (iParamsKeys.hasMoreElements())
			{
				string key = (string) iParamsKeys.nextElement();
				string value = (string) iParams.get(key);
				 
				org.w3c.dom.Element parameterEle = rootnode.createElement("Parameter");
				if (key != null)
					parameterEle.setAttribute("name", key);
				if (value != null)
					parameterEle.setAttribute("value", value);
				parametersEle.appendChild(parameterEle);
			}
		}
		public virtual void initWithDefTypeDMU(string os, Hashtable @params)
		{
			// DMU form with the "Utility" process and no temporary file.
			initWithDefTypeDMU(os, UIDTranslateUtils01.Utility_Process, @params, null, null);
		}

		public virtual void initWithDefTypeBuilder(string iOs, Hashtable iParams, string iTempFile, string iExtFile)
		{
			// DMU form with the "Builder" process; only this path passes a temporary file and its
			// extension.
			initWithDefTypeDMU(iOs, UIDTranslateUtils01.Builder_Process, iParams, iTempFile, iExtFile);
		}
		/// <summary>
		/// Writes no DefinitionType; the ErrorMessage element carries the MessageID and
		/// MessageLabel attributes in place of the definition.
		/// </summary>
		public virtual void errorMessage(string iMessageID, string iMessageLabel)
		{
			org.w3c.dom.Element translateEle = rootnode.createElement("TranslateDocument");
			org.w3c.dom.Element nameEle = rootnode.createElement("Name");
			org.w3c.dom.Element idEle = rootnode.createElement("Id");
			org.w3c.dom.Element extensionEle = rootnode.createElement("Extension");
			org.w3c.dom.Element errEle = rootnode.createElement("ErrorMessage");

			rootnode.appendChild(translateEle);

			translateEle.setAttribute("Version", "0.1");
			translateEle.appendChild(nameEle);
			translateEle.appendChild(idEle);
			translateEle.appendChild(extensionEle);
			translateEle.appendChild(errEle);

			nameEle.setAttribute("value", name);
			idEle.setAttribute("value", id);
			extensionEle.setAttribute("value", type);

			errEle.setAttribute("MessageID", iMessageID);
			errEle.setAttribute("MessageLabel", iMessageLabel);
		}
	}
}
