/*
 * Hosts a combo box and passes the selected item object, unchanged, to OnDefaultValueChanged
 * whenever the selection changes. This class never adds items itself. Setup is empty and virtual,
 * so a derived class can override it.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

	public class ComboBoxEditorControl : UserControl, IEditorControlUI
	{
	    private ComboBox cmbEditor;
	    private System.ComponentModel.Container components;

        public ComboBoxEditorControl()
        {
            InitializeComponent();
        }

	    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null && (components != null))
                {
                    components.Dispose();
                }
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.cmbEditor = new ComboBox();
            this.SuspendLayout();
            // 
            // cmbEditor
            // 
            this.cmbEditor.Dock = DockStyle.Fill;
            this.cmbEditor.Location = new System.Drawing.Point(0, 0);
            this.cmbEditor.Name = "cmbEditor";
            this.cmbEditor.Size = new System.Drawing.Size(152, 21);
            this.cmbEditor.TabIndex = 0;
            this.cmbEditor.SelectedIndexChanged +=
                new System.EventHandler(this.cmbEditor_SelectedIndexChanged);
            // 
            // ComboBoxEditorControl
            // 
            this.Controls.Add(this.cmbEditor);
            this.Name = "ComboBoxEditorControl";
            this.Size = new System.Drawing.Size(152, 24);
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {
        }

        #endregion

        private void cmbEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = cmbEditor.SelectedIndex;

            // An index of -1 means no item is selected, so nothing is sent to subscribers.
            if (selectedIndex != -1)
            {
                if (OnDefaultValueChanged != null)
                    OnDefaultValueChanged(cmbEditor.Items[selectedIndex]);
            }
        }
    }
}
