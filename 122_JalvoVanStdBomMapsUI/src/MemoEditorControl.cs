/*
 * Wraps a DevExpress MemoEdit for multi-line default values. Each time the memo's EditValue
 * changes, it forwards that EditValue to OnDefaultValueChanged. Setup leaves the editor untouched.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

	public class MemoEditorControl : UserControl, IEditorControlUI
	{
	    private MemoEdit memoEdit;
	    private System.ComponentModel.Container components;

        public MemoEditorControl()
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
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEdit
            // 
            this.memoEdit.Dock = DockStyle.Fill;
            this.memoEdit.Location = new System.Drawing.Point(0, 0);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Size = new System.Drawing.Size(152, 24);
            this.memoEdit.TabIndex = 0;
            this.memoEdit.EditValueChanged +=
                new System.EventHandler(this.memoEdit_EditValueChanged);
            // 
            // MemoEditorControl
            // 
            this.Controls.Add(this.memoEdit);
            this.Name = "MemoEditorControl";
            this.Size = new System.Drawing.Size(152, 24);
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public void Setup(IAttributeDefinition attributeDefinition)
        {
        }

        #endregion

        private void memoEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (OnDefaultValueChanged != null)
                OnDefaultValueChanged(memoEdit.EditValue);
        }
    }
}
