/*
 * Provides an internal implementation of IPartialAdjustAttribute that declares no fields or logic
 * of its own.
 */
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.PrivateObjects
{
    class PartialAdjustAttribute : AbstractBaseAdjustAttribute, IPartialAdjustAttribute
    {
       /// <summary>
       /// Hands the identifier, value and group id unchanged to AbstractBaseAdjustAttribute.
       /// </summary>
       public PartialAdjustAttribute(IAttributeIdentifier attributeIdentifier, object attributeValue, int groupId)
       :
       base(attributeIdentifier, attributeValue, groupId)
        { 
       }
    }
}
