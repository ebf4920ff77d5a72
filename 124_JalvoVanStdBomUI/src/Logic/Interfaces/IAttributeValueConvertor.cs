/*
 * Declares a two-way conversion between an attribute's logic value and its display value, both
 * using the attribute definition.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    //---------------------------------------
    //IAttributeValueConvertor
    //---------------------------------------
    public interface IAttributeValueConvertor
    {
        object ConvertAttributeLogicValueToDisplayValue(IAttributeDefinition attributeDefinition, AttributeTypeEnum attributeType, object attributeLogicValue);

        /// <summary>
        /// Unlike the forward conversion, this direction takes no attribute type argument.
        /// </summary>
        object ConvertAttributeDisplayValueToLogicValue(IAttributeDefinition attributeDefinition, object displayValue);
    }
}
