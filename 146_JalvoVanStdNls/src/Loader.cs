using System;
using System.Collections;
using System.IO;
using System.Xml;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Nls
{
    /// <summary>
    /// Reads NLS message files (xmlns http://www.jalvovan.com/dev/ns/NLS/1.0) from the repository
    /// folder: &lt;folder&gt;/&lt;language&gt;/&lt;namespace&gt;/&lt;appendix&gt;.xml, whose info/version must be the
    /// version asked for. The folder is "repositoryFolder" of configuration set
    /// jalvovan.std.nls.config, else NLS in the application folder.
    /// </summary>
    public class Loader
    {
        private const string NlsConfigUri = "jalvovan.std.nls.config";
        private const string RepositoryFolderKey = "repositoryFolder";

        /// <summary>Loaded files by path and version, shared by every loader; a missing file is kept as null.</summary>
        private static readonly Hashtable files = new Hashtable();

        private readonly string folder;

        public Loader()
        {
            folder = (string)Configuration.Create()[NlsConfigUri, RepositoryFolderKey];
            if (folder == null || folder.Length == 0)
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NLS");
        }

        /// <summary>
        /// Returns the file's document, or null when there is no such file or it is of another
        /// version.
        /// </summary>
        public virtual XmlDocument Load(string languageId, string nameSpace, string appendixId, string version)
        {
            string file = Path.Combine(Path.Combine(Path.Combine(folder, languageId), nameSpace), appendixId + ".xml");
            lock (files)
            {
                if (files.ContainsKey(file + "|" + version))
                    return (XmlDocument)files[file + "|" + version];
                XmlDocument doc = null;
                if (File.Exists(file))
                {
                    doc = new XmlDocument();
                    doc.Load(file);
                    XmlNode info = Repository.Child(doc.DocumentElement, "info");
                    XmlNode fileVersion = info == null ? null : Repository.Child(info, "version");
                    if (fileVersion != null && fileVersion.InnerText.Trim() != version)
                        doc = null;
                }
                files[file + "|" + version] = doc;
                return doc;
            }
        }
    }
}
