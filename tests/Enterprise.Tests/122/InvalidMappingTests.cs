/*
 * Stores one mapping whose only copy mapper copies CREATED on Part into QTY on Document. It then
 * opens that mapping in the running utility's editor and presses OK. The test expects the
 * invalid-mapping window to appear, titled with the mapping's name, while the editor stays
 * visible.
 */
using System.Windows.Forms;
using Enterprise.Tests.Part121;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Bom.Maps.UI;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part122
{
    /// <summary>A mapping that does not validate, opened in the running utility: OK shows its errors (InvalidMappingDisplayerForm) instead of saving.</summary>
    public class InvalidMappingTests
    {
        [Fact]
        public void OkOnAnInvalidMappingShowsItsErrorsAndKeepsTheEditorOpen()
        {
            using (RunningUtility host = new RunningUtility())
            {
                SmSessionClass model = new SmSessionClass();
                // A separate session filled with the model serves only to get the node types for
                // building the mapping.
                JalvoVan.Std.Applications.Bom.Maps.Host.MappingUtilityHost.DefineModel(model);
                JalvoVanNodeTypeFactory types = new JalvoVanNodeTypeFactory(model.MetaInfo);
                INodeType part = types.GetNodeTypeByName("Part"), document = types.GetNodeTypeByName("Document");
                IMapping mapping = new MappingFactory(new MappingIdentifier()).Create("Dates to quantities");
                NodeMapping nodeMapping = NodeMapping.Create(part, document, "Part", "Document");
                nodeMapping.Mappers.Add(new MapperFactory().CreateCopyMapper(new CopyMapperDefinition("CREATED", "QTY"), part, document));
                mapping.AddNodeMapping(nodeMapping);
                MappingStorage storage = new MappingStorage();
                storage.Add(mapping);
                // Stored before Start, so the utility loads it.
                host.Store(storage);

                host.Start();
                // Selects the only mapping, so the edit action works on it.
                host.Main.lstMappings.SelectedIndex = 0;
                host.Main.Perform("EditMappingAction");
                EditMappingForm edit = (EditMappingForm)host.Context.EditMappingUI;
                ((Button)edit.Controls.Find("btnOK", true)[0]).PerformClick();

                Form errors = (Form)edit.InvalidMappingDisplayerUI;
                Assert.True(errors.Visible);
                // The error window takes the mapping's name as its title.
                Assert.Equal("Dates to quantities", errors.Text);
                Assert.True(edit.Visible);
            }
        }
    }
}
