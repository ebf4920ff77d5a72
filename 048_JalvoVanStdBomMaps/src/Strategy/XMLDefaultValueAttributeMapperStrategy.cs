/*
 * Writes a default value mapper as AttributeDefaultValueMapper holding AttributeName then
 * DefaultValue, and reads it back as a DefaultValueMapperDefinition built from those two strings.
 * Names and values fall back to the mapper's stored definition when no target attribute is
 * present, and dates are formatted through DefaultValueDateAuxiliary.
 */
using System;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
    public class XMLDefaultValueAttributeMapperStrategy : IStrategy
    {
        #region IStrategy Members
        /// <summary>
        /// MemberwiseClone is shallow, so every clone shares this helper with the original.
        /// </summary>
        DefaultValueDateAuxiliary dateAuxiliary = new DefaultValueDateAuxiliary();

        public IStrategy Clone()
        {
            return this.MemberwiseClone() as IStrategy;
        }

        public void Write(IXMLWriter xmlTextWriter, object mapObject)
        {
            IDefaultValueMapper mapper = (IDefaultValueMapper)mapObject;

            xmlTextWriter.StartElement("AttributeDefaultValueMapper");
            // The order matters because Read takes the name from the first child and the value
            // from the second.
            WriteTargetAttribute(mapper, xmlTextWriter);
            WriteDefaultValue(mapper, xmlTextWriter);

            xmlTextWriter.EndElement();
        }

        public object Read(IXMLReader xmlTextReader)
        {
            System.Xml.XmlNode child = xmlTextReader.CurrentNode;

            // The name is read with InnerXml and the value with InnerText, so markup inside the
            // name is kept while markup inside the value is reduced to its text.
            return new DefaultValueMapperDefinition(child.ChildNodes[0].InnerXml, child.ChildNodes[1].InnerText);
        }

        #endregion

        private void WriteDefaultValue(IDefaultValueMapper defaultValueMapper, IXMLWriter xmlTextWriter)
        {
            xmlTextWriter.StartElement("DefaultValue");

            if (defaultValueMapper.TargetAttribute != null)
            {
                // Only a DateTime on a Date attribute goes through DateToString; every other
                // value, for Date or any other type, is written with ToString.
                if (defaultValueMapper.TargetAttribute.AttributeType.Type == global::JalvoVan.Std.Data.Interfaces.AttributeTypeEnum.Date)
                {
                    if (defaultValueMapper.DefaultValue is DateTime)
                    {
                        xmlTextWriter.StringElement(dateAuxiliary.DateToString((DateTime)defaultValueMapper.DefaultValue));
                    }
                    else
                    {
                        xmlTextWriter.StringElement(defaultValueMapper.DefaultValue.ToString());
                    }
                }
                else
                {
                    xmlTextWriter.StringElement(defaultValueMapper.DefaultValue.ToString());
                }
            }
            else
            {
                // Without a target attribute, a non-null value is written with ToString, and a
                // null value falls back to the definition's DefaultValue string, which requires a
                // DefaultValueMapper.
                if (defaultValueMapper.DefaultValue != null)
                {
                    xmlTextWriter.StringElement(defaultValueMapper.DefaultValue.ToString());
                }
                else
                {
                    xmlTextWriter.StringElement(((DefaultValueMapper)defaultValueMapper).MapperDefinition.DefaultValue);
                }
            }


            xmlTextWriter.EndElement();
        }

        private void WriteTargetAttribute(IDefaultValueMapper defaultValueMapper, IXMLWriter xmlTextWriter)
        {
            xmlTextWriter.StartElement("AttributeName");

            string targetAttributeName;
            // Takes the attribute's name when the attribute is present and the name is non-empty,
            // and otherwise the definition's target name.
            if (defaultValueMapper.TargetAttribute != null)
            {
                if (defaultValueMapper.TargetAttribute.Name != string.Empty)
                {
                    targetAttributeName = defaultValueMapper.TargetAttribute.Name;
                }
                else
                {
                    targetAttributeName = ((DefaultValueMapper)defaultValueMapper).MapperDefinition.TargetAttributeName;
                }
            }
            else
            {
                targetAttributeName = ((DefaultValueMapper)defaultValueMapper).MapperDefinition.TargetAttributeName;
            }
            xmlTextWriter.StringElement(targetAttributeName);
            
            xmlTextWriter.EndElement();
        }
    }
}
