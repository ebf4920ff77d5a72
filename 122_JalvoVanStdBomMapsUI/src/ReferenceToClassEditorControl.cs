/*
 * Shows a DevExpress lookup list of references for an attribute and displays each entry's Text.
 * When the selection changes, it sends the entry's ID through OnDefaultValueChanged. The list
 * comes from the IReferenceFactory passed to the constructor. The lookup has no columns, members
 * or data until Setup runs. The DisplayMember, ValueMember and DataSource properties read back
 * what Setup configured.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

    public class ReferenceToClassEditorControl : UserControl, IEditorControlUI
    {
        private readonly IReferenceFactory referenceFactory;
        private LookUpEdit lookUpEdit;
	    private System.ComponentModel.Container components;

        public ReferenceToClassEditorControl(IReferenceFactory referenceFactory)
        {
            this.referenceFactory = referenceFactory;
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

        public object DisplayMember
        {
            get { return lookUpEdit.Properties.DisplayMember; }
        }

        public object ValueMember
        {
            get { return lookUpEdit.Properties.ValueMember; }
        }

        public object DataSource
        {
            get { return lookUpEdit.Properties.DataSource; }
        }

		private void InitializeComponent()
		{
            this.lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize) (this.lookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEdit
            // 
            this.lookUpEdit.Dock = DockStyle.Fill;
            this.lookUpEdit.Location = new System.Drawing.Point(0, 0);
            this.lookUpEdit.Name = "lookUpEdit";
            this.lookUpEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.lookUpEdit.Properties.Buttons.AddRange(
                new[] {new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEdit.Size = new System.Drawing.Size(152, 24);
            this.lookUpEdit.TabIndex = 0;
            this.lookUpEdit.EditValueChanged +=
                new System.EventHandler(this.lookUpEdit_EditValueChanged);
            // 
            // ReferenceToClassEditorControl
            // 
            this.Controls.Add(this.lookUpEdit);
            this.Name = "ReferenceToClassEditorControl";
            this.Size = new System.Drawing.Size(152, 24);
            ((System.ComponentModel.ISupportInitialize) (this.lookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public void Setup(IAttributeDefinition attributeDefinition)
        {
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Text", 20, string.Empty));

            lookUpEdit.Properties.DisplayMember = "Text";
            // With ID as the value member, EditValue holds the selected reference's ID, and that
            // is what the change event sends.
            lookUpEdit.Properties.ValueMember = "ID";

            // The returned list must not be null, because its Count is read directly below.
            var references = this.referenceFactory.GetReferenceList(attributeDefinition);
            lookUpEdit.Properties.DataSource = references;

            // With an empty list nothing is preselected, so Setup raises no change event from
            // here.
            if (references.Count > 0)
            {
                lookUpEdit.ItemIndex = 0;
            }
        }

        #endregion

        private void lookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (OnDefaultValueChanged != null)
                OnDefaultValueChanged(lookUpEdit.EditValue);
        }
    }
}
