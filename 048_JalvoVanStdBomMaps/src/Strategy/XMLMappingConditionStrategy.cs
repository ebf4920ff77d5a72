/*
 * Writes a mapping condition's attribute conditions as flat name, value and operator elements
 * inside one MappingCondition element, and reads such an element back into a
 * MappingAttributesCondition. Write and Read are a pair, so Read expects exactly the layout Write
 * emits: children in groups of three, always in that order. Clone gives a shallow copy, so each
 * caller can take its own instance from the strategy factory.
 */
using System;
using System.Collections;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLMappingConditionStrategy : IStrategy
	{
		public IStrategy Clone() 
		{
            return this.MemberwiseClone () as IStrategy;    
		}
		
		public void Write(IXMLWriter xmlTextWriter, object mapObject)
		{
	
			IMappingCondition mappingCondition = (IMappingCondition)mapObject;
			IAttributesConditions attributesConditions = 
				mappingCondition.AttributesConditions;
			
			xmlTextWriter.StartElement(XMLMappingConstant.MappingCondition);
			
			// A null condition set still yields an empty MappingCondition element, which Read
			// turns into an empty AttributesConditions rather than null.
			if (attributesConditions != null)
			{
			
				IEnumerator myEnum = attributesConditions.GetEnumerator();

				while (myEnum.MoveNext()) 
				{
					IAttributesCondition attributeCondition = (IAttributesCondition)myEnum.Current;

					xmlTextWriter.StartElement(XMLMappingConstant.ConditionName);
					xmlTextWriter.StringElement(attributeCondition.AttributeName);
					xmlTextWriter.EndElement();
					xmlTextWriter.StartElement(XMLMappingConstant.ConditionValue);
					// The value goes out through ToString, so Read hands it back as a string and
					// not as its original type.
					xmlTextWriter.StringElement(attributeCondition.ConditionalValue.ToString());
					xmlTextWriter.EndElement();
					xmlTextWriter.StartElement(XMLMappingConstant.ConditionOperator);
					// The operator is stored as text; Read turns it back with
					// ConvertToConditionOperator.
					xmlTextWriter.StringElement(ConditionOperatorConvertor.ConvertToString(attributeCondition.Operator));
					xmlTextWriter.EndElement();
				}
			}

			xmlTextWriter.EndElement();
			
		}

		public object Read(IXMLReader xmlTextReader)
		{

			IAttributesConditions attributesConditions = new AttributesConditions();

			System.Xml.XmlNode xmlNode =  xmlTextReader.CurrentNode;

			int xmlNodeChildNodesCount = xmlNode.ChildNodes.Count;

			// Each pass consumes three children, because i is advanced twice in the body and once
			// by the loop; six children give two conditions, read from indices 0–2 and 3–5.
			for(int i=0;i<xmlNodeChildNodesCount;i++)
			{

				string attributeName = null;

				if (xmlNode.ChildNodes[i].Name == XMLMappingConstant.ConditionName)
				{
					attributeName = xmlNode.ChildNodes[i].InnerText;
				}
				else
				{
					// Any child out of the name, value, operator order aborts the whole read.
					throw new Exception("wrong xml format");
				}

				i++;

				object attributeValue = null;

				if (xmlNode.ChildNodes[i].Name == XMLMappingConstant.ConditionValue)
				{
					attributeValue = xmlNode.ChildNodes[i].InnerText;
				}
				else
				{
					throw new Exception("wrong xml format");
				}

				i++;

				string conditionOperator = null;

				if (xmlNode.ChildNodes[i].Name != XMLMappingConstant.ConditionOperator)
				{
					throw new Exception("wrong xml format");
				}

				conditionOperator = xmlNode.ChildNodes[i].InnerText;

				IAttributesCondition attributeCondition = new AttributesCondition(attributeName);

				attributeCondition.Operator = ConditionOperatorConvertor.ConvertToConditionOperator(conditionOperator);
				attributeCondition.ConditionalValue = attributeValue;

				attributesConditions.Add(attributeCondition);
					
			}


			IMappingCondition mappingCondition =
				new MappingAttributesCondition(attributesConditions);

			return mappingCondition;

		}
    }
}
