/*
 * Translates user names in both directions between JalvoVan and Matrix forms, using pairs read
 * from an XML file in a configurable folder. The file is read at most once per instance, on the
 * first call to either lookup, and fills two dictionaries that every later call consults. A name
 * with no mapping gives an empty string, never null. The second constructor accepts the XML reader
 * and the two dictionaries, so entries already present are kept and file entries are added around
 * them.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public class UserMappingReader : IUserMappingReader
    {
        /// <summary>
        /// Uses a real XmlReaderWrapper and lets the other constructor create both dictionaries
        /// empty.
        /// </summary>
        public UserMappingReader(string filePath)
            : this(filePath, new XmlReaderWrapper(), null, null)
        {
        }

        public UserMappingReader(string filePath, IXmlReaderWrapper xmlReaderWrapper, Dictionary<string, string> smUserNames, Dictionary<string, string> mappedUserNames)
        {
            m_userMappingFilePath = filePath;
            m_xmlReaderWrapper = xmlReaderWrapper;

            // A non-null dictionary is stored as given, not copied, so file entries read later are
            // added to the caller's own instance.
            m_smUserNames = smUserNames ?? new Dictionary<string, string>();
            m_mappedUserNames = mappedUserNames ?? new Dictionary<string, string>();
        }

        public string GetMappedUserName(string SmUserName)
        {
            string mappingUserName = string.Empty;

            if (!m_mappingRead)
                ReadUserMappingFile();

            // Lookups are case-sensitive for dictionaries created here, so "Anna" and "anna" are
            // different names; a null name throws ArgumentNullException from ContainsKey.
            if (m_smUserNames.ContainsKey(SmUserName))
                mappingUserName = m_smUserNames[SmUserName];

            return (mappingUserName);
        }

        public string GetSmUserName(string MappedUserName)
        {
            string SmUserName = string.Empty;

            if (!m_mappingRead)
                ReadUserMappingFile();

            if (m_mappedUserNames.ContainsKey(MappedUserName))
                SmUserName = m_mappedUserNames[MappedUserName];

            return (SmUserName);
        }

        public string FilePath
        {
            get
            {
                return (m_userMappingFilePath);
            }
            // Changing the folder after the first lookup has no effect, because the file is never
            // read a second time.
            set
            {
                m_userMappingFilePath = value;
            }
        }

        public string FullFilePath
        {
            // Stays null until the first lookup triggers the read.
            get
            {
                return (m_userMappingFileFullPath);
            }
        }

        private void ReadUserMappingFile()
        {
            // The flag is set before the file is opened, so if opening or parsing throws, later
            // lookups do not retry and use whatever pairs were already added.
            m_mappingRead = true;

            // The file UserMapping.xml in the folder FilePath.
            m_userMappingFileFullPath = Path.Combine(m_userMappingFilePath, Constants.UserMappingFileName);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;

            m_xmlReaderWrapper.Create(m_userMappingFileFullPath, settings);

            // Each pass inspects the current node, takes both attributes from a User start
            // element, then advances one node until the end of the file.
            while (!m_xmlReaderWrapper.EOF)
            {
                if (m_xmlReaderWrapper.IsStartElement("User"))
                {
                    // The result of MoveToAttribute is not checked; a missing attribute makes
                    // GetAttribute return null, and the pair is then skipped.
                    m_xmlReaderWrapper.MoveToAttribute("Jalvovan_Name");
                    string JalvovanName = m_xmlReaderWrapper.GetAttribute("Jalvovan_Name");

                    m_xmlReaderWrapper.MoveToAttribute("Matrix_Name");
                    string MatrixName = m_xmlReaderWrapper.GetAttribute("Matrix_Name");

                    if (JalvovanName != null && MatrixName != null)
                    {
                        // The first pair for a name wins in each direction on its own: with a→x
                        // then a→y, forward lookup of a gives x, while reverse lookup gives a for
                        // both x and y.
                        if (!(m_smUserNames.ContainsKey(JalvovanName)))
                            m_smUserNames.Add(JalvovanName, MatrixName);

                        if (!(m_mappedUserNames.ContainsKey(MatrixName)))
                            m_mappedUserNames.Add(MatrixName, JalvovanName);
                    }
                }

                m_xmlReaderWrapper.Read();
            }
            m_xmlReaderWrapper.Close();
        }

        /// <summary>
        /// Keyed by the Jalvovan_Name attribute, holding the Matrix_Name attribute; it serves
        /// GetMappedUserName.
        /// </summary>
        Dictionary<string, string> m_smUserNames;
        /// <summary>
        /// The reverse map, keyed by Matrix_Name, serves GetSmUserName.
        /// </summary>
        Dictionary<string, string> m_mappedUserNames;
        string m_userMappingFilePath;
        string m_userMappingFileFullPath;
        bool m_mappingRead;
        IXmlReaderWrapper m_xmlReaderWrapper;
    }
}
