/*
 * Builds a small class model in a session: a Status class with two named records, and a Part class
 * whose STATUS integer refers to Status. The test checks that the editor factory gives a lookup
 * editor listing the records' names, with the first record's id reported as the default. A second
 * test checks only that a date editor's Setup with null does not throw when no handler has
 * subscribed.
 */
using System.Linq;
using JalvoVan.Std.Bom.Maps.UI;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part122
{
    /// <summary>The default value editor a mapper gets for a lookup attribute of the PLM stand-in.</summary>
    public class DefaultValueEditorTests
    {
        [Fact]
        public void ALookupAttributeIsEditedByChoosingOneOfItsValues()
        {
            SmSessionClass session = new SmSessionClass();
            SmClassClass status = session.MetaInfoObject.DefineClass(20, "Status", "T20", ClassTypeEnum.ClassType_SuperClass);
            status.Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            SmClassClass part = session.MetaInfoObject.DefineClass(12, "Part", "T12", ClassTypeEnum.ClassType_SuperClass);
            // ReferencedClassId 20 ties STATUS to the Status class defined above with id 20, which
            // makes it a lookup attribute.
            part.Specific.Add(new SmClassAttributeClass { Name = "STATUS", AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER, ReferencedClassId = 20 });
            int draft = 0;
            foreach (string name in new[] { "Draft", "Released" })
            {
                ISmObject o = session.ObjectStore.NewObject(20);
                o.set_Value("TDM_NAME", name);
                o.InsertEx(null);
                // Keeps the id of the first inserted record, Draft; 0 stands for not yet set.
                if (draft == 0) draft = o.ObjectId;
            }
            IAttributeDefinition attribute = new JalvoVanNodeTypeFactory(session.MetaInfo).GetNodeTypeByName("Part").AttributeDefinitions["STATUS"];
            // Lookup values are read from this session's object store, so the editor can list the
            // records inserted above.
            IEditorControlFactory factory = new EditorControlFactoryCreator().Create(new JalvoVanLookupFactory(session.ObjectStore), null);

            // The factory is expected to return this editor type for the lookup attribute.
            BooleanEditorControl editor = (BooleanEditorControl)factory.CreateEditorControl(attribute);
            object chosen = null;
            // Subscribed before Setup, so a default raised during Setup is captured.
            editor.OnDefaultValueChanged += value => chosen = value;
            editor.Setup(attribute);
            // Items come in insertion order: Draft, then Released.
            Assert.Equal(new[] { "Draft", "Released" }, editor.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            Assert.Equal(draft, chosen);
        }

        [Fact]
        public void ADateEditorCanBeSetUpBeforeItsOwnerSubscribes()
        {
            DateEditorControl editor = new DateEditorControl();
            // Record.Exception returns null when the call throws nothing.
            Assert.Null(Record.Exception(() => editor.Setup(null)));
        }
    }
}
