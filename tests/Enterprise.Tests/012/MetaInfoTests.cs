/*
 * Builds a logged-in session on a small data model and checks what the meta info factory derives
 * from it: the serialized node types and attributes, the states taken from a lookup class, and
 * what the filter options drop. Session defines the classes and two rows of the State lookup, adds
 * a user denied class 11 and logs that user in. Every test builds its own session, so nothing is
 * shared between tests.
 */
using System;
using System.Linq;
using JalvoVan.Std.BelleRio.MetaInfo;
using JalvoVan.Std.BelleRio.MetaInfo.Serializable;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part012
{
    public class MetaInfoTests
    {
        /// <summary>A logged-in session on a data model: Part (with a STATE lookup and revision control), State, a denied class and a service class.</summary>
        private static SmSessionClass Session()
        {
            SmSessionClass s = new SmSessionClass { DefaultLanguage = "en" };
            s.DatabaseObject = new SmDatabaseClass { ReplicaIdentifier = Guid.NewGuid().ToString(), ModificationDate = DateTime.Today };
            SmMetaInfoClass m = s.MetaInfoObject;
            SmClassClass state = m.DefineClass(5, "State", "TDM_STATE", ClassTypeEnum.ClassType_LookUp);
            state.Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            SmClassClass part = m.DefineClass(10, "Part", "PART", ClassTypeEnum.ClassType_SubClass);
            part.Specific.Add(new SmClassAttributeClass { Name = "NAME", ExternalName = "Part name", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            // ReferencedClassId 5 ties STATE to the State lookup; the serialized attribute reports
            // it as ReferencedNodeTypeId, and the states test expects the lookup's two rows for
            // Part.
            part.Specific.Add(new SmClassAttributeClass { Name = "STATE", AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER, ReferencedClassId = 5 });
            part.Specific.Add(new SmClassAttributeClass { Name = "CHECKSUM", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Service = true });
            part.PrimaryAttributeNames.Add("NAME");
            // Mechanism 1 is attached to Part before it is defined, yet the serialized behavior
            // name still resolves to Revision Control.
            part.Mechanisms.Add(1);
            m.DefineMechanism(1, "Revision Control");
            m.DefineClass(11, "Secret", "SECRET", ClassTypeEnum.ClassType_SubClass);
            m.DefineClass(12, "Journal", "JOURNAL", ClassTypeEnum.ClassType_SuperClass).IsService = true;
            foreach (string name in new[] { "In Work", "Released" })
            {
                ISmObject o = s.ObjectStore.NewObject(5);
                o.set_Value("TDM_NAME", name);
                o.InsertEx(null);
            }
            var user = new SmUserMetaInfoClass.User { Id = 7, Login = "ann", Password = "pw" };
            // Denying class 11 makes the states call reject it with an ApplicationException and
            // lets the authorization filter drop it from the node types.
            user.DeniedClasses.Add(11);
            s.UserMetaInfoObject.Users.Add(user);
            Assert.True(s.UserLogin("ann", "pw"));
            return s;
        }

        [Fact]
        public void MetaInfoOfTheSessionIsSerialized()
        {
            ISerializableMetaInfo info = MetaInfoFactory.Instance.CreateMetaInfo(Filter.Create(Session())).Serialize();

            // Without filter settings all four classes are serialized, including the denied and
            // the service ones.
            Assert.Equal(new[] { "Journal", "Part", "Secret", "State" }, info.NodeTypes.Select(n => n.Name).OrderBy(n => n).ToArray());
            ISerializableNodeType part = info.NodeTypes.Single(n => n.Name == "Part");
            Assert.Equal(10, part.Id);
            Assert.Equal(new[] { "CHECKSUM", "NAME", "STATE" }, part.AttributeDefinitions.Select(a => a.Name).OrderBy(n => n).ToArray());
            // NAME comes last in the unsorted list even though it was added first, so the
            // serialized order differs from the order of definition, and changes to attribute
            // ordering will show here.
            Assert.Equal("NAME", part.AttributeDefinitions.Last().Name);
            ISerializableAttributeDefinition name = part.AttributeDefinitions.Single(a => a.Name == "NAME");
            Assert.True(name.IsPrimaryKey);
            Assert.Equal("Part name", name.DisplayName);
            Assert.True(part.AttributeDefinitions.Single(a => a.Name == "CHECKSUM").IsService);
            Assert.Equal(5, part.AttributeDefinitions.Single(a => a.Name == "STATE").ReferencedNodeTypeId);
            Assert.Equal("Revision Control", part.SupportedBehaviors.Single().Name);
            // The mechanism was defined with only an id and a name, and -1 is the expected
            // satellite node type id for it.
            Assert.Equal(-1, part.SupportedBehaviors.Single().SatelliteNodeTypeId);
        }

        [Fact]
        public void StatesOfANodeTypeComeFromItsStateLookup()
        {
            SerializableStates[] states = MetaInfoFactory.Instance.GetNodeTypesStates(Filter.Create(Session()), new[] { "Part" });

            Assert.Equal(new[] { "In Work", "Released" }, states.Single().StatesLookup.Select(s => s.DisplayName).ToArray());
            // Asking for the denied class throws instead of returning an empty entry.
            Assert.Throws<ApplicationException>(() => MetaInfoFactory.Instance.GetNodeTypesStates(Filter.Create(Session()), new[] { "Secret" }));
        }

        [Fact]
        public void FiltersDropUnauthorizedServiceAndOtherTypes()
        {
            IFilter filter = Filter.Create(Session());
            filter.AuthorizationFilter.ExcludeNonAuthorizedNodeTypes = true;
            // SubClass and SuperClass are added but LookUp is not, yet State, a lookup class,
            // still appears; Journal is dropped as a service class and Secret as denied.
            filter.NodeTypeFilter.Add(NodeTypeTypeEnum.SubClass);
            filter.NodeTypeFilter.Add(NodeTypeTypeEnum.SuperClass);
            filter.NodeTypeFilter.ExcludeServiceNodeTypes = true;

            ISerializableMetaInfo info = MetaInfoFactory.Instance.CreateMetaInfo(filter).Serialize();

            Assert.Equal(new[] { "Part", "State" }, info.NodeTypes.Select(n => n.Name).OrderBy(n => n).ToArray());
            // Adding the same node type kind a second time throws, so each kind can appear only
            // once in the filter.
            Assert.Throws<ApplicationException>(() => filter.NodeTypeFilter.Add(NodeTypeTypeEnum.SubClass));
        }
    }
}
