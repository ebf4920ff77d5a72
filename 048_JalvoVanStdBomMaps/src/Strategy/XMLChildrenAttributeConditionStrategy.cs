/*
 * Converts a set of attribute conditions to and from XML. Write emits a
 * ChildrenAttributeConditions element with one ChildrenAttributeCondition per entry, holding
 * ConditionName, an optional ConditionValue and ConditionOperator. Read builds a new
 * AttributesConditions from the reader's current node. The operator goes through
 * ConditionOperatorConvertor in both directions. The class has no fields, so Clone yields an
 * equivalent object.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
   public class XMLChildrenAttributeConditionStrategy : IStrategy
   {
      #region IStrategy Members 
      
      public IStrategy Clone()
      {
         return this.MemberwiseClone() as IStrategy;
      }

      public void Write(IXMLWriter xmlTextWriter, object mapObject)
      {
                  
         // A null collection passes the cast and produces an empty wrapper element.
         IAttributesConditions attributesConditions = (IAttributesConditions)mapObject;

         xmlTextWriter.StartElement("ChildrenAttributeConditions");

         if (attributesConditions != null)
         {
            IEnumerator enumerator = attributesConditions.GetEnumerator();
            while (enumerator.MoveNext())
            {
               IAttributesCondition attributesCondition =
                  (IAttributesCondition)enumerator.Current;
               xmlTextWriter.StartElement("ChildrenAttributeCondition");

               xmlTextWriter.StartElement("ConditionName");
               xmlTextWriter.StringElement(attributesCondition.AttributeName);
               xmlTextWriter.EndElement();

               // A null value is left out, so Read gives it back as null.
               if (attributesCondition.ConditionalValue != null)
               {
                  xmlTextWriter.StartElement("ConditionValue");
                  // Only the ToString text is stored, so Read gives back a string: an int 5
                  // returns as "5".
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

         // Expects CurrentNode to be the wrapper element and leaves it there; every child node,
         // whatever its name, becomes one condition.
         System.Xml.XmlNode child = xmlTextReader.CurrentNode;
         int numOfChildrenNodes = child.ChildNodes.Count;

         for (int i = 0; i < numOfChildrenNodes; i++)
         {
            System.Xml.XmlNode temp = child.ChildNodes[i];
            int numOfChilds = temp.ChildNodes.Count;

            string attributeName = string.Empty;
            string conditionOperator = string.Empty;
            object conditionValue = null;

            // Parts are matched by element name, so their order does not matter; unknown names are
            // skipped and a repeated name keeps its last value.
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
                        
            // A missing ConditionName gives an empty attribute name, and a missing
            // ConditionOperator passes an empty string to the converter.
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
