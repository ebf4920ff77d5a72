/*
 * FolderZipper zips a folder by way of a temporary file, then renames it. It also unpacks an
 * archive entry by entry and rejects entries that resolve outside the target folder.
 * XmlFormatter<T> turns a T into XML text and back through one serializer shared per T.
 * FileSystemHelper gathers file paths down a folder tree.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Serialization;

namespace JalvoVan.Std.Diagnostics.Common.Utils
{
    /// <summary>Zip files of whole folders.</summary>
    public static class FolderZipper
    {
        public static void Compress(string folder, string zipFileName)
        {
            // The old zip is removed first because File.Move fails when its destination already
            // exists.
            if (File.Exists(zipFileName))
                File.Delete(zipFileName);
            // Building into name.tmp and then moving it means zipFileName only appears once the
            // archive is complete.
            string temp = zipFileName + ".tmp";
            ZipFile.CreateFromDirectory(folder, temp);
            File.Move(temp, zipFileName);
        }

        /// <summary>Unpacks the zip file zipFileName of sourceFolder into targetFolder, overwriting.</summary>
        public static void Decompress(string sourceFolder, string targetFolder, string zipFileName)
        {
            using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(sourceFolder, zipFileName)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Backslashes in entry names become forward slashes so nested entries map to
                    // folders, and GetFullPath resolves ".." segments before the check below.
                    string target = Path.GetFullPath(Path.Combine(targetFolder, entry.FullName.Replace('\\', '/')));
                    // An entry such as "../x.txt" resolves outside targetFolder and stops the
                    // whole unpacking with an IOException.
                    if (!target.StartsWith(Path.GetFullPath(targetFolder)))
                        throw new IOException("Zip entry outside the target folder: " + entry.FullName);
                    // An entry with an empty Name is a folder entry, whose FullName ends in a
                    // separator, so only its directory is made.
                    if (entry.Name.Length == 0)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // The true argument overwrites a file already at that path.
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }

    /// <summary>XML text of an object and back (XmlSerializer).</summary>
    public class XmlFormatter<T>
    {
        /// <summary>
        /// Building an XmlSerializer is costly, so all XmlFormatter instances of one T share this
        /// one.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

        public string Serialize(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        public T Deserialize(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }

    public static class FileSystemHelper
    {
        /// <summary>Adds the full names of the files under the directory, sub-folders included.</summary>
        public static void GetFileList(DirectoryInfo directory, List<string> fileList)
        {
            // A folder's own files come before those of its sub-folders, which follow depth first.
            foreach (FileInfo file in directory.GetFiles())
                fileList.Add(file.FullName);
            foreach (DirectoryInfo child in directory.GetDirectories())
                GetFileList(child, fileList);
        }
    }
}
