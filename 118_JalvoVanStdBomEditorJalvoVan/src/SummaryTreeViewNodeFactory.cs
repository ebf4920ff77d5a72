/*
 * Builds tree-view nodes for a summary view, in which one display node gathers attribute values
 * from several links and marks where they disagree. CreateTreeViewNode for a link first wraps the
 * display node with class and state icons. It then converts each display attribute's value from
 * the link and merges it into the display node's attributes. Adding from a catalog and refreshing
 * an existing node are not supported and throw. The attribute value convertor is exposed to
 * callers, and it also maps display values back to logic values.
 */
using System;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
    public class SummaryTreeViewNodeFactory : ITreeViewNodeFactory
    {
        #region Members

        private INodeRetriever nodeRetriever;
        private IIconFactory iconsFactory;
        private readonly IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SummaryTreeViewNodeFactory(INodeRetriever nodeRetriever, IIconFactory iconsFactory, IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor)
        {
            this.nodeRetriever = nodeRetriever;
            this.iconsFactory = iconsFactory;
            this.bomEditorAttributeValueConvertor = bomEditorAttributeValueConvertor;
        }
        #endregion

        #region ITreeViewNodeFactory Members


        /// <summary>
        /// Converts a display value back to its logic value through the convertor, using the
        /// attribute definition that lies under the display definition.
        /// </summary>
        public object GetAttributeLogicValueByDisplayValue(IDisplayAttributeDefinition displayAttributeDefinition, object displayValue)
        {
            return bomEditorAttributeValueConvertor.ConvertAttributeDisplayValueToLogicValue(displayAttributeDefinition.AttributeDefinition, displayValue);
        }

        public ITreeViewNode CreateAddPartFromCatalogDisplayNode(IDisplayNode displayNode, string path)
        {
            // Throws on every call. In this factory, nodes are built only through the
            // CreateTreeViewNode overloads.
            throw new FunctionalityNotSupportedException((BomMessage)9606);
        }

        public ITreeViewNode CreateTreeViewNode(IDisplayNode displayNode, ILink link)
        {
            // Passes an empty path and uses the link as the related node, so both icons come from
            // the link's child node.
            ITreeViewNode treeViewNode = CreateTreeViewNode(displayNode, string.Empty, link);
            var displayAttributeDefinitions = displayNode.DisplayAttributeDefinitions;

            foreach (var displayAttributeDefinition in displayAttributeDefinitions)
            {
                // Reads the value from the link itself, honouring the retriever's IsReverse flag.
                object logicalValue = bomEditorAttributeValueConvertor.GetAttributeDisplayValue(displayAttributeDefinition, link, nodeRetriever.IsReverse);
                // This is the value already held for the attribute id, read through the new
                // tree-view node's display node. It decides how the converted value is merged
                // below.
                object tempValue = treeViewNode.DisplayNode.DisplayAttributes[displayAttributeDefinition.Id];

                // When nothing is held yet for this id, the converted value is added under it.
                if (tempValue == null) //The value was null and moved in as an empty string
                {
                    displayNode.DisplayAttributes.Add(displayAttributeDefinition.Id, logicalValue);
                }
                else if (displayAttributeDefinition.Id.EndsWith("TDM_QUANTITY"))
                {
                    var table = (LinkWithCalculatedQuantity)link;
                    displayNode.DisplayAttributes[displayAttributeDefinition.Id] = table.CalculatedQuantity;
                }
                else if (displayAttributeDefinition is DisplayLinkAttributeDefinition)
                {                    
                    // Comparison is by text. A held "2" and a new "2" stay unchanged, while a held
                    // "" and a new "3" store 3. A held "2" and a new "3" store the marker text.
                    if (tempValue.ToString() != logicalValue.ToString())//if value is different -> mark with different mark in order to prevent mistake in where used
                    {
                        if (tempValue.ToString() == string.Empty)
                        {
                            displayNode.DisplayAttributes[displayAttributeDefinition.Id] = logicalValue;

                        }
                        else
                        {
                            displayNode.DisplayAttributes[displayAttributeDefinition.Id] = "<Different Values>";
                        }
                    }
                }
                else
                {
                    // Attributes that are not link attributes are not compared, and the latest
                    // link's converted value replaces the held one.
                    displayNode.DisplayAttributes[displayAttributeDefinition.Id] = logicalValue;
                }
            }

            return treeViewNode;
        }


        public void RefreshTreeViewNode(INode node, ITreeViewNode treeViewNode)
        {
            throw new FunctionalityNotSupportedException((BomMessage)9606);
        }

        /// <summary>
        /// Exposes the convertor passed in the constructor, so callers convert values the same way
        /// this factory does.
        /// </summary>
        public IBomEditorAttributeValueConvertor BomEditorAttributeValueConvertor
        {
            get
            {
                return bomEditorAttributeValueConvertor;
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// CreateTreeViewNode
        /// </summary>
        /// <param name="displayNode"></param>
        /// <param name="path"></param>
        /// <param name="relatedNode"></param>
        /// <returns></returns>
        public ITreeViewNode CreateTreeViewNode(IDisplayNode displayNode, string path, INode relatedNode)
        {

            IIcon stateIcon;
            IIcon classIcon;
            
            // For a link, both icons describe the child node the link points to. Any other node
            // supplies its own type and state.
            if (relatedNode is ILink)
            {
                classIcon = iconsFactory.GetClassIcon(((ILink)relatedNode).ChildNode.NodeType);
            }
            else
            {
                classIcon = iconsFactory.GetClassIcon(relatedNode.NodeType);
            }

            if (relatedNode is ILink)
            {
                stateIcon = iconsFactory.GetStateIcon(((ILink)relatedNode).ChildNode);
            }
            else
            {
                stateIcon = iconsFactory.GetStateIcon(relatedNode);
            }

            return new TreeViewNode(displayNode, stateIcon, classIcon, path);
        }

        #endregion

        
    }
}
