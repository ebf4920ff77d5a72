/*
 * Writes a node mapping's relation link type name as the text of a RelationLink element, and reads
 * it back by resolving the current node's text through the factory's NodeTypeFactory. An unknown
 * name yields null, or BomCopyException when executedFromCopyTool is true.
 */
using System.Xml;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLRelationLinkStrategy: IStrategy
	{

		private IStrategyFactory strategyFactory;
		private bool executedFromCopyTool;

		public XMLRelationLinkStrategy(IStrategyFactory factory, bool executedFromCopyTool)
		{
			this.strategyFactory = factory;
			this.executedFromCopyTool = executedFromCopyTool;
		}

		public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;
		}

		public void Write(IXMLWriter xmlTextWriter, object mapObject)
		{

			// The object must be the concrete NodeMapping type.
			IBaseLinkNodeType linkType = 
				(((NodeMapping)mapObject).RelationLinkType);

			xmlTextWriter.StartElement(XMLMappingConstant.RelationLink);

			if (linkType != null)
			{
				xmlTextWriter.StringElement(linkType.Name);
			}
			else
			{
				// The element is then empty, which makes XMLNodeMappingStrategy skip calling Read.
				xmlTextWriter.StringElement(string.Empty);
			}
			
			xmlTextWriter.EndElement();
		}

		public object Read(IXMLReader xmlTextReader)
		{

			try
			{
				XmlNode currentNode = xmlTextReader.CurrentNode;

				return strategyFactory.NodeTypeFactory.GetNodeTypeByName(currentNode.InnerText);
			}
			catch(NodeTypeException nodeTypeException)
			{
				if (this.executedFromCopyTool == false)
				{
					return null;
				}
				else 
				{
					throw new BomCopyException(nodeTypeException.Message + " Check the mapping xml file." );

				}
			}
		}

	}
}
