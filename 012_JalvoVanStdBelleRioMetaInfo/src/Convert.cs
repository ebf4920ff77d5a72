/*
 * Translates the session's class-type enumeration into the data layer's node-type-type
 * enumeration. NodeTypeFilter uses it when matching node types against a list of chosen types. The
 * mapping is one-to-one by member name over nine class types, and anything else stops with an
 * error.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Represents the Convert class.
	/// </summary>
	internal sealed class Convert
	{
        /// <summary>
        /// Private, so the class is used only through its static method.
        /// </summary>
        private Convert()
        {
        }

        internal static NodeTypeTypeEnum ClassTypeToNodeTypeType(ClassTypeEnum classType)
        {
			NodeTypeTypeEnum nodeTypeType;
            switch(classType)
            {
                // Example: ClassType_ComplexLink maps to ComplexLink; each case pairs the members
                // that share that suffix.
                case ClassTypeEnum.ClassType_ComplexLink:
                    nodeTypeType = NodeTypeTypeEnum.ComplexLink;
                    break;
                case ClassTypeEnum.ClassType_HierarchicalLink:
                    nodeTypeType = NodeTypeTypeEnum.HierarchicalLink;
                    break;
                case ClassTypeEnum.ClassType_InternalClass:
                    nodeTypeType = NodeTypeTypeEnum.InternalClass;
                    break;
                case ClassTypeEnum.ClassType_InternalLookUp:
                    nodeTypeType = NodeTypeTypeEnum.InternalLookUp;
                    break;
                case ClassTypeEnum.ClassType_LinkSubClass:
                    nodeTypeType = NodeTypeTypeEnum.LinkSubClass;
                    break;
                case ClassTypeEnum.ClassType_LookUp:
                    nodeTypeType = NodeTypeTypeEnum.LookUp;
                    break;
                case ClassTypeEnum.ClassType_OneLevelLink:
                    nodeTypeType = NodeTypeTypeEnum.OneLevelLink;
                    break;
                case ClassTypeEnum.ClassType_SubClass:
                    nodeTypeType = NodeTypeTypeEnum.SubClass;
                    break;
                case ClassTypeEnum.ClassType_SuperClass:
                    nodeTypeType = NodeTypeTypeEnum.SuperClass;
                    break;
                // Any class type outside the nine cases throws an ApplicationException naming the
                // value, so NodeTypeFilter.IsMatch fails instead of picking a type.
                default:
                    throw new ApplicationException(
                        "Unsupported ClassType found: " + System.Convert.ToString(classType));
            }
            return nodeTypeType;
        }
    }
}
