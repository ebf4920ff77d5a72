/*
 * Merges versioned schema updates into a base XSD. For each same-named file in the source's
 * subfolders, it stamps the version and imports three kinds of definitions, replacing any base
 * node that has the same name attribute. These are elements of the configuration element's
 * complexType, top-level simpleTypes, and the members of the first matching named complexType. A
 * prefix found in the base document is bound to the XML Schema namespace, so one set of XPath
 * patterns works on both documents. Execute applies every update and saves.
 */
using System;
using System.IO;
using System.Xml;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  class ConfigurationSchemaMigration : BaseMigrator
  {
    internal ConfigurationSchemaMigration(bool isOneLevelConfiguration)
      : base(isOneLevelConfiguration)
    {
      this.updateExtentionMask = "*.xsd";
      this.versionAttributes = new string[] { "targetNamespace", "xmlns:tns" };
    }

    internal void AddUpdateInfoToSchema(XmlDocument schemaDocument, string fileName)
    {
      // The version is stamped through the targetnamespace=" text, and the document is re-parsed
      // before any node lookup below.
      schemaDocument.InnerXml = GeneralUtil.SetVersion(schemaDocument.InnerXml, "1.0", Path.GetFileName(fileName), "targetnamespace=\"");

      XmlDocument updateSchemaDocument = new XmlDocument();
      updateSchemaDocument.Load(fileName);

      string prefix = this.GetPrefix(schemaDocument);

      XmlNamespaceManager nsmgr = new XmlNamespaceManager(updateSchemaDocument.NameTable);
      // XPath resolves prefixes through this manager by namespace URI, so the prefix only labels
      // the XML Schema namespace in the queries.
      nsmgr.AddNamespace(prefix, "http://www.w3.org/2001/XMLSchema");

      XmlNodeList configurationSchemaDesignerDefinition;
      XmlNode containerNode;

      // update main configuration schema
      XmlNodeList data = updateSchemaDocument.SelectNodes(string.Format(@"/{0}:schema/{0}:element [@name=""configuration""]/{0}:complexType/{0}:sequence/{0}:element", prefix), nsmgr);
      containerNode = schemaDocument.SelectSingleNode(string.Format(@"/{0}:schema/{0}:element [@name=""configuration""]/{0}:complexType/{0}:sequence", prefix), nsmgr);

      foreach (XmlNode nd in data)
      {
        // Replacement is matched by name attribute, so an updated element definition replaces the
        // old one instead of being duplicated.
        RemoveIfExists(containerNode.ChildNodes, nd, fileName);

        // ImportNode makes a deep copy owned by the base document; a node from another document
        // cannot be appended directly.
        containerNode.AppendChild(schemaDocument.ImportNode(nd, true));
      }

      configurationSchemaDesignerDefinition = updateSchemaDocument.DocumentElement.SelectNodes(string.Format(@"/{0}:schema/{0}:element [@name=""configuration""]/{0}:complexType/{0}:all/{0}:element", prefix), nsmgr);

      foreach (XmlNode nd in configurationSchemaDesignerDefinition)
      {
        string xpath = string.Format(@"/{0}:schema/{0}:element [@name=""configuration""]/{0}:complexType/{0}:all/{0}:element", prefix);

        // The same query runs on each pass, testing whether the configuration element's
        // complexType in the base has an all group.
        containerNode = schemaDocument.DocumentElement.SelectSingleNode(xpath, nsmgr);

        // if container is found then import xsd:all
        if (containerNode != null)
        {
          // containerNode is the first element in the base all group, so its parent is the group
          // that receives the new element.
          RemoveIfExists(containerNode.ParentNode.ChildNodes, nd, fileName);

          containerNode.ParentNode.AppendChild(schemaDocument.ImportNode(nd, true));
        }
        else
        {
          // container is not found then import xsd:sequence
          containerNode = schemaDocument.DocumentElement.SelectSingleNode(string.Format(@"/{0}:schema/{0}:element [@name=""configuration""]", prefix), nsmgr);
          // With no all group in the base, the update's whole complexType (two levels above the
          // element) is appended. On later passes the query finds the newly appended all group and
          // takes the other branch.
          RemoveIfExists(containerNode.ChildNodes, nd.ParentNode.ParentNode, fileName);

          containerNode.AppendChild(schemaDocument.ImportNode(nd.ParentNode.ParentNode, true));
        }
      }

      // update child schemas
      XmlNodeList childSchemaElements = updateSchemaDocument.SelectNodes(string.Format(@"/{0}:schema/{0}:simpleType", prefix), nsmgr);
      // Top-level simpleTypes go directly under the base schema root, replacing any simpleType
      // with the same name.
      containerNode = schemaDocument.DocumentElement;

      foreach (XmlNode nd in childSchemaElements)
      {
        RemoveIfExists(containerNode.ChildNodes, nd, fileName);

        containerNode.AppendChild(schemaDocument.ImportNode(nd, true));
      }

      // update complex schemas
      XmlNodeList complexSchemaElements = updateSchemaDocument.DocumentElement.SelectNodes(string.Format(@"/{0}:schema/{0}:complexType/{0}:sequence/{0}:element", prefix), nsmgr);

      // Only complexSchemaElements[0] and its enclosing complexType are handled, e.g. for two
      // matching elements only the first is imported into an existing type.
      if (complexSchemaElements.Count > 0)
      {
        // The name of the update's complexType, two levels above the element, selects the base
        // complexType to extend.
        string xpath = string.Format(@"/{0}:schema/{0}:complexType [@name=""{1}""]", prefix, complexSchemaElements[0].ParentNode.ParentNode.Attributes["name"].Value);

        containerNode = schemaDocument.DocumentElement.SelectSingleNode(xpath, nsmgr);

        // if container is found then import xsd:all
        if (containerNode != null)
        {
          // The union returns whichever group the base complexType uses, taking the first in
          // document order.
          XmlNode groupNode = containerNode.SelectSingleNode(string.Format("{0}:sequence | {0}:all | {0}:choice", prefix), nsmgr);

          RemoveIfExists(groupNode.ChildNodes, complexSchemaElements[0], fileName);

          // The element is added to the sequence, all or choice group of the found complexType.
          groupNode.AppendChild(schemaDocument.ImportNode(complexSchemaElements[0], true));
        }
        else
        {
          // container is not found then import xsd:sequence
          containerNode = schemaDocument.DocumentElement.SelectSingleNode(string.Format(@"/{0}:schema", prefix), nsmgr);

          // The base lacks this complexType, so the update's whole complexType goes under the
          // root; removal compares the element's name, not the type's, with the root's children.
          RemoveIfExists(containerNode.ChildNodes, complexSchemaElements[0], fileName);

          containerNode.AppendChild(schemaDocument.ImportNode(complexSchemaElements[0].ParentNode.ParentNode, true));
        }
      }

      // update complex designer schemas
      complexSchemaElements = updateSchemaDocument.DocumentElement.SelectNodes(string.Format(@"/{0}:schema/{0}:complexType/{0}:all/{0}:element", prefix), nsmgr);

      // Same handling as above, for complexTypes whose members sit in an all group.
      if (complexSchemaElements.Count > 0)
      {
        string xpath = string.Format(@"/{0}:schema/{0}:complexType [@name=""{1}""]", prefix, complexSchemaElements[0].ParentNode.ParentNode.Attributes["name"].Value);

        containerNode = schemaDocument.DocumentElement.SelectSingleNode(xpath, nsmgr);

        // if container is found then import xsd:all
        if (containerNode != null)
        {
          XmlNode groupNode = containerNode.SelectSingleNode(string.Format("{0}:sequence | {0}:all | {0}:choice", prefix), nsmgr);

          RemoveIfExists(groupNode.ChildNodes, complexSchemaElements[0], fileName);

          groupNode.AppendChild(schemaDocument.ImportNode(complexSchemaElements[0], true));
        }
        else
        {
          // container is not found then import xsd:sequence
          containerNode = schemaDocument.DocumentElement.SelectSingleNode(string.Format(@"/{0}:schema", prefix), nsmgr);

          RemoveIfExists(containerNode.ChildNodes, complexSchemaElements[0], fileName);

          containerNode.AppendChild(schemaDocument.ImportNode(complexSchemaElements[0].ParentNode.ParentNode, true));
        }
      }
    }

    private void RemoveIfExists(XmlNodeList nodeList, XmlNode newNode, string fileName)
    {
      try
      {
        // A node without a name attribute never matches, so it is appended without replacing
        // anything.
        if ((newNode.Attributes.Count > 0) && (newNode.Attributes["name"] != null))
        {
          string newNodeName = newNode.Attributes["name"].Value;

          foreach (XmlNode node in nodeList)
          {
            // handle attribute-less node elements (XML comments)
            if ((node.Attributes.Count > 0) && (node.Attributes["name"] != null))
            {
              string existingNodeName = node.Attributes["name"].Value;

              // Case-sensitive, and the node kind is not checked, so any named sibling with the
              // same name is removed.
              if (existingNodeName == newNodeName)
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

    internal void ApplyUpdatesToSchema(XmlDocument schemaDocument)
    {
      string sourceSchemaDirectory = GeneralUtil.GetDirectoryFromFileName(sourceFile);

      DirectoryInfo schemaFolderInfo = new DirectoryInfo(sourceSchemaDirectory);
      string fileName = Path.GetFileName(sourceFile);

      // Only direct subfolders are searched, with case-insensitive file names; each match is
      // applied in turn, so a later folder's definition replaces an earlier one.
      foreach (DirectoryInfo subFolder in schemaFolderInfo.GetDirectories())
      {
        foreach (FileInfo subFile in subFolder.GetFiles(Constants.SchemaExtenstionMask))
        {
          if (fileName.ToLower() == subFile.Name.ToLower())
          {
            AddUpdateInfoToSchema(schemaDocument, subFile.FullName);
          }
        }
      }
    }

    internal void Execute()
    {
      ApplyUpdatesToSchema(xmlDoc);
      Save();
    }
  }
}
