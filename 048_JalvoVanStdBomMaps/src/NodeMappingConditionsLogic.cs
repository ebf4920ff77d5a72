/*
 * Edits a node mapping's condition list and announces each change through events. Adding wraps one
 * attribute test in a one-item conditions set inside a MappingAttributesCondition and appends it
 * to the mapping. Deleting strips the given attribute tests from every mapping condition and drops
 * any mapping condition left empty. Each event fires only after the list has changed.
 */
using System;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	public class NodeMappingConditionsLogic : INodeMappingConditionsLogic
	{
        #region INodeMappingConditionsLogic Members

        public void AddNewNodeMappingCondition(INodeMapping nodeMapping, string attributeName, ConditionOperator @operator, object conditionalValue)
        {
            IAttributesCondition attributesCondition = new AttributesCondition(attributeName);
            attributesCondition.Operator = @operator;
            attributesCondition.ConditionalValue = conditionalValue;

            IAttributesConditions attributesConditions = new AttributesConditions();
            attributesConditions.Add(attributesCondition);

            IMappingCondition mappingCondition = new MappingAttributesCondition(attributesConditions);

            nodeMapping.MappingConditions.Add(mappingCondition);

            if (OnNewConditionAdded != null)
            {
                // Handlers receive the attribute condition, not the mapping condition that wraps
                // it.
                OnNewConditionAdded(nodeMapping, attributesCondition);
            }
        }

        public void DeleteMappingConditions(INodeMapping nodeMapping, IAttributesConditions removedConditions)
        {
            // Walks backwards so RemoveAt(i) shifts only entries already visited. Example:
            // conditions [M0{a}, M1{a,b}] with removed {a}: M1 keeps {b}, then M0 is emptied and
            // removed.
            for (int i = nodeMapping.MappingConditions.Count - 1; i >= 0 ; i--)
            {
                IMappingCondition mappingCondition = nodeMapping.MappingConditions[i];
                IAttributesConditions attributesConditions = mappingCondition.AttributesConditions;

                foreach (IAttributesCondition attributesCondition in removedConditions)
                {
                    if (attributesConditions.Contains(attributesCondition))
                    {
                        attributesConditions.Remove(attributesCondition);
                    }
                }

                // A mapping condition that was already empty before the call is removed as well.
                if (attributesConditions.Count == 0)
                {
                    nodeMapping.MappingConditions.RemoveAt(i);
                }
            }

            // Raised once per call, even when no condition matched.
            if (OnConditionsDeleted != null)
            {
                OnConditionsDeleted(nodeMapping, removedConditions);
            }
        }

        public event ConditionAddedEventHandler OnNewConditionAdded;
        public event conditionsDeletdEventHandler OnConditionsDeleted;

        #endregion
    }
}
