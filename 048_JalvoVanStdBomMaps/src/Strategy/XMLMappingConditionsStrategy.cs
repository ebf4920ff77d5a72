/*
 * Writes a list of mapping conditions as a MappingConditions element and reads one back. Each
 * single condition is handed to the strategy registered under MappingConditionType in the shared
 * factory. That strategy is looked up for every item, so the one registered at call time is the
 * one used.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.XMLMappings;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
    public class XMLMappingConditionsStrategy : IStrategy
    {
        private IStrategyFactory strategyFactory;

        public XMLMappingConditionsStrategy(IStrategyFactory factory)
        {
            this.strategyFactory = factory;
        }

        #region IMappingConditionsStrategy Members

        public IStrategy Clone()
        {
            return this.MemberwiseClone() as IStrategy;
        }

        public void Write(IXMLWriter xmlTextWriter, object mapObject)
        {
            IMappingConditions mappingConditions = (IMappingConditions)mapObject;

            xmlTextWriter.StartElement("MappingConditions");

            IEnumerator enumerator = mappingConditions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IMappingCondition mappingCondition = (IMappingCondition)enumerator.Current;

                // Each condition gets its own clone, so items do not share one strategy instance.
                IStrategy strategy = this.strategyFactory[StratagyObjectsType.MappingConditionType].Clone();
                strategy.Write(xmlTextWriter, mappingCondition);
            }

            xmlTextWriter.EndElement();
        }

        public object Read(IXMLReader xmlTextReader)
        {
            IMappingConditions mappingConditions = new MappingConditionsList();

            System.Xml.XmlNode child = xmlTextReader.CurrentNode;
            int numOfChildrenNodes = child.ChildNodes.Count;

            for (int i = 0; i < numOfChildrenNodes; i++)
            {
                System.Xml.XmlNode node = child.ChildNodes[i];
                // Points the reader at each child before delegating; afterwards CurrentNode stays
                // on the last child, or is unchanged when there are no children, so a caller that
                // reads on must reset it.
                xmlTextReader.CurrentNode = node;

                IStrategy strategy = this.strategyFactory[StratagyObjectsType.MappingConditionType].Clone();
                IMappingCondition mappingCondition = (IMappingCondition)strategy.Read(xmlTextReader);
                mappingConditions.Add(mappingCondition);
            }
            return mappingConditions;
        }

        #endregion
    }
}
