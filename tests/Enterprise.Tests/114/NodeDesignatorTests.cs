/*
 * Builds the BOM compare designation of a part node whose node type reports no primary attribute
 * list, checking that the designator then uses the attributes the class flags as keys. A session
 * defines class Part with NAME marked primary and DESCRIPTION not; a wrapped node type hides the
 * primary list.
 */
using JalvoVan.Std.Bom;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part114
{
    /// <summary>The BOM compare's key of a node (114's designator) on a part of the PLM stand-in.</summary>
    public class NodeDesignatorTests
    {
        // A store whose node type lists no primary identifier, only attributes flagged as keys.
        class TypeWithoutPrimaryList : INodeType
        {
            /// <summary>
            /// Every member delegates to the wrapped type or returns an empty answer.
            /// </summary>
            readonly INodeType type;
            public TypeWithoutPrimaryList(INodeType type) { this.type = type; }
            public string Name { get { return type.Name; } }
            public string DisplayName { get { return type.DisplayName; } }
            public IAttributeDefinitionCollection AttributeDefinitions { get { return type.AttributeDefinitions; } }
            /// <summary>
            /// Returning null forces the designator off the primary-list path.
            /// </summary>
            public IAttributeDefinitionCollection PrimaryAttributeDefinitions { get { return null; } }
            public INodeType SuperNodeType { get { return null; } }
            public bool IsImplementingBehavior(IBehavior behavior) { return false; }
            public INodeType[] GetAllowedCompositionTypes(IBaseLinkNodeType linkNodeType) { return new INodeType[0]; }
        }

        [Fact]
        public void DesignationOfATypeWithoutPrimaryListIsBuiltFromItsKeyAttributes()
        {
            SmSessionClass session = new SmSessionClass();
            SmClassClass part = session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            part.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            part.Specific.Add(new SmClassAttributeClass { Name = "DESCRIPTION", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 80 });
            // Only NAME is a key; DESCRIPTION is filled in but must not appear.
            part.PrimaryAttributeNames.Add("NAME");
            ISmObject bolt = session.ObjectStore.NewObject(12);
            bolt.set_Value("NAME", "Bolt");
            bolt.set_Value("DESCRIPTION", "M8");
            INode node = new JalvoVanNode(bolt, new TypeWithoutPrimaryList(new JalvoVanNodeTypeFactory(session.MetaInfo).GetNodeTypeByName("Part")));

            // "Bolt" appears and "M8" does not, showing only the key attribute joins the type name
            // in the designation.
            Assert.Equal("Part||Bolt||", new CommonBomNodeCompareFactory().GetNodeDesignator().BuildDesignationString(node));
        }
    }
}
