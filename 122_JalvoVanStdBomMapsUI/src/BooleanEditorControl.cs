/*
 * Lets the user pick a default value from a drop-down list holding LogicValue.Yes and
 * LogicValue.No. Each selection change raises OnDefaultValueChanged with the chosen value's Key
 * rather than the LogicValue itself. The constructor builds the combo box, makes it list-only and
 * fills it, in that order, so index 0 is Yes when Setup runs. Owners can reach the same list
 * through Items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

	public class BooleanEditorControl : UserControl, IEditorControlUI
	{
	    private ComboBox cmbEditor;
	    private System.ComponentModel.Container components;

        public BooleanEditorControl()
        {
            InitializeComponent();

            // DropDownList blocks free typing, so SelectedIndex is always a listed item or -1.
            cmbEditor.DropDownStyle = ComboBoxStyle.DropDownList;

            Populate();
        }

        private void Populate()
        {
            cmbEditor.Items.AddRange(new object[]
                                         {
                                             LogicValue.Yes,
                                             LogicValue.No
                                         });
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
            this.cmbEditor.FormattingEnabled = true;
            this.cmbEditor.Location = new System.Drawing.Point(0, 0);
            this.cmbEditor.Name = "cmbEditor";
            this.cmbEditor.Size = new System.Drawing.Size(152, 21);
            this.cmbEditor.TabIndex = 0;
            this.cmbEditor.SelectedIndexChanged +=
                new System.EventHandler(this.cmbEditor_SelectedIndexChanged);
            // 
            // BooleanEditorControl
            // 
            this.Controls.Add(this.cmbEditor);
            this.Name = "BooleanEditorControl";
            this.Size = new System.Drawing.Size(152, 21);
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public void Setup(IAttributeDefinition attributeDefinition)
        {
            // Ignores the definition and starts on Yes; this raises the change event, which reaches
            // the owner only if it subscribed before calling Setup.
            cmbEditor.SelectedIndex = 0;
        }

        #endregion

        private void cmbEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = cmbEditor.SelectedIndex;

            // -1 means nothing is selected, for example after the items are cleared, and then no
            // value is sent.
            if (selectedIndex != -1)
            {
                var selectedValue = (LogicValue)cmbEditor.Items[selectedIndex];

                if (OnDefaultValueChanged != null)
                    OnDefaultValueChanged(selectedValue.Key);
            }
        }

        /// <summary>
        /// This is the live collection. Any item added here that is not a LogicValue makes the cast
        /// in the selection handler throw.
        /// </summary>
        public ComboBox.ObjectCollection Items
        {
            get { return cmbEditor.Items; }

        }
    }
}
