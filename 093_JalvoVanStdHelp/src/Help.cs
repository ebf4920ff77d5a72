/*
 * Turns a help request (language, namespace, context id, version) into a location string for an
 * HTML page, a WinHelp file or a compiled CHM file. The constructor reads the default language and
 * the two root paths from configuration once per process into static fields, under a lock, then
 * initialises an NLS Repository with that language. The GetMoniker overloads all end in the
 * five-argument form. That form fetches a help XmlNode from the repository and passes it to a
 * builder chosen by the node's first child. Any exception raised while resolving is rewrapped as
 * SmException "e1054".
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using JalvoVan.Std;
using JalvoVan.Std.Nls;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Help
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E1DC414B-7C79-4b92-B799-40F2B2276FE8")]
    [ComVisible(true)]
    public class Help : IHelp
    {
        /// <summary>
        /// Used when configuration gives no default language, and as the second choice when probing
        /// HTML pages.
        /// </summary>
        private const string KDefaultLanguage = "en";
        private const string helpPhysicalFilePathKey = "physicalRootPath";
        private const string helpVirtualRootPathKey = "virtualRootPath";
        private const string helpConfigUri = "jalvovan.std.help.config";
        private const string defaultAppendixId = "HelpIndex";
        private const string KHelpDefaultLanguageKey = "defaultLanguage";

        /// <summary>
        /// Each instance has its own repository, which every lookup goes through.
        /// </summary>
        private Repository FNLSRepository;
        private static string FLanguage;
        private static string virtualHelpRootPath;
        /// <summary>
        /// Set once the root paths have been read, so later constructors skip the lock. A path
        /// missing from configuration stays null, and the builders then throw "e1051".
        /// </summary>
        private static bool readHelpRootPath = false;
        private static string physicalHelpRootPath;


        public Help()
        {
            Loader VLoader = new Loader();
            IConfiguration VSystemConfiguration = null;

            // The outer check avoids locking on every construction. The inner check stops two
            // threads that pass it together from both reading configuration.
            if (FLanguage == null)
            {
                lock (typeof(Help))
                {
                    if (FLanguage == null)
                    {
                        VSystemConfiguration = Configuration.Create();
                        FLanguage = (string)VSystemConfiguration[helpConfigUri, KHelpDefaultLanguageKey];
                        // A null or empty configured value falls back to "en".
                        if ((FLanguage == null) || (FLanguage == string.Empty))
                            FLanguage = KDefaultLanguage;
                    }
                }
            }

            if (!readHelpRootPath)
            {
                lock (typeof(Help))
                {
                    if (virtualHelpRootPath == null)
                    {
                        // Reuses the configuration object if the language block above already
                        // created one.
                        if (VSystemConfiguration == null)
                            VSystemConfiguration = Configuration.Create();
                        virtualHelpRootPath = (string)VSystemConfiguration[helpConfigUri, helpVirtualRootPathKey];
                        physicalHelpRootPath = (string)VSystemConfiguration[helpConfigUri, helpPhysicalFilePathKey];
                        readHelpRootPath = true;
                    }
                }
            }

            // The repository is initialised with the process default language, while each GetData
            // call still passes its own languageId.
            FNLSRepository = new Repository();
            FNLSRepository.Init(VLoader, FLanguage);
        }

        /// <summary>
        /// Joins the parts with "/", for example root "/help", package "Sales", language "de" and
        /// screen "order.htm" give "/help/Sales/de/order.htm".
        /// </summary>
        private string BuildMoniker(string languageId, string contentPackage, string screenId)
        {
            if (virtualHelpRootPath == null)
                throw new SmException("e1051", helpVirtualRootPathKey);
            return virtualHelpRootPath + "/" +
            contentPackage + "/" +
            languageId + "/" +
            screenId;
        }

        /// <summary>
        /// Checks existence by actually opening the address and closing the stream. Any exception,
        /// such as a missing page, a network error or a malformed address, counts as missing.
        /// </summary>
        private bool MonikerExists(string Moniker)
        {
            WebClient client = new WebClient();
            try
            {
                Stream stream = client.OpenRead(Moniker);
                stream.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The node's children are read by position: 1 is the content package and 2 is the screen
        /// id. The requested language is tried first, then "en". If neither page can be opened,
        /// "e1052" is thrown.
        /// </summary>
        private string BuildMonikerForHTML(string languageId, string contextId, string version, XmlNode node)
        {
            string Moniker = BuildMoniker(languageId, node.ChildNodes.Item(1).InnerText, node.ChildNodes.Item(2).InnerText);
            if (MonikerExists(Moniker))
                return Moniker;

            Moniker = BuildMoniker(KDefaultLanguage, node.ChildNodes.Item(1).InnerText, node.ChildNodes.Item(2).InnerText);
            if (MonikerExists(Moniker))
                return Moniker;

            throw new SmException("e1052", contextId, languageId, contextId, version);
        }

        private string BuildMonikerForWinHelp(string languageId, XmlNode node)
        {
            string physicalPath;
            string VResult;
            string GUIID;
            if (physicalHelpRootPath == null)
                throw new SmException("e1051", helpPhysicalFilePathKey);
            physicalPath = Path.Combine(physicalHelpRootPath, languageId) + @"\";
            VResult = "winhelp://" + physicalPath + node.ChildNodes.Item(1).InnerText;
            GUIID = node.ChildNodes.Item(2).InnerText;
            // An empty topic id leaves the result without a "#" fragment.
            if (GUIID != "")
            {
                VResult += "#" + GUIID;
            }
            return VResult;
        }

        private string BuildMonikerForCHM(string languageId, XmlNode node)
        {
            string physicalPath;
            string VResult;
            string GUIID;
            if (physicalHelpRootPath == null)
                throw new SmException("e1051", helpPhysicalFilePathKey);
            physicalPath = Path.Combine(physicalHelpRootPath, languageId) + @"\";
            VResult = "mk:@MSITStore:" + physicalPath + node.ChildNodes.Item(1).InnerText;
            // If the file is not in the language folder, the address points to the file directly
            // under the root instead.
            if (!File.Exists(physicalPath + node.ChildNodes.Item(1).InnerText))
            {
                VResult = "mk:@MSITStore:" + Path.Combine(physicalHelpRootPath, node.ChildNodes.Item(1).InnerText);
            }
            GUIID = node.ChildNodes.Item(2).InnerText;
            if (GUIID != "")
            {
                // The "::/" separator addresses a page inside the compiled help file.
                VResult += "::/" + GUIID;
            }
            return VResult;
        }

        [ComVisible(true)]
        public string GetMoniker(string nameSpace, string contextId, string version)
        {
            // Uses the language read from configuration.
            return GetMoniker(FLanguage, nameSpace, contextId, version);
        }

        public string GetMoniker(string languageId, string nameSpace, string contextId, string version)
        {
            // Uses "HelpIndex" as the appendix id.
            return GetMoniker(languageId, nameSpace, contextId, defaultAppendixId, version);
        }

        [ComVisible(true)]
        public string GetMoniker(string languageId, string nameSpace, string contextId, string appendixId, string version)
        {
            try
            {
                XmlNode helpNode = FNLSRepository.GetData(languageId, nameSpace, contextId, appendixId, version);
                // A null node means there is no help entry, and the caller gets an empty string
                // rather than an exception.
                if (helpNode != null)
                {

                    // The type text is matched case-insensitively, and an unknown type throws
                    // "e1053".
                    string FileType = helpNode.ChildNodes.Item(0).InnerText;
                    if (string.Compare(FileType, "HTML", true) == 0)
                        return BuildMonikerForHTML(languageId, contextId, version, helpNode);
                    else if (string.Compare(FileType, "WINHELP", true) == 0)
                        return BuildMonikerForWinHelp(languageId, helpNode);
                    else if (string.Compare(FileType, "CHM", true) == 0)
                        return BuildMonikerForCHM(languageId, helpNode);
                    else
                        throw new SmException("e1053", FileType, languageId, contextId, version);
                }
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                // Builder and repository errors, including SmExceptions, come back wrapped with
                // the original as the inner exception.
                throw new SmException("e1054", e);
            }
        }
    }
}
