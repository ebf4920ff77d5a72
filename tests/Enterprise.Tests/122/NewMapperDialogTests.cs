/*
 * Opens the new mapper dialog from the attribute mapping context menu, cancels it and opens it
 * again. The test then checks that the mapper type combo is back on its first entry and that the
 * copy mapper panel is shown.
 */
using System.Windows.Forms;
using Enterprise.Tests.Part121;
using Enterprise.Tests.Part123;
using JalvoVan.Std.Bom.Maps.UI;
using Xunit;

namespace Enterprise.Tests.Part122
{
    /// <summary>The new mapper dialog of the running utility's Edit Mapping window.</summary>
    public class NewMapperDialogTests
    {
        [Fact]
        public void TheNewMapperDialogOpensASecondTimeWithTheCopyMapper()
        {
            using (RunningUtility host = new RunningUtility())
            {
                host.Start();
                // Enqueued before NewMappingAction, which prompts for the name.
                host.Names.Enqueue("Parts to documents");
                host.Main.Perform("NewMappingAction");
                host.Main.Perform("EditMappingAction");
                EditMappingForm edit = (EditMappingForm)host.Context.EditMappingUI;
                // Maps node type 0 to node type 1, so attribute mappings can be added.
                MappingEditorTests.AddNodeMapping(edit, 0, 1);
                ToolStripItem addMapper = ((ContextMenuUI)edit.AttributeMappingUI.GetContextMenu()).Items["mniAddAttributeMapping"];
                // Fetched once; both clicks are expected to open this same dialog instance.
                CreateNewMapperEditorForm dialog = (CreateNewMapperEditorForm)host.Context.CreateNewMapperEditorUI;

                addMapper.PerformClick();
                ((Button)dialog.Controls.Find("btnCancel", true)[0]).PerformClick();
                addMapper.PerformClick();

                // After the cancel, the second open is expected to start again on the first mapper
                // type.
                Assert.Equal(0, dialog.cmbMapperType.SelectedIndex);
                Assert.True(dialog.copyMapperUI.Visible);
            }
        }
    }
}
