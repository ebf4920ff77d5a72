namespace JalvoVan.Std.Bom.Maps.UI
{
    partial class CopyMapperUI
    {
        private System.Windows.Forms.Label lblSelectSourceAttribute;
        private System.Windows.Forms.ComboBox cmbTargetAttributes;
        private System.Windows.Forms.ComboBox cmbSourceAttributes;
        private System.Windows.Forms.Label lblTargetAttribute;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblSelectSourceAttribute = new System.Windows.Forms.Label();
            this.cmbTargetAttributes = new System.Windows.Forms.ComboBox();
            this.cmbSourceAttributes = new System.Windows.Forms.ComboBox();
            this.lblTargetAttribute = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSelectSourceAttribute
            // 
            this.lblSelectSourceAttribute.Location = new System.Drawing.Point(8, 26);
            this.lblSelectSourceAttribute.Name = "lblSelectSourceAttribute";
            this.lblSelectSourceAttribute.Size = new System.Drawing.Size(100, 23);
            this.lblSelectSourceAttribute.TabIndex = 15;
            this.lblSelectSourceAttribute.Text = "Source Attribute:";
            // 
            // cmbTargetAttributes
            // 
            this.cmbTargetAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetAttributes.Location = new System.Drawing.Point(184, 50);
            this.cmbTargetAttributes.Name = "cmbTargetAttributes";
            this.cmbTargetAttributes.Size = new System.Drawing.Size(160, 21);
            this.cmbTargetAttributes.TabIndex = 13;
            this.cmbTargetAttributes.SelectedIndexChanged += new System.EventHandler(this.cmbTargetAttributes_SelectedIndexChanged);
            // 
            // cmbSourceAttributes
            // 
            this.cmbSourceAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceAttributes.Location = new System.Drawing.Point(8, 50);
            this.cmbSourceAttributes.Name = "cmbSourceAttributes";
            this.cmbSourceAttributes.Size = new System.Drawing.Size(160, 21);
            this.cmbSourceAttributes.TabIndex = 12;
            this.cmbSourceAttributes.SelectedIndexChanged += new System.EventHandler(this.cmbSourceAttributes_SelectedIndexChanged);
            // 
            // lblTargetAttribute
            // 
            this.lblTargetAttribute.Location = new System.Drawing.Point(184, 26);
            this.lblTargetAttribute.Name = "lblTargetAttribute";
            this.lblTargetAttribute.Size = new System.Drawing.Size(100, 23);
            this.lblTargetAttribute.TabIndex = 14;
            this.lblTargetAttribute.Text = "Target Attribute:";
            // 
            // CopyMapperUI
            // 
            this.Controls.Add(this.lblSelectSourceAttribute);
            this.Controls.Add(this.cmbTargetAttributes);
            this.Controls.Add(this.cmbSourceAttributes);
            this.Controls.Add(this.lblTargetAttribute);
            this.Name = "CopyMapperUI";
            this.Size = new System.Drawing.Size(352, 96);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
