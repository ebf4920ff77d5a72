/*
 * Serializes link attribute conditions. Write wraps them in LinkAttributeConditions, one
 * LinkAttributeCondition each, with ConditionName, ConditionValue when the value is not null, and
 * ConditionOperator. Read reverses this into a new AttributesConditions taken from the reader's
 * current node. Operators are turned into text and back by ConditionOperatorConvertor. With no
 * fields, Clone returns an equivalent instance.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
   public class XMLLinkAttributeConditionStrategy : IStrategy
   {
      #region IStrategy Members
 
      public IStrategy Clone()
      {
         return this.MemberwiseClone() as IStrategy;
      }

      public void Write(IXMLWriter xmlTextWriter, object mapObject)
      {
         // If mapObject is null the cast still succeeds and only the empty outer element is
         // written.
         IAttributesConditions attributesConditions = (IAttributesConditions)mapObject;

         xmlTextWriter.StartElement("LinkAttributeConditions");

         if (attributesConditions != null)
         {
            IEnumerator enumerator = attributesConditions.GetEnumerator();
            while (enumerator.MoveNext())
            {
               IAttributesCondition attributesCondition =
                  (IAttributesCondition)enumerator.Current;
               xmlTextWriter.StartElement("LinkAttributeCondition");

               xmlTextWriter.StartElement("ConditionName");
               xmlTextWriter.StringElement(attributesCondition.AttributeName);
               xmlTextWriter.EndElement();

               // A null value is left out, so Read gives it back as null.
               if (attributesCondition.ConditionalValue != null)
               {
                  xmlTextWriter.StartElement("ConditionValue");
                  // Values are saved as ToString text, so a value's type is not kept: a number 12
                  // is read back as the string "12".
                  xmlTextWriter.StringElement(attributesCondition.ConditionalValue.ToString());
                  xmlTextWriter.EndElement();
               }

               xmlTextWriter.StartElement("ConditionOperator");
               xmlTextWriter.StringElement(global::JalvoVan.Std.Data.Interfaces.ConditionOperatorConvertor.ConvertToString(attributesCondition.Operator));
               xmlTextWriter.EndElement();

               xmlTextWriter.EndElement();
            }
         }
         xmlTextWriter.EndElement();
      }

      public object Read(IXMLReader xmlTextReader)
      {
         IAttributesConditions attributesConditions = new AttributesConditions();

         // The reader must already sit on the outer element and stays there; each child node,
         // whatever its name, is read as one condition.
         System.Xml.XmlNode child = xmlTextReader.CurrentNode;
         int numOfChildrenNodes = child.ChildNodes.Count;

         for (int i = 0; i < numOfChildrenNodes; i++)
         {
            System.Xml.XmlNode temp = child.ChildNodes[i];
            int numOfChilds = temp.ChildNodes.Count;

            string attributeName = string.Empty;
            string conditionOperator = string.Empty;
            object conditionValue = null;

            // Children are recognised by name in any order; other names are ignored and a name
            // that appears twice keeps the later text.
            for (int j = 0; j < numOfChilds; j++)
            {
               if (temp.ChildNodes[j].Name == "ConditionName")
               {
                  attributeName = temp.ChildNodes[j].InnerText;
               }
               else if (temp.ChildNodes[j].Name == "ConditionValue")
               {

                  conditionValue = temp.ChildNodes[j].InnerText;
               }
               else if (temp.ChildNodes[j].Name == "ConditionOperator")
               {
                  conditionOperator = temp.ChildNodes[j].InnerText;
               }
            }
                        
            // Absent parts leave their defaults: an empty attribute name, a null value, and an
            // empty operator string handed to the converter.
            IAttributesCondition attributesCondition = new AttributesCondition(attributeName);
            attributesCondition.Operator = global::JalvoVan.Std.Data.Interfaces.ConditionOperatorConvertor.ConvertToConditionOperator(conditionOperator);
            attributesCondition.ConditionalValue = conditionValue;
            attributesConditions.Add(attributesCondition);            
         }
         return attributesConditions;
      }

      #endregion
   }
}
