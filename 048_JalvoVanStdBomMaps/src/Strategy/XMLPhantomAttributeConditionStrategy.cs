/*
 * Writes phantom attribute conditions as a PhantomAttributeConditions element in which each
 * condition gets its own PhantomAttributeCondition wrapper holding its name, its optional value
 * and its operator. Read treats each child as one condition and picks the inner parts by name in
 * any order, so missing parts fall back to defaults instead of failing.
 */
using System.Collections;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLPhantomAttributeConditionStrategy : IStrategy
	{

		public IStrategy Clone() 
		{
			return this.MemberwiseClone () as IStrategy;    
		}

		public void Write(IXMLWriter xmlTextWriter, object mapObject)
		{
	
			IAttributesConditions conditions = (IAttributesConditions)mapObject;
			

			xmlTextWriter.StartElement(XMLMappingConstant.PhantomAttributeConditions);
			
			// A null collection still writes an empty element, which Read returns as an empty
			// collection, not null.
			if (conditions != null)
			{

				IEnumerator myEnum = conditions.GetEnumerator();

				while (myEnum.MoveNext()) 
				{
					IAttributesCondition condition = (IAttributesCondition)myEnum.Current;

					xmlTextWriter.StartElement(XMLMappingConstant.PhantomAttributeCondition);
					xmlTextWriter.StartElement(XMLMappingConstant.ConditionName);
					xmlTextWriter.StringElement(condition.AttributeName);
					xmlTextWriter.EndElement();
					// A null value is left out, so Read gives it back as null.
					if (condition.ConditionalValue != null)
					{
						xmlTextWriter.StartElement(XMLMappingConstant.ConditionValue);
						xmlTextWriter.StringElement(condition.ConditionalValue.ToString());
						xmlTextWriter.EndElement();
					}
					xmlTextWriter.StartElement(XMLMappingConstant.ConditionOperator);
					// The operator is stored as text and restored with ConvertToConditionOperator.
					xmlTextWriter.StringElement(ConditionOperatorConvertor.ConvertToString(condition.Operator));
					xmlTextWriter.EndElement();
					xmlTextWriter.EndElement();
				}
			}

			xmlTextWriter.EndElement();
			
		}

		public object Read(IXMLReader xmlTextReader)
		{

            IAttributesConditions attributesConditions = new AttributesConditions();

            System.Xml.XmlNode xmlNode = xmlTextReader.CurrentNode;


            int xmlNodeChildNodesCount = xmlNode.ChildNodes.Count;

            // Every child counts as one condition whatever its own element name is.
            for (int i = 0; i < xmlNodeChildNodesCount; i++)
            {
                System.Xml.XmlNode xmlChildNode = xmlNode.ChildNodes[i];

                int xmlChildNodeChildsCount = xmlChildNode.ChildNodes.Count;
                // Defaults when a part is absent: an empty name, an empty operator string passed
                // to the converter, and a null value.
                string attributeName = string.Empty;
                string conditionOperator = string.Empty;
                object attributeValue = null;

                // Children with other names are ignored, and when a name repeats, the last
                // occurrence wins.
                for (int j = 0; j < xmlChildNodeChildsCount; j++)
                {
                    if (xmlChildNode.ChildNodes[j].Name == XMLMappingConstant.ConditionName)
                    {
                        attributeName = xmlChildNode.ChildNodes[j].InnerText;
                    }
                    else if (xmlChildNode.ChildNodes[j].Name == XMLMappingConstant.ConditionValue)
                    {
                        attributeValue = xmlChildNode.ChildNodes[j].InnerText;
                    }
                    else if (xmlChildNode.ChildNodes[j].Name == XMLMappingConstant.ConditionOperator)
                    {
                        conditionOperator = xmlChildNode.ChildNodes[j].InnerText;
                    }
                }

                IAttributesCondition attributeCondition =
                    new AttributesCondition(attributeName);

                attributeCondition.Operator = ConditionOperatorConvertor.ConvertToConditionOperator(conditionOperator);
                // The value comes back as a string, because Write stored it through ToString.
                attributeCondition.ConditionalValue = attributeValue;

                attributesConditions.Add(attributeCondition);
            }
            return attributesConditions;

		}

	}
}
