/*
 * Writes one mapping as a Mapping element with Name and Identifier first and then one NodeMapping
 * element per node mapping, each written by a fresh clone of the factory's NodeMappingType
 * strategy. Read builds the mapping through the factory from the first two children and then adds
 * each NodeMapping child it finds. The reader's cursor is moved to each NodeMapping before it is
 * delegated.
 */
using System;
using System.Collections;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;


namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLMappingStrategy : IStrategy
	{
		private IStrategyFactory strategyFactory;	
	
		public XMLMappingStrategy(IStrategyFactory factory)
		{
			this.strategyFactory = factory;
		}

		public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;    
		}

		public void Write(IXMLWriter xmlTextWriter,  object mapObject)
		{
			IMapping mapping = (IMapping)mapObject;

			xmlTextWriter.StartElement(XMLMappingConstant.Mapping);

			xmlTextWriter.StartElement(XMLMappingConstant.Name);
			xmlTextWriter.StringElement(mapping.Name);
			xmlTextWriter.EndElement();

			xmlTextWriter.StartElement(XMLMappingConstant.Identifier);
			xmlTextWriter.StringElement(mapping.Identifier);
			xmlTextWriter.EndElement();

			foreach (INodeMapping nodeMapping in mapping)
			{
				IStrategy  nodeMappingStratagy = strategyFactory[StratagyObjectsType.NodeMappingType].Clone();
				nodeMappingStratagy.Write(xmlTextWriter,  nodeMapping);
			}

			xmlTextWriter.EndElement();

		}

		public object Read(IXMLReader xmlTextReader)
		{

			// The first and second children's text, which Write emits as Name and then Identifier,
			// go to MappingFactory.Create by position, and the result must be the concrete Mapping
			// type.
			Mapping mapping = (Mapping)strategyFactory.MappingFactory.Create(xmlTextReader.CurrentNode.ChildNodes[0].InnerText, xmlTextReader.CurrentNode.ChildNodes[1].InnerText);

			IEnumerator childsEnumerator =  xmlTextReader.GetChilds().GetEnumerator();

			// Each child is inspected through its next sibling, so the first child itself is never
			// tested; for children Name, Identifier, NodeMapping the checks fall on Identifier,
			// NodeMapping and then null, which is skipped.
			while(childsEnumerator.MoveNext())
			{
				System.Xml.XmlNode currentNode = (System.Xml.XmlNode)childsEnumerator.Current;

				if (currentNode != null)
				{
					//id is always the first 

					currentNode = currentNode.NextSibling; 
		
					if (currentNode != null)
					{
						
						string currentChildName = currentNode.Name;
						
						
						if (currentChildName.Equals(XMLMappingConstant.NodeMapping))
						{
							
							xmlTextReader.CurrentNode = currentNode;
								
							IStrategy aStratagy = strategyFactory[StratagyObjectsType.NodeMappingType].Clone();
							
							INodeMapping aNodeMapping = (INodeMapping)aStratagy.Read(xmlTextReader); 
								
							mapping.AddNodeMapping(aNodeMapping);
						}

					}

				}
			}

			return mapping;
			
		}

	}
}
