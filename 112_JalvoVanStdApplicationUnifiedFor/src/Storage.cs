// Where the form designer keeps profile cards (missing from the checkout; written from the GUI's callers):
// one XML file a PLM class, <classId>.xml, in the folder the PLM configuration names under
// "$Admin\Directory Structure\PROFILE_CARDS_DIR" (else ProfileCards in the configuration's home folder);
// and the export/import of several cards in one file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// The store of profile cards, one XML document per class id.
    /// </summary>
    public interface IStorage
    {
        bool ProfileCardExists(short classId);
        XmlDocument GetProfileCard(short classId);
        void SaveProfileCard(short classId, XmlDocument profileCard);
    }

    public class Storage : IStorage
    {
        /// <summary>
        /// The folder is fixed when the object is built; a later change to the configuration is not
        /// seen.
        /// </summary>
        readonly string folder;

        public Storage(ISmSession session)
        {
            string dir = session.Config.get_Value(@"$Admin\Directory Structure\PROFILE_CARDS_DIR");
            // An empty or missing setting falls back to a ProfileCards subfolder of the home
            // folder. When HomeDirectory is null, "." is used, which resolves against the current
            // directory.
            folder = string.IsNullOrEmpty(dir) ? Path.Combine(session.Config.HomeDirectory ?? ".", "ProfileCards") : dir;
        }

        /// <summary>
        /// Invariant formatting keeps the file name the same in every culture: class 42 maps to
        /// 42.xml in the folder.
        /// </summary>
        string FileOf(short classId) { return Path.Combine(folder, classId.ToString(CultureInfo.InvariantCulture) + ".xml"); }

        public bool ProfileCardExists(short classId) { return File.Exists(FileOf(classId)); }

        public XmlDocument GetProfileCard(short classId)
        {
            XmlDocument doc = new XmlDocument();
            // Load throws when the file is missing or malformed, so callers check
            // ProfileCardExists first.
            doc.Load(FileOf(classId));
            return doc;
        }

        public void SaveProfileCard(short classId, XmlDocument profileCard)
        {
            // CreateDirectory does nothing when the folder exists and makes the first save
            // possible. Save then overwrites any earlier card.
            Directory.CreateDirectory(folder);
            profileCard.Save(FileOf(classId));
        }
    }

    public enum ImportStatus { NotImported, AlreadyImported }

    /// <summary>
    /// Export file: &lt;profileCards exported="..." [imported="..."]&gt;&lt;class name="..."&gt;card&lt;/class&gt;...
    /// A class is matched by name on import.
    /// </summary>
    public class ImportExportUtil
    {
        readonly ISmSession session;
        readonly IStorage storage;

        public ImportExportUtil(ISmSession session)
        {
            this.session = session;
            storage = new Storage(session);
        }

        /// <summary>
        /// Only GetValidatedXmlToImport sets this value.
        /// </summary>
        public string ValidationErrorMessage { get; private set; }

        public bool Export(List<short> classIds, string filePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("profileCards");
                // The "o" format writes a round-trip UTC timestamp.
                root.SetAttribute("exported", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                doc.AppendChild(root);
                foreach (short id in classIds)
                {
                    // Classes without a card are skipped silently, so the file can hold fewer
                    // entries than the ids passed in.
                    if (!storage.ProfileCardExists(id))
                        continue;
                    XmlElement entry = doc.CreateElement("class");
                    // Entries are keyed by class name, which GetClassesToImport later maps back to
                    // ids through get_SmClassByName.
                    entry.SetAttribute("name", session.MetaInfo.get_SmClass(id).Name);
                    // ImportNode makes a deep copy, because a node from the card's own document
                    // cannot be appended to this one.
                    entry.AppendChild(doc.ImportNode(storage.GetProfileCard(id).DocumentElement, true));
                    root.AppendChild(entry);
                }
                // The file is written only after every card has been read, so a failure earlier
                // leaves no file.
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                LoggerUtilities.LogError("WFD Export: " + ex.Message);
                return false;
            }
        }

        /// <summary>The file's document, or null with ValidationErrorMessage telling why.</summary>
        public XmlDocument GetValidatedXmlToImport(string filePath)
        {
            // The message is cleared so an earlier failure does not carry over to this file.
            ValidationErrorMessage = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                // Any bad entry fails the whole file; when several are bad they all leave the same
                // message.
                if (doc.DocumentElement.Name != "profileCards")
                    ValidationErrorMessage = "The root element is not profileCards.";
                else
                    foreach (XmlElement entry in doc.DocumentElement.SelectNodes("class"))
                        if (entry.GetAttribute("name").Length == 0 || !(entry.FirstChild is XmlElement))
                            ValidationErrorMessage = "A class entry has no name or no profile card.";
                return ValidationErrorMessage == null ? doc : null;
            }
            catch (Exception ex)
            {
                // Load and parse errors become the message, and the caller gets null.
                ValidationErrorMessage = ex.Message;
                return null;
            }
        }

        public ImportStatus GetImportStatus(XmlDocument doc, out DateTime importedDateTime)
        {
            string imported = doc.DocumentElement.GetAttribute("imported");
            // An absent attribute gives NotImported with DateTime.MinValue. A value that does not
            // parse throws to the caller.
            importedDateTime = imported.Length == 0 ? DateTime.MinValue
                : DateTime.Parse(imported, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return imported.Length == 0 ? ImportStatus.NotImported : ImportStatus.AlreadyImported;
        }

        /// <summary>The classes of this database named in the file, or null when there is none.</summary>
        public ISmClasses GetClassesToImport(XmlDocument doc)
        {
            // Names this database does not know are skipped; when no name matches, the result is
            // null rather than an empty set.
            ISmClasses classes = session.MetaInfo.NewSmClasses();
            foreach (XmlElement entry in doc.DocumentElement.SelectNodes("class"))
            {
                ISmClass c = session.MetaInfo.get_SmClassByName(entry.GetAttribute("name"));
                if (c != null)
                    classes.AddClass(c.ClassId);
            }
            return classes.Count == 0 ? null : classes;
        }

        /// <summary>Names of the given classes that already have a profile card.</summary>
        public List<string> GetExistingClasses(List<short> classIds)
        {
            List<string> names = new List<string>();
            foreach (short id in classIds)
                if (storage.ProfileCardExists(id))
                    names.Add(session.MetaInfo.get_SmClass(id).Name);
            return names;
        }

        /// <summary>Stores the file's cards of the given classes and marks the file imported.</summary>
        public bool Import(string filePath, XmlDocument doc, List<short> classIds)
        {
            try
            {
                // Each requested id is matched to entries by class name. If the file has two
                // entries with the same name, both are saved in turn and the last one wins.
                foreach (short id in classIds)
                {
                    string name = session.MetaInfo.get_SmClass(id).Name;
                    foreach (XmlElement entry in doc.DocumentElement.SelectNodes("class"))
                    {
                        if (entry.GetAttribute("name") != name)
                            continue;
                        XmlDocument card = new XmlDocument();
                        // Each card becomes a standalone document built from the entry's first
                        // child element.
                        card.AppendChild(card.ImportNode(entry.FirstChild, true));
                        // The id attribute is rewritten to this database's class id, in place of
                        // whatever id the exporting side stored.
                        card.DocumentElement.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
                        storage.SaveProfileCard(id, card);
                    }
                }
                // The imported mark that GetImportStatus reads is written back to the same file
                // only after all cards are saved. A failure partway through keeps the cards
                // already saved and leaves the file unmarked.
                doc.DocumentElement.SetAttribute("imported", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false.
                LoggerUtilities.LogError("WFD Import: " + ex.Message);
                return false;
            }
        }
    }
}
