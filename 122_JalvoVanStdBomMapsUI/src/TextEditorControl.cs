/*
 * Provides a single-line text box for a default value and raises OnDefaultValueChanged with the
 * full text after each change. Setup does nothing. Derived classes reach the text box through
 * DefaultValueTextBox.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

	public class TextEditorControl : UserControl, IEditorControlUI
	{
	    private TextBox txtDefaultValue;
	    private System.ComponentModel.Container components;

        public TextEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets a derived class read or restyle the text box. Any text it sets still goes through
        /// TextChanged and raises the event.
        /// </summary>
        protected TextBox DefaultValueTextBox
        {
            get { return txtDefaultValue; }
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
            this.txtDefaultValue = new TextBox();
            this.SuspendLayout();
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.Dock = DockStyle.Fill;
            this.txtDefaultValue.Location = new System.Drawing.Point(0, 0);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.Size = new System.Drawing.Size(152, 20);
            this.txtDefaultValue.TabIndex = 0;
            this.txtDefaultValue.Text = "";
            this.txtDefaultValue.TextChanged +=
                new System.EventHandler(this.txtDefaultValue_TextChanged);
            // 
            // TextEditorControl
            // 
            this.Controls.Add(this.txtDefaultValue);
            this.Name = "TextEditorControl";
            this.Size = new System.Drawing.Size(152, 24);
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public void Setup(IAttributeDefinition attributeDefinition)
        {
        }

        #endregion

        private void txtDefaultValue_TextChanged(object sender, EventArgs e)
        {
            if (OnDefaultValueChanged != null)
                OnDefaultValueChanged(txtDefaultValue.Text);
        }
    }
}
