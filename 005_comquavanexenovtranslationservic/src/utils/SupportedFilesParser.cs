using System;
using System.IO;
using System.Collections;
using System.Text;

using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary> Parser for a properties file containing information about non-natively supported file types.
	/// Each format is described by the keys 'Extension.Type', 'Extension.OS', 'Extension.Direct',
	/// 'Extension.Info' and 'Extension.MultiCAD'.
	/// </summary>
	/// <since>V5R15</since>
	public class SupportedFilesParser
	{
		private java.util.Properties props;
		private java.util.Hashtable formats;

		/// <summary>
		/// Loads the format file found in the installation of the session.
		/// </summary>
		/// <param name="session">The current CATSession.</param>
		public SupportedFilesParser(CATSession session)
		{
			if (props == null && session != null)
			{
				String installPath = session.getEnv().getValue("CATInstallPath", ".");
				String sep = System.IO.Path.DirectorySeparatorChar.ToString();
				String tail = "resources" + sep + "webviewer" + sep + "ViewerFormatSupport.properties";

				java.io.File file = CATUtilities.searchFile(installPath, tail);
				if (file == null || !file.exists())
					throw new java.io.FileNotFoundException("Supported formats not found in file " + tail);

				java.io.FileInputStream fis = new java.io.FileInputStream(file);
				props = new java.util.Properties();
				props.load(fis);
				fis.close();
			}
		}

		/// <summary>
		/// Loads the given format file.
		/// </summary>
		/// <param name="path">The path of the properties file.</param>
		public SupportedFilesParser(String path)
		{
			java.io.FileInputStream fis = new java.io.FileInputStream(path);
			props = new java.util.Properties();
			props.load(fis);
			fis.close();
		}

		/// <summary>
		/// Gets the supported formats, keyed by extension.
		/// </summary>
		public virtual java.util.Hashtable getFormats()
		{
			if (formats == null)
			{
				if (props == null)
					throw new java.lang.NullPointerException("Null properties");

				java.util.Enumeration keys = props.keys();
				formats = new java.util.Hashtable();
				while (keys.hasMoreElements())
				{
					String key = (String) keys.nextElement();
					// The prefix is taken up to the last dot, so keys such as "a.b.Type" give the
					// format "a.b". Every key of a format puts that same format into the table
					// again, so the last put wins, but all of them hold the same values.
					int dotPos = key.LastIndexOf('.');
					if (dotPos != -1)
					{
						String ext = key.Substring(0, dotPos);
						SupportedFormat format = buildFormat(ext);
						if (format != null)
							formats.put(ext, format);
					}
				}
			}
			return formats;
		}

		/// <summary>
		/// A key that is missing keeps its default: type 3D, OS All, not direct, no info, not
		/// multiCAD.
		/// </summary>
		private SupportedFormat buildFormat(String extension)
		{
			if (extension == null)
				return null;

			int type = SupportedFormat.FORMAT_TYPE_3D;
			String os = SupportedFormat.FORMAT_OS_ALL;
			bool isDirect = false;
			String info = null;
			bool isMultiCAD = false;

			if (props.containsKey(extension + ".Type"))
				type = java.lang.Integer.parseInt((String) props.get(extension + ".Type"));
			if (props.containsKey(extension + ".OS"))
				os = (String) props.get(extension + ".OS");
			if (props.containsKey(extension + ".Direct"))
				isDirect = new java.lang.Boolean((String) props.get(extension + ".Direct")).booleanValue();
			if (props.containsKey(extension + ".Info"))
				info = (String) props.get(extension + ".Info");
			if (props.containsKey(extension + ".MultiCAD"))
				isMultiCAD = new java.lang.Boolean((String) props.get(extension + ".MultiCAD")).booleanValue();

			return new SupportedFormat(extension, type, os, isDirect, info, isMultiCAD);
		}

		/// <summary>
		/// Overrides default toString method.
		/// </summary>
		public override String ToString()
		{
			if (formats == null)
				getFormats();

			StringBuilder buffer = new StringBuilder();
			java.util.Enumeration keys = formats.keys();
			while (keys.hasMoreElements())
				buffer.Append(formats.get(keys.nextElement()) + "\n");
			return buffer.ToString();
		}

		/// <summary>
		/// Gets the loaded properties.
		/// </summary>
		public virtual java.util.Properties getProps()
		{
			return props;
		}
	}

	/// <summary> A class that holds information about a non-natively supported format.</summary>
	/// <since> V5R15</since>
	public class SupportedFormat
	{
		private String extension;
		private int type;
		private String OS;
		private bool direct;
		private String info;
		private bool multiCAD;

		public const int FORMAT_TYPE_3D = 1;
		public const int FORMAT_TYPE_2D = 2;
		public const int FORMAT_TYPE_ASM = 4;
		public const int FORMAT_TYPE_ASM_2D = 8;

		public const String FORMAT_OS_WINDOWS = "Windows";
		public const String FORMAT_OS_UNIX = "Unix";
		public const String FORMAT_OS_ALL = "All";

		public const int FORMAT_OS_WINDOWS_INT = 1;
		public const int FORMAT_OS_UNIX_INT = 2;
		public const int FORMAT_OS_ALL_INT = 0;

		/// <summary> Instanciate a "SupportedFormat".</summary>
		/// <param name="extension">  the extension of the format.
		/// 		</param>
		/// <param name="type">       one of 1 (3D), 2 (2D), 4 (Asm), 8 (Asm-2D).
		/// 		</param>
		/// <param name="os">         "Windows" or "Unix" or "All".
		/// 		</param>
		/// <param name="isDirect">   is translation in DIRECT possible.
		/// 		</param>
		/// <param name="info">       supplementary info
		/// 		</param>
		/// <param name="isMultiCAD"> can the option to use only native CATIA components in the B-rep translation of Assemblies
		/// 		 be used with this format
		/// 		</param>
		/// <since> V5R15
		/// 		</since>
		public SupportedFormat(String extension, int type, String os, bool isDirect, String info, bool isMultiCAD)
		{
			this.extension = extension;
			this.type = type;
			OS = os;
			this.direct = isDirect;
			this.info = info;
			this.multiCAD = isMultiCAD;
		}

		/// <summary>
		/// The constructor with 1 parameter.
		/// By default:
		/// - type = FORMAT_TYPE_3D
		/// - OS = FORMAT_OS_ALL
		/// - isDirect = false
		///
		/// </summary>
		/// <param name="ext"> the format extension.
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public SupportedFormat(String ext)
		{
			type = FORMAT_TYPE_3D;
			OS = FORMAT_OS_ALL;
			direct = false;
			this.extension = ext;
			this.info = null;
		}

		/// <summary>Gets the info.</summary>
		/// <returns> the info
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual String getInfo()
		{
			return info;
		}


		/// <summary>Sets the info.</summary>
		/// <param name="info">the info to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setInfo(String info)
		{
			this.info = info;
		}

		/// <summary>Checks if is direct.</summary>
		/// <returns> the isDirect
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual bool isDirect()
		{
			return direct;
		}


		/// <summary>Sets the direct.</summary>
		/// <param name="isDirect">the isDirect to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setDirect(bool isDirect)
		{
			this.direct = isDirect;
		}

		/// <summary>Gets the OS.</summary>
		/// <returns> "Windows" or "Unix" or "All".
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual String getOS()
		{
			return OS;
		}

		/// <summary>Gets the OS as int.</summary>
		/// <returns> 1 if "Windows", 2 if "Unix", 0 otherwise.
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual int getOSAsInt()
		{
			if (OS.Equals(FORMAT_OS_WINDOWS))
				return FORMAT_OS_WINDOWS_INT;
			else if (OS.Equals(FORMAT_OS_UNIX))
				return FORMAT_OS_UNIX_INT;
			else
				return FORMAT_OS_ALL_INT;
		}

		/// <summary>Sets the OS.</summary>
		/// <param name="os">the OS to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setOS(String os)
		{
			this.OS = os;
		}

		/// <summary>Gets the type.</summary>
		/// <returns> the type
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual int getType()
		{
			return type;
		}


		/// <summary>Sets the type.</summary>
		/// <param name="type">the type to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setType(int type)
		{
			this.type = type;
		}

		/// <summary>Gets the type as string.</summary>
		/// <returns> "3D", "2D" , "Assembly" or "3D/2D/Assembly".
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual String getTypeAsString()
		{
			String type = "";
			if ((this.type & FORMAT_TYPE_3D) == FORMAT_TYPE_3D)
				type = "3D";
			if ((this.type & FORMAT_TYPE_2D) == FORMAT_TYPE_2D)
			{
				// Reference comparison with a literal. It only works because type is either the
				// literal "" or a new concatenated string.
				if (type != "")
					type = type + "/";
				type = type + "2D";
			}
			if ((this.type & FORMAT_TYPE_ASM) == FORMAT_TYPE_ASM || (this.type & FORMAT_TYPE_ASM_2D) == FORMAT_TYPE_ASM_2D)
			{
				if (type != "")
					type = type + "/";
				type = type + "Assembly";
			}
			return type;
		}

		/// <summary>Gets the extension.</summary>
		/// <returns> the extension
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual String getExtension()
		{
			return extension;
		}

		/// <summary>Checks if is 3D.</summary>
		/// <returns> true if 3D flag is on
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual bool is3D()
		{
			if ((type & FORMAT_TYPE_3D) == FORMAT_TYPE_3D)
				return true;
			return false;
		}

		/// <summary>Checks if is 2D.</summary>
		/// <returns> true if 2D flag is on
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual bool is2D()
		{
			if ((type & FORMAT_TYPE_2D) == FORMAT_TYPE_2D)
				return true;
			return false;
		}

		/// <summary>Checks if is assembly.</summary>
		/// <returns> true if Assembly flag is on
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual bool isAssembly()
		{
			if ((type & FORMAT_TYPE_ASM) == FORMAT_TYPE_ASM || (type & FORMAT_TYPE_ASM_2D) == FORMAT_TYPE_ASM_2D)
				return true;
			return false;
		}

		/// <summary>
		/// Overrides default toString method.
		/// </summary>
		public override String ToString()
		{
			String ret = null;
			if (direct)
				ret = extension + " : " + getTypeAsString() + ", native, " + OS + " OS";
			else
				ret = extension + " : " + getTypeAsString() + ", not native, " + OS + " OS";
			if (info != null)
				ret = ret + (", " + info);

			return ret;
		}

		/// <summary>Checks if is multi-CAD translation supported.</summary>
		/// <returns> the isMultiCAD
		/// 		</returns>
		/// <since> V5R16
		/// 		</since>
		public virtual bool isMultiCAD()
		{
			return multiCAD;
		}


		/// <summary>Sets the multi-CAD option flag.</summary>
		/// <param name="isMultiCAD">the isMultiCAD to set
		/// 		</param>
		/// <since> V5R16
		/// 		</since>
		public virtual void setMultiCAD(bool isMultiCAD)
		{
			this.multiCAD = isMultiCAD;
		}
	}
}
