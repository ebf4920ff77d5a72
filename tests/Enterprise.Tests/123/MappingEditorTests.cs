/*
 * Drives the mapping utility's windows as a user would, through RunningUtility, and checks what
 * ends up in the System Configuration. AddNodeMapping answers the modal node mapping dialog with a
 * timer, because the menu click does not return until the dialog closes. The other tests create,
 * edit, rename and delete mappings. Each queues name answers or GUI dialog results before the
 * action that asks for them, then reads the storage afresh.
 */
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Part121;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using Xunit;

namespace Enterprise.Tests.Part123
{
    /// <summary>Mappings edited in the running utility's windows, through 123's logic as the builder (121) joins it.</summary>
    public class MappingEditorTests
    {
        /// <summary>
        /// Searches child controls recursively and clicks the first match; a missing name fails at
        /// the index.
        /// </summary>
        static void Click(Control parent, string button) { ((Button)parent.Controls.Find(button, true)[0]).PerformClick(); }

        /// <summary>Adds a node mapping of the given source and target types (indexes of the data model's node types) in the node mapping dialog.</summary>
        internal static void AddNodeMapping(EditMappingForm edit, int source, int target)
        {
            NodeMappingEditorForm dialog = (NodeMappingEditorForm)edit.NodeMappingEditorUI;
            // The timer ticks on the UI thread inside the modal loop the menu click opens, so it
            // must be started before the click.
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += delegate
            {
                // Ticks that arrive before the dialog is shown are ignored.
                if (!dialog.Visible) return;
                // Stopped first, so the dialog is answered only once.
                answer.Stop();
                dialog.cmbSource.SelectedIndex = source;
                dialog.cmbTarget.SelectedIndex = target;
                // Setting DialogResult closes the modal dialog with OK, which lets the menu click
                // return.
                dialog.DialogResult = DialogResult.OK;
            };
            answer.Start();
            ((ContextMenuUI)edit.NodeMappingUI.GetContextMenu()).Items["mniAddNodeMapping"].PerformClick();
        }

        [Fact]
        public void AMappingWithMappersAndConditionsIsSavedToTheSystemConfiguration()
        {
            using (RunningUtility host = new RunningUtility())
            {
                host.Start();
                host.Names.Enqueue("Parts to documents");
                host.Main.Perform("NewMappingAction");
                host.Main.Perform("EditMappingAction");
                EditMappingForm edit = (EditMappingForm)host.Context.EditMappingUI;
                // Part to Document, by index in the data model's node types.
                AddNodeMapping(edit, 0, 1);

                ((ContextMenuUI)edit.AttributeMappingUI.GetContextMenu()).Items["mniAddAttributeMapping"].PerformClick();
                CreateNewMapperEditorForm mapperDialog = (CreateNewMapperEditorForm)host.Context.CreateNewMapperEditorUI;
                ((ComboBox)mapperDialog.copyMapperUI.Controls.Find("cmbSourceAttributes", true)[0]).SelectedIndex = 0;
                ((ComboBox)mapperDialog.copyMapperUI.Controls.Find("cmbTargetAttributes", true)[0]).SelectedIndex = 0;
                Click(mapperDialog, "btnOK");

                edit.ActivateConditionsTab();
                NodeMappingConditionsUIControl conditions = (NodeMappingConditionsUIControl)edit.NodeMappingConditionsUI;
                // The condition list is expected to show "NAME Equal Car", attribute, operator and
                // value joined by spaces.
                conditions.cmbAttribute.SelectedItem = "NAME";
                conditions.cmbOperator.SelectedItem = "Equal";
                conditions.txtValue.Text = "Car";
                Click(conditions, "btnAdd");
                Assert.Equal(new[] { "NAME Equal Car" }, conditions.lstConditions.Items.Cast<string>());
                Click(edit, "btnOK");

                // Reads back from the System Configuration and expects exactly one node mapping
                // under the name.
                INodeMapping saved = host.Stored()["Parts to documents"].Cast<INodeMapping>().Single();
                Assert.Equal("Part", saved.SourceNodeType.Name);
                Assert.Equal("Document", saved.TargetNodeType.Name);
                ICopyMapper mapper = (ICopyMapper)saved.Mappers.Single();
                Assert.Equal("NAME", mapper.SourceAttribute.Name);
                IAttributesCondition condition = saved.MappingConditions[0].AttributesConditions.Cast<IAttributesCondition>().Single();
                // Checks name, operator and value of the single attribute condition in one
                // comparison.
                Assert.Equal(new object[] { "NAME", ConditionOperator.Equal, "Car" }, new object[] { condition.AttributeName, condition.Operator, condition.ConditionalValue });
                // A valid mapping closes the editor on OK, unlike the invalid case.
                Assert.False(edit.Visible);
            }
        }
    
        [Fact]
        public void ANewMappingIsListedAndSaved()
        {
            using (RunningUtility host = new RunningUtility())
            {
                MappingStorage storage = new MappingStorage();
                storage.Add(new MappingFactory(new MappingIdentifier()).Create("Assemblies"));
                host.Store(storage);
                host.Start();

                host.Names.Enqueue("Parts");
                host.Main.Perform("NewMappingAction");

                // The main list is expected in sorted order; the storage gives no order, so its
                // names are sorted before comparing.
                Assert.Equal(new object[] { "Assemblies", "Parts" }, host.Main.lstMappings.Items.Cast<object>().ToArray());
                Assert.Equal(new[] { "Assemblies", "Parts" }, host.Stored().GetNames().OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void AMappingIsNotRenamedToANameAnotherMappingHas()
        {
            using (RunningUtility host = new RunningUtility())
            {
                MappingStorage storage = new MappingStorage();
                MappingFactory factory = new MappingFactory(new MappingIdentifier());
                storage.Add(factory.Create("Assemblies"));
                storage.Add(factory.Create("Parts"));
                host.Store(storage);
                host.Start();
                host.Main.lstMappings.SelectedItem = "Parts";

                // Differs from an existing name only in letter case; the test expects one error
                // and no rename, so the name check ignores case.
                host.Names.Enqueue("assemblies");
                host.Main.Perform("RenameMappingAction");

                Assert.Single(host.Errors);
                Assert.Equal(new[] { "Assemblies", "Parts" }, host.Stored().GetNames().OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void DeleteAsksAndDeletesTheMappingOnlyOnYes()
        {
            using (RunningUtility host = new RunningUtility())
            {
                MappingStorage storage = new MappingStorage();
                storage.Add(new MappingFactory(new MappingIdentifier()).Create("Assemblies"));
                host.Store(storage);
                host.Start();
                host.Main.lstMappings.SelectedItem = "Assemblies";
                // This store's DialogResults queue answers the confirmation dialog the delete
                // action shows.
                SmGUIStoreClass gui = ((SmGUIServicesClass)host.Session.GetService("SmGUISrv.SmGUIServices")).Store;

                // No leaves the mapping stored.
                gui.DialogResults.Enqueue(ModalResultEnum.MrNo);
                host.Main.Perform("DeleteConfirmationAction");
                Assert.Equal(new[] { "Assemblies" }, host.Stored().GetNames());
                // Yes deletes it, leaving the storage empty.
                gui.DialogResults.Enqueue(ModalResultEnum.MrYes);
                host.Main.Perform("DeleteConfirmationAction");
                Assert.Empty(host.Stored().GetNames());
            }
        }
    }
}
