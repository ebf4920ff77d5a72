/*
 * Writes a node mapping as a NodeMapping element whose SourceNodeType, TargetNodeType, conditions,
 * AttributesMappers, RelationLink and LinkMappings parts are each produced by cloned strategies
 * from the factory; link mappings recurse into this same strategy type. Read walks the children by
 * name. It resolves node types through the factory's NodeTypeFactory, builds mappers through the
 * mapper factory, and assembles the result with NodeMapping.Create. executedFromCopyTool decides
 * whether a node type name that does not resolve raises BomCopyException or is kept as a plain
 * name. CreateNodeType stores such names in instance fields that Read passes on to
 * NodeMapping.Create, so a fresh clone is taken for each read.
 */
using System;
using System.Collections;
using System.Xml;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLNodeMappingStrategy : IStrategy
	{

		private IStrategyFactory strategyFactory;
		private IMapperFactory mapperFactory;
		/// <summary>
		/// These fields are set only by CreateNodeType when a type name fails to resolve; otherwise
		/// they keep their current value, null on a fresh instance.
		/// </summary>
		private String sourceNodeTypeName;
		private String targetNodeTypeName;
		/// <summary>
		/// When true, an unknown node type name raises BomCopyException; when false, it is stored
		/// as a name and the node type stays null.
		/// </summary>
		private bool executedFromCopyTool;

		public XMLNodeMappingStrategy(IStrategyFactory strategyFactory, IMapperFactory mapperFactory, bool ExecuteFromCopyTool)
		{
			this.strategyFactory = strategyFactory;
			this.mapperFactory = mapperFactory;
			executedFromCopyTool = ExecuteFromCopyTool;
		}

		public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;    
		}

		public void Write(IXMLWriter xmlTextWriter,  object mapObject)
		{

			INodeMapping nodeMapping = (INodeMapping)mapObject;

			xmlTextWriter.StartElement(XMLMappingConstant.NodeMapping);
			
			//write the source and target Node Types
			NodeTypes(xmlTextWriter, nodeMapping);

			IMappingConditions conditions = nodeMapping.MappingConditions;
			
			// Read hands the MappingConditions child back to the strategy of this same factory
			// type.
			IStrategy conditionStratagy = strategyFactory[StratagyObjectsType.MappingConditionsType].Clone();
			conditionStratagy.Write(xmlTextWriter,  conditions);
			
			xmlTextWriter.StartElement(XMLMappingConstant.AttributesMappers);
			foreach (IMapper mapper in nodeMapping.Mappers)
			{

				
				// Mappers are matched in the order copy, sequence, then default value, so a mapper
				// implementing more than one of these interfaces is written as the first match,
				// and one matching none writes nothing.
				if (mapper is ICopyMapper)
				{
					IStrategy copyStratagy = strategyFactory[StratagyObjectsType.CopyMapperType].Clone();
					
					copyStratagy.Write(xmlTextWriter, mapper);
				}

				else if (mapper is ISequenceMapper)
				{
					IStrategy strategy = strategyFactory[StratagyObjectsType.SequenceMapperType].Clone();
					
					strategy.Write(xmlTextWriter, mapper);
				}
				
				else if (mapper is IDefaultValueMapper)
				{
					IStrategy strategy = strategyFactory[StratagyObjectsType.DefaultValueMapperType].Clone();
					
					strategy.Write(xmlTextWriter, mapper);
				}

			}
			//end elemet
			xmlTextWriter.EndElement();

			
			//relation link type
			RelationLink(nodeMapping, xmlTextWriter);

			// Each link mapping is written as a complete nested NodeMapping element by a new clone
			// of this strategy type.
			xmlTextWriter.StartElement(XMLMappingConstant.LinkMappings);

			IEnumerator linkMappings = nodeMapping.GetLinkMappingsEnumerator();

			while(linkMappings.MoveNext())
			{
				
				INodeMapping linkMapping = (INodeMapping)linkMappings.Current;
				
				IStrategy nodeMappingStratagy = strategyFactory[StratagyObjectsType.NodeMappingType].Clone();
				
				nodeMappingStratagy.Write(xmlTextWriter, linkMapping);
				
			}


			//end element
			xmlTextWriter.EndElement();

			
			xmlTextWriter.EndElement();

		}

		private void RelationLink(INodeMapping nodeMapping,  IXMLWriter xmlTextWriter)
		{

			IStrategy relationLinkStratagy = strategyFactory[StratagyObjectsType.RelationLinkType].Clone();
			relationLinkStratagy.Write(xmlTextWriter,  nodeMapping);
		}
		
		private static void NodeTypes(IXMLWriter xmlTextWriter, INodeMapping nodeMapping)
		{
			WriteSourceNodeType(nodeMapping, xmlTextWriter);
			WriteTargetNodeType(nodeMapping, xmlTextWriter);
		}
		
		private static void WriteTargetNodeType(INodeMapping nodeMapping, IXMLWriter xmlTextWriter)
		{
			xmlTextWriter.StartElement(XMLMappingConstant.TargetNodeType);
			
			xmlTextWriter.StartElement(XMLMappingConstant.Type);

			string targetName;

			// When the type did not resolve or its name is empty, the name stored on the concrete
			// NodeMapping is written instead, which keeps names that Read could not resolve; this
			// path requires the object to be a NodeMapping.
			if (nodeMapping.TargetNodeType == null)
				targetName = ((NodeMapping)nodeMapping).targetNodeTypeName;
			else 
                if(nodeMapping.TargetNodeType.Name!=string.Empty)
                targetName = nodeMapping.TargetNodeType.Name;
                else
                targetName = ((NodeMapping)nodeMapping).targetNodeTypeName;
			xmlTextWriter.StringElement(targetName);

			xmlTextWriter.EndElement();
			
			xmlTextWriter.EndElement();
		}

		private static void WriteSourceNodeType(INodeMapping nodeMapping, IXMLWriter xmlTextWriter)
		{
			xmlTextWriter.StartElement(XMLMappingConstant.SourceNodeType);
			
			xmlTextWriter.StartElement(XMLMappingConstant.Type);

			string sourceName;

			// Same fallback as for the target type, using the stored source type name.
			if (nodeMapping.SourceNodeType == null)
				sourceName = ((NodeMapping)nodeMapping).sourceNodeTypeName;
			else                
                if(nodeMapping.SourceNodeType.Name!=string.Empty)
                sourceName = nodeMapping.SourceNodeType.Name;
                else
                sourceName = ((NodeMapping)nodeMapping).sourceNodeTypeName;
			xmlTextWriter.StringElement(sourceName);

			xmlTextWriter.EndElement();
			
			xmlTextWriter.EndElement();
		}

		public object Read(IXMLReader xmlTextReader)
		{
			
			INodeType sourceNodeType = null;
			INodeType targetNodeType = null;
			ILinkNodeType relationLinkType = null;
			IMappingConditions conditions = null;
			ArrayList mappers = null;
			ArrayList linkMappings =  new ArrayList();

			XmlNode currentXmlNode = xmlTextReader.CurrentNode;

			int childNodesCount = currentXmlNode.ChildNodes.Count;

			// Children are matched by name, but mappers receive the node types seen so far, so
			// SourceNodeType and TargetNodeType must come before AttributesMappers, as Write emits
			// them.
			for(int i=0;i<childNodesCount;i++)
			{
				
				XmlNode xmlNode = currentXmlNode.ChildNodes[i];

				if (xmlNode.Name.Equals(XMLMappingConstant.SourceNodeType))
				{
					sourceNodeType = CreateNodeType(xmlNode, true);
				}

				
				if(xmlNode.Name.Equals(XMLMappingConstant.TargetNodeType))
				{
					targetNodeType = CreateNodeType(xmlNode, false);
				}

				if(xmlNode.Name.Equals(XMLMappingConstant.MappingConditions))
				{
			
					// Sub-strategies read from the reader's current node; the loop indexes the
					// locally held parent, so moving the cursor does not affect it.
					xmlTextReader.CurrentNode = xmlNode;
					conditions = CreateMappingConditions(xmlTextReader);
				}

				if (xmlNode.Name.Equals(XMLMappingConstant.AttributesMappers))
				{

					xmlTextReader.CurrentNode = xmlNode;
					mappers = CreateAttributesMappers(xmlTextReader, sourceNodeType, targetNodeType);
				}

				if (xmlNode.Name.Equals(XMLMappingConstant.RelationLink))
				{

					// Write emits an empty RelationLink when there is no link, and this check
					// leaves relationLinkType null in that case.
					if (xmlNode.InnerXml != "")
					{
						xmlTextReader.CurrentNode = xmlNode;
						IStrategy retationLinkStrategy = strategyFactory[StratagyObjectsType.RelationLinkType].Clone();

						relationLinkType = (ILinkNodeType)retationLinkStrategy.Read(xmlTextReader);
					}
				}

				if (xmlNode.Name.Equals(XMLMappingConstant.LinkMappings))
				{
					// Each child of LinkMappings is read recursively as a nested NodeMapping.
					int count = xmlNode.ChildNodes.Count;

					for (int j=0;j<count;j++)
					{
						XmlNode currentNode = xmlNode.ChildNodes[j];

						xmlTextReader.CurrentNode = currentNode;

		
						IStrategy  strategy = strategyFactory[StratagyObjectsType.NodeMappingType].Clone();

						INodeMapping nodeMapping = (INodeMapping)strategy.Read(xmlTextReader);
						linkMappings.Add(nodeMapping);
					}
				}
			}
				
			
			// Both the resolved types and any unresolved names are passed to Create; a type that
			// resolved is paired with whatever name the field already held.
			INodeMapping newMapping = NodeMapping.Create(sourceNodeType , targetNodeType, sourceNodeTypeName, targetNodeTypeName );
			
			// Conditions and the relation link are set only when they were read, so otherwise the
			// values set by Create stay in place.
			if (conditions != null)
			{	
				newMapping.MappingConditions = conditions;
			}

			if (relationLinkType != null)
			{
				newMapping.RelationLinkType = relationLinkType;
			}

			if (mappers != null)
			{
				foreach(IMapper mapper in mappers)
				{
					newMapping.Mappers.Add(mapper);
				}
			}
			
			foreach(INodeMapping nodeMapping in linkMappings)
			{	
				newMapping.AddLinkMapping(nodeMapping);
			}

			return newMapping;

		}

		/// <summary>
		/// The type name is the inner XML of the first child, the Type element Write nests inside
		/// SourceNodeType or TargetNodeType. When it does not resolve and the flag is false, the
		/// name is recorded in the source or target field and null is returned; when the flag is
		/// true, the exception message is rethrown as BomCopyException with a hint to check the
		/// mapping file.
		/// </summary>
		private INodeType CreateNodeType(XmlNode xmlNode, bool sourceNodeType)
		{
			XmlNode textNode = null;

			try
			{
				textNode  = xmlNode.ChildNodes[0];

				return strategyFactory.NodeTypeFactory.GetNodeTypeByName(textNode.InnerXml);
			}
			catch(NodeTypeException nodeTypeException)
			{
				if (executedFromCopyTool == false)
				{
					if (sourceNodeType == true)
					{
						sourceNodeTypeName = textNode.InnerXml;
					}
					else
					{
						targetNodeTypeName = textNode.InnerXml;
					}
						return null;
				}
				else
				{
					throw new BomCopyException(nodeTypeException.Message + " Check the mapping xml file." );
				}
			}
		}

		private IMappingConditions CreateMappingConditions(IXMLReader xmlTextReader)
		{
			IStrategy conditionsStrategy =

				strategyFactory[StratagyObjectsType.MappingConditionsType].Clone();
				
			return (IMappingConditions)conditionsStrategy.Read(xmlTextReader);
		}


		/// <summary>
		/// Each child is dispatched by element name to its definition strategy, and the resulting
		/// definition then goes to the matching mapperFactory method along with the node types it
		/// needs.
		/// </summary>
		private ArrayList CreateAttributesMappers(IXMLReader xmlTextReader, INodeType sourceNodeType, INodeType targetNodeType)
		{
			
			XmlNode attributesMappersNode = xmlTextReader.CurrentNode;


			ArrayList mappers = new ArrayList();

			int count = attributesMappersNode.ChildNodes.Count;

			for (int i=0;i<count;i++)
			{
				
				XmlNode currentNode = attributesMappersNode.ChildNodes[i];

				IMapper mapper = null;

				//copy type
				if (currentNode.Name.Equals(XMLMappingConstant.AttributeCopyMapper))
				{
					//create copy definition
					xmlTextReader.CurrentNode = currentNode;
						
					IStrategy  copyDefinitionStratagy = strategyFactory[StratagyObjectsType.CopyMapperType].Clone();
						
					ICopyMapperDefinition mapperDefinition = (ICopyMapperDefinition)copyDefinitionStratagy.Read(xmlTextReader);

					mapper = mapperFactory.CreateCopyMapper(mapperDefinition, sourceNodeType, targetNodeType);


				}

				//sequence type
				if (currentNode.Name.Equals(XMLMappingConstant.AttributeSequenceMapper))
				{

					xmlTextReader.CurrentNode = currentNode;
						
					IStrategy  sequenceMapperDefinitionStratagy = strategyFactory[StratagyObjectsType.SequenceMapperType].Clone();

					ISequenceMapperDefinition definition = (ISequenceMapperDefinition)sequenceMapperDefinitionStratagy.Read(xmlTextReader);

					// A sequence mapper also needs its sequences, which are looked up by the name
					// taken from the definition.
					ISequences sequence = strategyFactory.SequencesFactory.GetSequences(definition.SequenceName);

					mapper = mapperFactory.CreateSequenceMapper(sequence, definition, targetNodeType);


				}

				//default value type
				if (currentNode.Name.Equals(XMLMappingConstant.AttributeDefaultValueMapper))
				{

					xmlTextReader.CurrentNode = currentNode;
						
					IStrategy  defaultValueMapperDefinitionStratagy = strategyFactory[StratagyObjectsType.DefaultValueMapperType].Clone();
						
					IDefaultValueMapperDefinition definition = (IDefaultValueMapperDefinition)defaultValueMapperDefinitionStratagy.Read(xmlTextReader);

					mapper = mapperFactory.CreateDefaultValueMapper(definition, targetNodeType );


				}
				mappers.Add(mapper);

			}
			return mappers;	
		}

		private void ValidateAttributes(INodeType nodeType, string attributeName)
		{
			if (!strategyFactory.ValidateAttribute.IsValidateAttribute(nodeType, attributeName))
			{
				throw new BomCopyException("The Attribute " + attributeName + " is invalid with the object type " + nodeType.DisplayName + ".");
			}
		}
	}
}
