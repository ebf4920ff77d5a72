/*
 * Serializes a mapping storage as a Mappings root holding the replica identifier and one Mapping
 * element per stored mapping, and rebuilds a MappingStorage from such XML. Each mapping is handed
 * to a fresh clone of the factory's MappingType strategy. When reading, the reader's current node
 * is moved to each child before delegating, because sub-strategies read from that cursor.
 */
using System;
using System.Collections;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLMappingStorageStrategy : IStrategy
	{
		private IStrategyFactory strategyFactory;

		public XMLMappingStorageStrategy(IStrategyFactory factory)
		{
			this.strategyFactory = factory;
		}

        public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;    
        }

		public void Write(IXMLWriter xmlTextWriter,  object mapObject)
		{
			IMappingStorage mappings = (IMappingStorage)mapObject;

			xmlTextWriter.StartElement(XMLMappingConstant.Mappings);

			xmlTextWriter.StartElement(XMLMappingConstant.ReplicaID);
			xmlTextWriter.StringElement(mappings.ReplicaIdentifier);
			xmlTextWriter.EndElement();

			IEnumerator enumerator = mappings.GetEnumerator();
			while (enumerator.MoveNext())
			{

				IMapping currentMapping = (IMapping)enumerator.Current;

				// A new clone is taken for every mapping, so no state is shared between mappings.
				IStrategy stratagy = strategyFactory[StratagyObjectsType.MappingType].Clone();

				stratagy.Write(xmlTextWriter,  currentMapping);
			}

			xmlTextWriter.EndElement();

		}

		public object Read(IXMLReader xmlTextReader)
		{

			IMappingStorage storage = new MappingStorage();

			string currentName = xmlTextReader.GetName();
			
			// When the current node is not a Mappings element, the result is an empty storage with
			// no replica identifier.
			if (currentName == XMLMappingConstant.Mappings)
			{

				// The child list is taken before the loop, so moving CurrentNode inside the loop
				// does not disturb the enumeration.
				IEnumerator childsEnumerator = xmlTextReader.GetChilds().GetEnumerator();


				while(childsEnumerator.MoveNext())
				{

					System.Xml.XmlNode currentNode = (System.Xml.XmlNode)childsEnumerator.Current;

					string currentChildName = currentNode.Name;
				

					if (currentChildName.Equals(XMLMappingConstant.ReplicaID))
					{
						xmlTextReader.CurrentNode = currentNode;
						// InnerXml is used, so any markup inside ReplicaID is kept as raw text in
						// the identifier.
						string id = currentNode.InnerXml;
						storage.ReplicaIdentifier = id;
					}

					// Children with names other than ReplicaID and Mapping are ignored.
					if (currentChildName.Equals(XMLMappingConstant.Mapping))
					{
						//creates mapping 
						xmlTextReader.CurrentNode = currentNode;
					
						IStrategy aStratagy = strategyFactory[StratagyObjectsType.MappingType].Clone();

						IMapping aMapping = (IMapping)aStratagy.Read(xmlTextReader); 

						storage.Add(aMapping);
					}


				}
			}

			return storage;

		}

	}
}
