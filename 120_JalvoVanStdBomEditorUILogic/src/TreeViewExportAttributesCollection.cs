/*
 * Exposes the attribute values of one tree view node for export, limited to a given set of
 * definitions. The indexer reads the node's display value on every call and turns non-empty matrix
 * values into display form through the convertor. Enumeration instead builds
 * TreeViewExportAttribute objects once, with the raw values, and reuses that list afterwards.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using System.Collections;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class TreeViewExportAttributesCollection : IExportAttributesCollection
    {
        private readonly ITreeViewNode treeViewNode;
        /// <summary>
        /// Filled on the first enumeration and then kept, so later enumerations do not see changed
        /// node values.
        /// </summary>
        private List<IExportAttribute> attributes;
        private readonly IAttributeValueConvertor attributeValueConvertor;
        private readonly IExportAttributeDefinitionsCollection attributeDefinitions;

        public TreeViewExportAttributesCollection(IAttributeValueConvertor attributeValueConvertor, IExportAttributeDefinitionsCollection attributeDefinitions, ITreeViewNode treeViewNode)
        {
            this.attributeValueConvertor = attributeValueConvertor;
            this.attributeDefinitions = attributeDefinitions;
            this.treeViewNode = treeViewNode;
        }

        public object this[string attributeId]
        {
            get
            {
                object value = treeViewNode.DisplayNode.DisplayAttributes[attributeId];
                IExportAttributeDefinition exportAttributeDefinition = attributeDefinitions[attributeId];
                // Null values and empty strings skip conversion and are returned as read.
                if (exportAttributeDefinition.Type == AttributeTypeEnum.ATTR_TYPE_MATRIX && value != null && !value.Equals(string.Empty))
                {
                    // The cast throws InvalidCastException unless the definition is a
                    // TreeViewExportAttributeDefinition, which is what
                    // TreeViewExportAttributeDefinitionsCollection stores.
                    IAttributeDefinition attributeDefinition = ((TreeViewExportAttributeDefinition)exportAttributeDefinition).AttributeDefinition;
                    value = attributeValueConvertor.ConvertAttributeLogicValueToDisplayValue(attributeDefinition, AttributeTypeEnum.ATTR_TYPE_MATRIX, value);
                }

                return value;
            }
        }

        public IEnumerator<IExportAttribute> GetEnumerator()
        {
            if (attributes == null)
            {
                List<IExportAttribute> attributeList = new List<IExportAttribute>();
                object value;
                IExportAttribute exportAttribute;
                // Order follows the definitions collection, with one attribute per definition.
                foreach (IExportAttributeDefinition attributeDefinition in attributeDefinitions)
                {
                    value = treeViewNode.DisplayNode.DisplayAttributes[attributeDefinition.Id];
                    exportAttribute = new TreeViewExportAttribute(attributeDefinition, value);
                    attributeList.Add(exportAttribute);
                }
                attributes = attributeList;
            }

            return attributes.GetEnumerator();
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
