using System;
using System.IO;
using System.Collections;

using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.utils
{
	/// <summary>
	///  An utility class.
	/// </summary>
	public class ENOVTranslationUtils
	{
		/// <summary> Decodes a Base64 encoded string into a byte array.</summary>
		/// <since>V5R15</since>
		public static sbyte[] decodeBase64(String encodedData)
		{
			return CATBase64Utils.decode(encodedData);
		}

		/// <summary>Gets the supported formats.</summary>
		/// <param name="session">The current CATSession. The format file is searched in its CATInstallPath.
		/// 		</param>
		/// <returns> an association of supported file extensions and whether a "DIRECT" mode is available.
		/// 		</returns>
		/// <since>V5R15</since>
		public static java.util.Hashtable getSupportedFiles(CATSession session)
		{
			if (session == null)
				return null;

			// CATIA environ
			String path = session.getEnv().getValue("CATInstallPath", ".");

			// File separator
			String sep = System.IO.Path.DirectorySeparatorChar.ToString();

			String tail = "resources" + sep + "webviewer" + sep + "ViewerFormatSupport.properties";

			java.io.File file = CATUtilities.searchFile(path, tail);
			// A missing file returns null, but a read failure returns the entries read so far, so
			// callers can get a partial table.
			if (file == null)
			{
				System.Console.Out.WriteLine("Supported formats not found in file " + tail);
				return null;
			}

			java.util.Hashtable result = new java.util.Hashtable();

			java.io.BufferedReader r = null;
			try
			{
				r = new java.io.BufferedReader(new java.io.FileReader(file));

				String l = r.readLine();
				while (l != null)
				{
					java.util.StringTokenizer sTok = new java.util.StringTokenizer(l, "=");
					if (sTok.hasMoreElements())
					{
						String ext = sTok.nextToken();

						java.lang.Boolean direct = new java.lang.Boolean(false);
						while (sTok.hasMoreElements())
						{
							String option = sTok.nextToken();
							if (option != null && option.Length > 0 && option.ToUpper().Equals("DIRECT"))
								direct = new java.lang.Boolean(true);
						}
						result.put(ext, direct);
					}
					l = r.readLine();
				}
			}
			catch (java.io.FileNotFoundException)
			{
				System.Console.Out.WriteLine("File not found : " + tail);
			}
			catch (java.io.IOException)
			{
				System.Console.Out.WriteLine("I/O exception while reading " + tail);
			}
			finally
			{
				if (r != null)
				{
					try
					{
						r.close();
					}
					catch (java.io.IOException)
					{
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the path of a temporary file in the directory given by the TSStorePath property.
		/// Please note that it only builds the path, but does not create the
		/// actual file (this must be done by the user).
		/// </summary>
		/// <param name="extension">The extension of the file, with or without the leading dot.
		/// </param>
		/// <param name="curSession">The current CATSession holding the TSStorePath property.
		/// </param>
		/// <returns>The absolute path of a file that does not exist yet.
		/// </returns>
		/// <since> V5R15
		/// 		</since>
		public static String getTemporaryFile(String extension, CATSession curSession)
		{
			String directoryPath = (String) curSession.getProperty("TSStorePath");

			if (directoryPath == null)
				throw new java.io.FileNotFoundException("The TSStorePath variable was not valued. Please configure it via the Administration panel in : Viewer -> Document Tessellation Utility");

			java.io.File directory = new java.io.File(directoryPath);
			if (!directory.exists())
				throw new java.io.FileNotFoundException("The path given in the TSStorePath variable does not exist. Please enter a valid path in the Administration panel in : Viewer -> Document Tessellation Utility");

			if (!directoryPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				directoryPath = directoryPath + System.IO.Path.DirectorySeparatorChar.ToString();

			if (extension == null)
				extension = "";
			else if (!extension.StartsWith("."))
				extension = "." + extension;

			java.util.Random rand = new java.util.Random();
			int randInt = rand.nextInt();
			// A number above 999999 is cut to its last five digits; for example 1234567890 becomes
			// 67890. Values up to 999999 are kept as they are.
			if (java.lang.Math.abs(randInt) > 999999)
			{
				String tmp = "" + java.lang.Math.abs(randInt);
				tmp = tmp.Substring(tmp.Length - 5, tmp.Length - (tmp.Length - 5));
				randInt = System.Int32.Parse(tmp);
			}

			java.text.SimpleDateFormat dateFormat = new java.text.SimpleDateFormat("yyyyMMddHHmmss");
			java.util.Date dateNow = new java.util.Date();

			String filename = (dateFormat).format(dateNow) + "." + randInt + extension;

			FileInfo tmpFile = new FileInfo(directoryPath + filename);
			if (tmpFile.Exists)
			{
				rand = new java.util.Random();
				randInt = rand.nextInt();
				// In the second try the cut starts above 99999, so any number with more than five
				// digits is shortened.
				if (java.lang.Math.abs(randInt) > 99999)
				{
					String tmp = "" + java.lang.Math.abs(randInt);
					tmp = tmp.Substring(tmp.Length - 5, tmp.Length - (tmp.Length - 5));
					randInt = System.Int32.Parse(tmp);
				}

				filename = (dateFormat).format(dateNow) + "." + randInt + extension;
				tmpFile = new FileInfo(directoryPath + filename);
				if (tmpFile.Exists)
				{
					System.Console.Out.WriteLine("Tried to create " + tmpFile.FullName + " but it already exists. Retrying...");
					return getTemporaryFile(extension, curSession);
				}
			}

			return tmpFile.FullName;
		}

		/// <summary>
		/// A "UID/" url is judged by the type of its portal UID. Any other url is judged by the
		/// extension before a '?', so "a.CATProduct?x=1" counts as an assembly. Urls shorter than
		/// four characters make Substring throw.
		/// </summary>
		public static bool isAssembly(String url)
		{
			if (url == null)
				return false;
			if (url.Substring(0, 4).Equals("UID/"))
			{
				PortalUID uid = PortalUIDServices.convertToUID(url);
				if (uid == null)
					return false;
				String type = uid.getType();
				if (type == null)
					return false;
				if (type.ToLower().Equals("catpslayout") || type.ToLower().Equals("catproduct"))
					return true;
				return false;
			}
			int varPos = url.IndexOf('?');
			int lastPointPos = -1;
			if (varPos == -1)
			{
				lastPointPos = url.LastIndexOf('.');
				varPos = url.Length;
			}
			else
				lastPointPos = url.Substring(0, varPos).LastIndexOf('.');
			if (lastPointPos != -1)
			{
				String ext = url.Substring(lastPointPos + 1, varPos - lastPointPos - 1).ToLower();
				if ("catpslayout".Equals(ext) || "catproduct".Equals(ext))
					return true;
			}
			return false;
		}

		/// <summary>Write a byte array to a file.</summary>
		/// <param name="destinationFile">The File to be written. The path to that file must exist.</param>
		/// <param name="data">The data to be written to that file.</param>
		/// <returns> <c>true</c> if no error occurred, <c>false</c> otherwise.
		/// 		</returns>
		/// <since> V5R15
		/// 		</since>
		public static bool saveFileFromData(java.io.File destinationFile, sbyte[] data)
		{
			try
			{
				java.io.FileOutputStream fos = new java.io.FileOutputStream(destinationFile);
				fos.write(data);
				fos.close();
			}
			catch (java.io.FileNotFoundException)
			{
				System.Console.Out.WriteLine("Problem : file " + destinationFile.getAbsolutePath() + " not found.");
				return false;
			}
			catch (java.io.IOException)
			{
				System.Console.Out.WriteLine("I/O problem when attempting to write file " + destinationFile.getAbsolutePath());
				return false;
			}

			if (destinationFile.exists())
				return true;
			else
			{
				System.Console.Out.WriteLine("Problem : file " + destinationFile.getAbsolutePath() + " not written.");
				return false;
			}
		}

		public ENOVTranslationUtils()
		{
		}
	}
}
