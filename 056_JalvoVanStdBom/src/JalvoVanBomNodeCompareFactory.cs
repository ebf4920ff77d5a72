/*
 * Supplies the product-specific node designator used by BOM node comparison. Create builds the
 * factory, and its GetRealNodeDesignator hands the base class a JalvovanBomNodeDesignator bound to
 * that factory. The designator adds or drops a link's side-specific id attributes from its primary
 * attributes and reports a maximum string width for each attribute type. It also names CLASS_ID
 * plus OBJECT_ID as a node's fast storage designation.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Common;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
    public class JalvovanBomNodeCompareFactory : CommonBomNodeCompareFactory
    {
        public static IBomNodeCompareFactory Create()
        {
            return new JalvovanBomNodeCompareFactory();
        }

        protected override IBomNodeDesignator GetRealNodeDesignator()
        {
            return JalvovanBomNodeDesignator.Create(this);
        }

        /// <summary>
        /// The constructor is private, so instances come only from Create.
        /// </summary>
        private JalvovanBomNodeCompareFactory()
        {
        }
    }

    internal class JalvovanBomNodeDesignator : BaseBomNodeDesignator
    {
        /// <summary>
        /// These hold the printed lengths of Int32.MaxValue ("2147483647", 10) and Int16.MaxValue
        /// ("32767", 5), computed once in the static constructor.
        /// </summary>
        private static readonly Int32 maxInt32StrSize;
        private static readonly Int32 maxInt16StrSize;

        static JalvovanBomNodeDesignator()
        {
            JalvovanBomNodeDesignator.maxInt32StrSize = Int32.MaxValue.ToString().Length;
            JalvovanBomNodeDesignator.maxInt16StrSize = ((Int16)Int16.MaxValue).ToString().Length;
        }

        internal static IBomNodeDesignator Create(IBomNodeCompareFactory compareFactory)
        {
            return new JalvovanBomNodeDesignator(compareFactory);
        }

        /// <summary>
        /// Each designator instance has its own cache. It holds AT_TEXT sizes keyed by
        /// GetMaxAttrSizesCacheKey, so the class attribute is queried once per node type and
        /// attribute name.
        /// </summary>
        private ExtendedCache<String, Int32> maxAttrSizesCache = new ExtendedCache<string,int>();

        private JalvovanBomNodeDesignator(IBomNodeCompareFactory compareFactory)
            : base(compareFactory)
        {
        }

        /// <summary>
        /// This changes the passed collection in place. For each name not already present, it
        /// appends the node type's definition of that name, so the caller's primary attribute
        /// collection grows.
        /// </summary>
        private void AddAttributes(IAttributeDefinitionCollection attributes, String[] attributeNames, INode node)
        {
            INodeType nodeType = node.NodeType;
            for (Int32 i = 0; i < attributeNames.Length; ++i)
            {
                String attrName = attributeNames[i];
                if (!attributes.Contains(attrName))
                {
                    attributes.Add(nodeType.AttributeDefinitions[attrName]);
                }
            }
        }

        /// <summary>
        /// Returns the original instance when no name matches, and a new filtered collection
        /// otherwise. The copy is built lazily: at the first match, all earlier items are copied
        /// in, and later non-matching items are appended. For example, [A, OBJECT_ID1, B] with
        /// {OBJECT_ID1} yields a new [A, B], while the input stays unchanged.
        /// </summary>
        private IAttributeDefinitionCollection RemoveAttributes(IAttributeDefinitionCollection attributes, List<String> attributeNames)
        {
            IAttributeDefinitionCollection fixedAttributes = null;
            for (Int32 i = 0; i < attributes.Count; ++i)
            {
                String attrName = attributes[i].Name;
                if (attributeNames.Contains(attrName))
                {
                    if (fixedAttributes == null)
                    {
                        fixedAttributes = new AttributeDefinitionCollection();
                        for (Int32 j = 0; j < i; ++j)
                        {
                            fixedAttributes.Add(attributes[j]);
                        }
                    }
                }
                else if (fixedAttributes != null)
                {
                    fixedAttributes.Add(attributes[i]);
                }
            }
            if (fixedAttributes == null)
            {
                fixedAttributes = attributes;
            }
            return fixedAttributes;
        }

        /// <summary>
        /// Only ILink nodes are changed. With isLeftSide null, both id pairs are added. With true,
        /// the OBJECT_ID1/CLASS_ID1 pair is added and the ID2 pair removed; with false, the ID1
        /// pair is removed and the ID2 pair added. Additions mutate the source collection, while
        /// removals return a new one.
        /// </summary>
        protected override IAttributeDefinitionCollection FixPrimaryAttributesDefinitions(INode node, IAttributeDefinitionCollection sourcePrimaryAttributes, bool? isLeftSide)
        {
            Boolean decloneAttributes1 = !isLeftSide.HasValue || isLeftSide.Value;
            Boolean decloneAttributes2 = !isLeftSide.HasValue || !isLeftSide.Value;
            List<String> removeAttributes = null;
            if (node is ILink)
            {
                INodeType nodeType = node.NodeType;
                if (decloneAttributes1)
                {
                    AddAttributes(sourcePrimaryAttributes, new[] { "OBJECT_ID1", "CLASS_ID1" }, node);
                }
                else
                {
                    removeAttributes = new List<string>();
                    removeAttributes.Add("OBJECT_ID1");
                    removeAttributes.Add("CLASS_ID1");
                }
                if (decloneAttributes2)
                {
                    AddAttributes(sourcePrimaryAttributes, new[] { "OBJECT_ID2", "CLASS_ID2" }, node);
                }
                else
                {
                    if (removeAttributes == null)
                    {
                        removeAttributes = new List<string>();
                    }
                    removeAttributes.Add("OBJECT_ID2");
                    removeAttributes.Add("CLASS_ID2");
                }
                if (removeAttributes != null)
                {
                    sourcePrimaryAttributes = RemoveAttributes(sourcePrimaryAttributes, removeAttributes);
                }
            }
            return sourcePrimaryAttributes;
        }

        /// <summary>
        /// The type name is padded to 33 characters, the width returned by GetNodeTypeNameSize,
        /// before "||" and the attribute name. For example, "PART" becomes "PART" plus 29 spaces,
        /// then "||DESC". PadRight never truncates, so longer type names are kept whole.
        /// </summary>
        public String GetMaxAttrSizesCacheKey(INode node, IAttributeDefinition attributeDefinition)
        {
            String max_size_key = node.NodeType.Name;
            max_size_key = max_size_key.PadRight(33); // pad string till 33, don't change to max size, the length of node types names might change in future
            return max_size_key + "||" + attributeDefinition.Name;
        }

        protected override int GetNodeTypeNameSize()
        {
            return 33;
        }

        /// <summary>
        /// Only AT_STRING depends on the actual value, and a null actualStrValue throws there.
        /// AT_BOOL uses 5, the length of "False". AT_INT8, AT_INT32, AT_INT64 and AT_UINT32 all use
        /// the Int32 width of 10, AT_INT16 uses 5, AT_INT128 32 and AT_REAL 256.
        /// </summary>
        protected override Int32 GetMaxStrAttributeSize(INode node, IAttributeDefinition attributeDefinition, String actualStrValue)
        {
            Int32 maxSize;
            switch (attributeDefinition.AttributeType.Type)
            {
                case AttributeTypeEnum.AT_BOOL: // bool size ("True" or "False" ===> max size "False", min size "True", "YN"')
                    maxSize = 5;
                    break;
                case AttributeTypeEnum.AT_STRING:
                    maxSize = actualStrValue.Length;
                    break;
                case AttributeTypeEnum.AT_INT32:
                case AttributeTypeEnum.AT_INT64:
                case AttributeTypeEnum.AT_INT8:
                case AttributeTypeEnum.AT_UINT32:
                    maxSize = JalvovanBomNodeDesignator.maxInt32StrSize;
                    break;
                case AttributeTypeEnum.AT_INT16:
                    maxSize = JalvovanBomNodeDesignator.maxInt16StrSize;
                    break;
                case AttributeTypeEnum.AT_INT128:
                    maxSize = 32;
                    break;
                case AttributeTypeEnum.AT_REAL:
                    maxSize = 256;
                    break;
                // Text sizes come from the class attribute definition, are looked up once per node
                // type and attribute, and then read from the cache. The node must be an
                // IJalvoVanNode, otherwise the cast throws.
                case AttributeTypeEnum.AT_TEXT:
                    String cacheKey = GetMaxAttrSizesCacheKey(node, attributeDefinition);
                    if (!maxAttrSizesCache.TryGetValue(cacheKey, out maxSize))
                    {
                        global::JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smartObject = ((global::JalvoVan.Std.Data.JalvoVan.Interfaces.IJalvoVanNode)node).SmObject;
                        global::JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute cls_attribute = smartObject.SmClass.Attributes.ItemByName(attributeDefinition.Name);
                        maxSize = cls_attribute.Size;
                        maxAttrSizesCache.Add(cacheKey, maxSize);
                    }
                    break;
                default:
                    // Any attribute type not listed above, including AT_INT128's neighbours in the
                    // enum that are not handled, fails here rather than getting a default width.
                    throw new Exception("Unknown attribute type.");
            }
            return maxSize;
        }

        /// <summary>
        /// Builds a fresh collection holding only CLASS_ID then OBJECT_ID, in that order, taken
        /// from the node type's definitions. It does not look at the node's other attributes.
        /// </summary>
        protected override IAttributeDefinitionCollection GetStorageNodeDesignationFast(INode node)
        {
            IAttributeDefinitionCollection result = new AttributeDefinitionCollection();
            IAttributeDefinitionCollection nodeTypeAttributes = node.NodeType.AttributeDefinitions;
            result.Add(nodeTypeAttributes["CLASS_ID"]);
            result.Add(nodeTypeAttributes["OBJECT_ID"]);
            return result;
        }
    }
}
