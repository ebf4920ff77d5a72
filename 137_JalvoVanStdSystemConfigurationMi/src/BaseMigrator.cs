/*
 * Shared state and file handling for one migration step. Init records the source file and
 * destination folder, creates the folder and loads the source XML into xmlDoc. A subclass edits
 * xmlDoc in place, and Save writes it out under the source's file name. The constructor flag
 * chooses between a flat output layout and one extra subfolder level.
 */
using System;
using System.IO;
using System.Xml;
namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
	class BaseMigrator
	{
    internal BaseMigrator(bool isOneLevelConfiguration)
    {
      this.isOneLevelConfiguration = isOneLevelConfiguration;
    }

    internal string destinationFolder;
    internal string sourceFile;
    internal string updateExtentionMask;
    internal string[] versionAttributes;

    protected bool isOneLevelConfiguration = true;

    internal XmlDocument xmlDoc;

    /// <summary>
    /// Must run before Save or a subclass Execute, since both use xmlDoc and the paths set here; a
    /// malformed source makes Load throw.
    /// </summary>
    internal void Init(string sourceFile, string destinationFolder)
    {
      this.sourceFile = sourceFile;
      this.destinationFolder = destinationFolder;
      
      if (!Directory.Exists(this.destinationFolder))
        Directory.CreateDirectory(this.destinationFolder);

      xmlDoc = new XmlDocument();
      xmlDoc.Load(sourceFile);
    }

    /// <summary>
    /// Gets the name space prefix that attached
    /// doc element will be appended to the JalvoVan custom
    /// namaspace, e.g. <cs:configuration ... />
    /// </summary>
    protected string GetPrefix(XmlDocument doc)
    {
      // The text is checked in a fixed order, so a document declaring both xsd and cs prefixes
      // yields "xsd"; declaring none throws.
      string docText = doc.InnerXml;
      int pos = docText.IndexOf("xmlns:xsd=");

      if (pos > 0)
        return "xsd";

      pos = docText.IndexOf("xmlns:xs=");

      if (pos > 0)
        return "xs";

      pos = docText.IndexOf("xmlns:xsi=");

      if (pos > 0)
        return "xsi";

      pos = docText.IndexOf("xmlns:cs=");

      if (pos > 0)
        return "cs";

      throw new Exception("Unknown namespace found in xml: " + doc.BaseURI);
    }

    internal void Save()
    {
      if (isOneLevelConfiguration)
      {
        if (!Directory.Exists(destinationFolder))
          Directory.CreateDirectory(destinationFolder);

        xmlDoc.Save(Path.Combine(destinationFolder, Path.GetFileName(sourceFile)));
      }
      else
      {
        // Two-level layout: the last folder name of the source's directory is kept, e.g. a source
        // in ...\Machine is saved as destination\Machine\file name.
        DirectoryInfo info = new DirectoryInfo(GeneralUtil.GetDirectoryFromFileName(sourceFile));
        string destinationSubFolder = Path.Combine(destinationFolder, info.Name);
        
        if (!Directory.Exists(destinationSubFolder))
          Directory.CreateDirectory(destinationSubFolder);

        xmlDoc.Save(Path.Combine(destinationSubFolder, Path.GetFileName(sourceFile)));
      }
    }
  }
}
