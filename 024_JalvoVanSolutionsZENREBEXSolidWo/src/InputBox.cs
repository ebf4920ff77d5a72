/*
 * Modal text-entry dialog. Show sets the caption, the prompt and the starting text, runs
 * ShowDialog, and returns whatever is in the text box once the form closes. OK only hides the
 * form, so the same instance can be shown again and again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalvoVan.Solutions.ZENREBEX.SolidWorks
{
	public class InputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox tbInput;
		private System.Windows.Forms.Label  lblPrompt;
        private ZENREBEXJalvoVanUtil mZENREBEXJalvoVanUtil;

		private System.ComponentModel.Container components;

		public InputBox()
		{		
            mZENREBEXJalvoVanUtil = new ZENREBEXJalvoVanUtil();
			InitializeComponent();
            // This must come after InitializeComponent, because btnOk is created there. The
            // designer text "OK" is passed as the fallback caption.
            btnOk.Text = mZENREBEXJalvoVanUtil.GetControlCaption(mZENREBEXJalvoVanUtil.StdControlNameSpaceURI, btnOk.Name, btnOk.Text);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		 #region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.btnOk = new System.Windows.Forms.Button();
            this.tbInput = new System.Windows.Forms.TextBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(218, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbInput
            // 
            this.tbInput.Location = new System.Drawing.Point(13, 96);
            this.tbInput.Name = "tbInput";
            this.tbInput.Size = new System.Drawing.Size(280, 20);
            this.tbInput.TabIndex = 8;
            this.tbInput.Text = "";
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(13, 16);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(280, 65);
            this.lblPrompt.TabIndex = 7;
            this.lblPrompt.Text = "Prompt";
            // 
            // InputBox
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(306, 167);
            this.ControlBox = false;
            this.Controls.Add(this.tbInput);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Short Description";
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		public String Show( String prompt, String caption, String input )
		{
			this.Text = caption;
			lblPrompt.Text = prompt;
			tbInput.Text = input;
			this.ActiveControl = tbInput;
			// With no control box, OK or Enter (OK is the AcceptButton) closes the dialog; both
			// hide the form, which ends ShowDialog.
			this.ShowDialog();
			
			// The text is returned whatever way the dialog closed; no cancel result exists.
			return( tbInput.Text );
		}

		private void label1_Click(object sender, System.EventArgs e)
		{

		}

		private void lblPrompt_Click(object sender, System.EventArgs e)
		{

		}
				
		private void InputBox_Load(object sender, System.EventArgs e)
		{
			
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
