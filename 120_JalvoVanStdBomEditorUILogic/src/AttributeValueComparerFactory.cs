/*
 * Picks the comparer for an attribute's values from the display definition's attribute type. Both
 * the Text case and the default case return a new StringAttributeValueComparer, so every attribute
 * type is compared as a string.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class AttributeValueComparerFactory : IAttributeValueComparerFactory
    {
        #region IAttributeValueComparerFactory Members

        public IAttributeValueComparer CreateComparer(IDisplayAttributeDefinition displayAttributeDefinition)
        {
            // A null definition fails here, before any comparer is made.
            switch (displayAttributeDefinition.AttributeType)
            {
                case AttributeTypeEnum.Text:
                    return new StringAttributeValueComparer();
                default:
                    return new StringAttributeValueComparer();
            }
        }

        #endregion
    }
}
