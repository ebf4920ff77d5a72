using System.Xml;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	/// <summary>
	/// Writes a sequence mapper as an AttributeSequenceMapper element containing AttributeName
	/// followed by SequenceName, taking each name from the mapper or, when that is missing, from
	/// its definition. Read takes the two children by position without checking their names and
	/// builds a SequenceMapperDefinition from them.
	/// </summary>
	public class XMLSequenceAttributeMapperStrategy : IStrategy
	{
	
		public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;    
		}

		public void Write(IXMLWriter xmlTextWriter, object mapObject)
		{
			//dealing with sequence mapper, so at this stage
			//I assume that the input mapObject is a mapper type and not another type
			ISequenceMapper  mapper = (ISequenceMapper)mapObject;
			
			xmlTextWriter.StartElement(XMLMappingConstant.AttributeSequenceMapper);
			WriteAttributeName(mapper, xmlTextWriter);
			WriteSequenceName(mapper, xmlTextWriter); 
			xmlTextWriter.EndElement();
		
		}
		
		private static void WriteSequenceName(ISequenceMapper mapper, IXMLWriter xmlTextWriter)
		{
			xmlTextWriter.StartElement(XMLMappingConstant.SequenceName);
            // An empty name on the mapper falls back to the definition's SequenceName; this path
            // requires the concrete SequenceMapper.
            if (mapper.SequenceName != string.Empty)
			    xmlTextWriter.StringElement(mapper.SequenceName);
            else
                xmlTextWriter.StringElement(((SequenceMapper)mapper).MapperDefinition.SequenceName);
			xmlTextWriter.EndElement();
		}

		private static void WriteAttributeName(ISequenceMapper mapper, IXMLWriter xmlTextWriter)
		{
			xmlTextWriter.StartElement(XMLMappingConstant.AttributeName);
			string attributeName;

            // A null target attribute, or one with an empty name, falls back to the definition's
            // TargetAttributeName, so a name that never resolved is still written.
            if (mapper.TargetAttribute != null)
            {
                if (mapper.TargetAttribute.Name != string.Empty)
                    attributeName = mapper.TargetAttribute.Name;
                else
                    attributeName = ((SequenceMapper)mapper).MapperDefinition.TargetAttributeName;
            }
            else
                attributeName = ((SequenceMapper)mapper).MapperDefinition.TargetAttributeName;

			xmlTextWriter.StringElement(attributeName);
			xmlTextWriter.EndElement();
		}

		public object Read(IXMLReader xmlTextReader)
		{
			XmlNode xmlNode =	xmlTextReader.CurrentNode;

			// The first child's inner XML goes in as the sequence name and the second's as the
			// attribute name, in that order, and any markup inside them is kept as raw text.
			string sequenceName = xmlNode.ChildNodes[0].InnerXml;
			string attributeName = xmlNode.ChildNodes[1].InnerXml;
			
			return new SequenceMapperDefinition(sequenceName, attributeName);

		}

	}
}
