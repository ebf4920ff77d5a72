/*
 * Merges versioned data files into a base XML data document. After stamping the version, it
 * searches the source directory's subfolders for configuration files with the same name. Each
 * top-level element from those files is copied into the base root, replacing same-named elements.
 * Namespace declarations are then stripped from the merged content, and Execute saves the result.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
	class ConfigurationDataMigration : BaseMigrator
	{
		internal ConfigurationDataMigration(bool isOneLevelConfiguration): base(isOneLevelConfiguration)
    {
      this.updateExtentionMask = "*.xml";
      this.versionAttributes = new string[] { "xmlns", "xmlns:cs", "xsi:schemaLocation" };
    }

		private void ApplyUpdatesToDataDocument(XmlDocument dataDocument)
		{
      string fileName = Path.GetFileName(sourceFile);
      // The version is stamped first; the document is re-parsed from InnerXml before any elements
      // are merged into it.
      dataDocument.InnerXml = GeneralUtil.SetVersion(dataDocument.InnerXml, "1.0", fileName, "xmlns=\"");

      string sourceDataDirectory = GeneralUtil.GetDirectoryFromFileName(sourceFile);
      DirectoryInfo dataFolderInfo = new DirectoryInfo(sourceDataDirectory);

      if (this.isOneLevelConfiguration)
      {
        DirectoryInfo[] dataSubFolders = dataFolderInfo.GetDirectories();
        MergeDataVersions(dataSubFolders, fileName, dataDocument);
      }
      else
      {
        DirectoryInfo[] dataSubFolders = dataFolderInfo.GetDirectories();

        // In two-level mode with no subfolders there is nothing to merge, but the per-folder
        // destination directory is still created.
        if (dataSubFolders.Length > 0)
        {
          MergeDataVersions(dataSubFolders, fileName, dataDocument);
        }
        else
        {
          string destinationSubFolder = Path.Combine(destinationFolder, dataFolderInfo.Name);

          if (!Directory.Exists(destinationSubFolder))
            Directory.CreateDirectory(destinationSubFolder);
        }
      }
		}

    private void MergeDataVersions(DirectoryInfo[] subFolders, string fileName, XmlDocument dataDocument)
    {
      foreach (DirectoryInfo subFolder in subFolders)
      {
        FileInfo[] subFiles = GeneralUtil.GetConfigurationFiles(subFolder);

        foreach (FileInfo subFile in subFiles)
        {
          // Case-insensitive name match: a subfolder file APP.XML updates a base file app.xml.
          if (fileName.ToUpper() == subFile.Name.ToUpper())
          {
            ImportUpdateDataFromFile(dataDocument, subFile.FullName);
          }
        }
      }
    }

    internal void Execute()
    {
      ApplyUpdatesToDataDocument(xmlDoc);
      Save();
    }

    private void ImportUpdateDataFromFile(XmlDocument mainDataDocument, string appendedFileName)
    {
      XmlDocument dataDocument = new XmlDocument();
      dataDocument.Load(appendedFileName);

      XmlNodeList dataToImport = dataDocument.DocumentElement.ChildNodes;
      XmlNode mainDataNode = mainDataDocument.DocumentElement;

      foreach (XmlNode node in dataToImport)
      {
        // Comments are skipped. Every other child is rebuilt as a new element carrying only the
        // name and inner XML, so attributes on the imported element itself are not copied.
        if (node.NodeType == XmlNodeType.Comment)
          continue;
        XmlElement el = mainDataDocument.CreateElement(node.Name);
        el.InnerXml = node.InnerXml;

        // Any existing element with the same name is removed before appending, so the last update
        // file processed wins.
        RemoveIfExists(mainDataNode.ChildNodes, el, appendedFileName);

        mainDataNode.AppendChild(el);
      }
      // Runs once per update file, over all of the root's content, after every element has been
      // appended.
      mainDataNode.InnerXml = RemoveNamespacesInfo(mainDataNode.InnerXml);
    }

    private string RemoveNamespacesInfo(string xml)
    {
      try
      {
        int pos = 0;
        // Each pass cuts from the next "xmlns" through the closing quote of its value, e.g. <a
        // xmlns="u">x</a> becomes <a >x</a>; the loop ends when IndexOf returns -1.
        while (pos >= 0 && xml.Length > 0)
        {
          pos = xml.IndexOf("xmlns", pos + 1);

          if (pos > -1)
          {
            // search for deletion positions

            int startPos = xml.IndexOf("\"", pos);
            int endPos = xml.IndexOf("\"", startPos + 1);

            StringBuilder sb = new StringBuilder(xml.Length);
            sb.Append(xml.Substring(0, pos));
            sb.Append(xml.Substring(endPos + 1));
            xml = sb.ToString();
          }
        }
        return xml;
      }
      catch
      {
        // Logs the partially stripped text, then rethrows.
        ApplicationUtil.SystemLogger.WriteLine(String.Format("Failed to remove namepsace in '{0}'", xml));
        throw;
      }
    }


    private void RemoveIfExists(XmlNodeList nodeList, XmlNode newNode, string fileName)
    {
      try
      {

        if (newNode.Name != null)
        {
          string nodeName = newNode.Name;

          foreach (XmlNode node in nodeList)
          {
            if (node.Name != null)
            {
              string existingNodeName = node.Name;

              // Matches on the qualified name only, and every existing element with that name is
              // removed.
              if (existingNodeName == nodeName)
              {
                node.ParentNode.RemoveChild(node);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception(String.Format("Error occured durring removing existing element in file '{0}': '{1}'", fileName, ex.Message));
      }
    }
  }
}
