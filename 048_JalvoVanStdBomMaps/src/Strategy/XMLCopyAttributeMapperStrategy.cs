/*
 * Writes a copy mapper as an AttributeCopyMapper element with Source and Target children. Read
 * turns that element into a CopyMapperDefinition holding the two names, not into a mapper.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
    public class XMLCopyAttributeMapperStrategy : IStrategy
    {
        #region IStrategy Members

        public IStrategy Clone()
        {
            return this.MemberwiseClone() as IStrategy;
        }

        public void Write(IXMLWriter xmlTextWriter, object mapObject)
        {
            ICopyMapper mapper = (ICopyMapper)mapObject;

            xmlTextWriter.StartElement("AttributeCopyMapper");

            xmlTextWriter.StartElement("Source");
            // Uses the live attribute's name when the attribute exists and its name is not empty;
            // otherwise it falls back to the name in the mapper's definition, which requires the
            // mapper to be a CopyMapper.
            string sourceAttributeName;
            if (mapper.SourceAttribute != null)
            {
                if (mapper.SourceAttribute.Name != string.Empty)
                {
                    sourceAttributeName = mapper.SourceAttribute.Name;
                }
                else
                {
                    sourceAttributeName = ((CopyMapper)mapper).MapperDefinition.SourceAttributeName;
                }
            }
            else
            {
                sourceAttributeName = ((CopyMapper)mapper).MapperDefinition.SourceAttributeName;
            }
            xmlTextWriter.StringElement(sourceAttributeName);
            xmlTextWriter.EndElement();

            xmlTextWriter.StartElement("Target");
            // Same fallback rule as for the source name.
            string targetAttributeName;
            if (mapper.TargetAttribute != null)
            {
                if (mapper.TargetAttribute.Name != string.Empty)
                {
                    targetAttributeName = mapper.TargetAttribute.Name;
                }
                else
                {
                    targetAttributeName = ((CopyMapper)mapper).MapperDefinition.TargetAttributeName;
                }
            }
            else
            {
                targetAttributeName = ((CopyMapper)mapper).MapperDefinition.TargetAttributeName;
            }
            xmlTextWriter.StringElement(targetAttributeName);
            xmlTextWriter.EndElement();

            xmlTextWriter.EndElement();
        }

        public object Read(IXMLReader xmlTextReader)
        {
            System.Xml.XmlNode child = xmlTextReader.CurrentNode;

            // Read works by position: the first child is the source and the second is the target,
            // whatever their names, so Write must keep Source before Target. InnerXml returns each
            // child's markup rather than its decoded text.
            return new CopyMapperDefinition(child.ChildNodes[0].InnerXml, child.ChildNodes[1].InnerXml);
        }

        #endregion

    }
}
