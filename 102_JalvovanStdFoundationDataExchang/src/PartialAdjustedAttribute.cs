/*
 * Provides an internal implementation of IPartialAdjustedAttribute whose only member is a
 * constructor.
 */
using System;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.PrivateObjects
{
    class PartialAdjustedAttribute : AbstractBaseAdjustedAttribute, IPartialAdjustedAttribute
    {
        /// <summary>
        /// Passes the identifier, value, group id and high-priority flag unchanged to
        /// AbstractBaseAdjustedAttribute, so any state this object holds is kept by that base.
        /// </summary>
        public PartialAdjustedAttribute(IAttributeIdentifier identifier, object value, int groupId, Boolean highPriority)
        :
        base(identifier, value, groupId, highPriority) { 
        }
    }
}
