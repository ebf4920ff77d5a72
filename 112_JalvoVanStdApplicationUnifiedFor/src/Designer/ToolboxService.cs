// The form designer's toolbox (missing from the checkout; written from the GUI's callers): a tool strip with
// one item a control type; double-clicking an item puts that control into the selected empty cells.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.Foundation.Data.Controls;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// A ToolStrip that also acts as the designer's IToolboxService, so the toolbox can be offered
    /// to the designer host as a service. It holds one button for each ControlType value, and all
    /// toolbox state is the single selected button.
    /// </summary>
    public class ToolboxService : ToolStrip, IToolboxService
    {
        /// <summary>
        /// This is the button clicked or double-clicked last. SelectedToolboxItemUsed and
        /// SetSelectedToolboxItem(null) set it back to null. PlaceSelected and both
        /// GetSelectedToolboxItem overloads read it.
        /// </summary>
        ToolStripButton selected;

        public event EventHandler ItemDoubleClicked;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDesignerHost DesignerHost { get; set; }

        /// <summary>
        /// This property is only stored; nothing in this class reads it.
        /// </summary>
        public string SelectedCategory { get; set; }

        public void LoadToolbox()
        {
            // The strip is cleared first, so calling LoadToolbox again rebuilds the buttons
            // instead of adding a second set.
            Items.Clear();
            foreach (ControlType type in Enum.GetValues(typeof(ControlType)))
            {
                // Tag carries the enum value, which PlaceSelected casts back. WinForms raises
                // DoubleClick on a ToolStripItem only when DoubleClickEnabled is true.
                ToolStripButton item = new ToolStripButton(type.ToString()) { Tag = type, DoubleClickEnabled = true };
                // The button is declared inside the loop, so each handler captures its own button
                // rather than the last one created.
                item.Click += delegate { selected = item; };
                // The button must be marked selected before PlaceSelected runs, because
                // PlaceSelected reads selected. ItemDoubleClicked fires after placement, with the
                // button as sender.
                item.DoubleClick += delegate { selected = item; PlaceSelected(); if (ItemDoubleClicked != null) ItemDoubleClicked(item, EventArgs.Empty); };
                Items.Add(item);
            }
        }

        /// <summary>Creates a control of the chosen type in each selected empty cell.</summary>
        public void PlaceSelected()
        {
            // Without a host or a chosen button the call silently does nothing.
            if (DesignerHost == null || selected == null) return;
            ISelectionService selection = (ISelectionService)DesignerHost.GetService(typeof(ISelectionService));
            // Only selected VCCell components that are still empty get a control. ToList takes the
            // list before the loop starts adding controls to cells.
            foreach (VCCell cell in selection.GetSelectedComponents().OfType<VCCell>().Where(c => c.Control == null).ToList())
            {
                string name = "Control";
                int i = 1;
                while (DesignerHost.Container.Components[name + i] != null) i++;
                // Creating the control through the host places it in the designer's container
                // under the chosen name, which the next name search then sees.
                DsControlBase control = (DsControlBase)DesignerHost.CreateComponent(typeof(DsControlBase), name + i);
                control.Type = (ControlType)selected.Tag;
                cell.Controls.Add(control);
            }
        }

        /// <summary>
        /// Every item has type DsControlBase, so the control type survives only in DisplayName,
        /// which is the button text. A null button gives null.
        /// </summary>
        ToolboxItem Item(ToolStripButton button)
        {
            return button == null ? null : new ToolboxItem(typeof(DsControlBase)) { DisplayName = button.Text };
        }

        /// <summary>
        /// The toolbox reports no categories.
        /// </summary>
        public CategoryNameCollection CategoryNames { get { return new CategoryNameCollection(new string[0]); } }
        public ToolboxItem GetSelectedToolboxItem() { return Item(selected); }
        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) { return Item(selected); }
        public void SelectedToolboxItemUsed() { selected = null; }
        /// <summary>
        /// Only clearing is honoured; a non-null item leaves the selection unchanged.
        /// </summary>
        public void SetSelectedToolboxItem(ToolboxItem toolboxItem) { if (toolboxItem == null) selected = null; }
        public ToolboxItemCollection GetToolboxItems()
        {
            // Returns one item per button, in strip order.
            return new ToolboxItemCollection(Items.OfType<ToolStripButton>().Select(Item).ToArray());
        }
        /// <summary>
        /// These overloads ignore the category and the host and return the same full list.
        /// </summary>
        public ToolboxItemCollection GetToolboxItems(string category) { return GetToolboxItems(); }
        public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) { return GetToolboxItems(); }
        public ToolboxItemCollection GetToolboxItems(IDesignerHost host) { return GetToolboxItems(); }
        /// <summary>
        /// From here to the end, the serialization members report no support or return null. The
        /// add, remove, link and creator members do nothing, so the buttons come only from
        /// LoadToolbox.
        /// </summary>
        public bool IsSupported(object serializedObject, IDesignerHost host) { return false; }
        public bool IsSupported(object serializedObject, ICollection filterAttributes) { return false; }
        public bool IsToolboxItem(object serializedObject) { return false; }
        public bool IsToolboxItem(object serializedObject, IDesignerHost host) { return false; }
        public ToolboxItem DeserializeToolboxItem(object serializedObject) { return null; }
        public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host) { return null; }
        public object SerializeToolboxItem(ToolboxItem toolboxItem) { return null; }
        public bool SetCursor() { return false; }
        void IToolboxService.Refresh() { }
        public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
        public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
        public void RemoveCreator(string format) { }
        public void RemoveCreator(string format, IDesignerHost host) { }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { }
        public void AddToolboxItem(ToolboxItem toolboxItem) { }
        public void AddToolboxItem(ToolboxItem toolboxItem, string category) { }
        public void RemoveToolboxItem(ToolboxItem toolboxItem) { }
        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category) { }
    }
}
