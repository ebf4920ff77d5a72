/*
 * Shows a modal, always-on-top dialog with an icon, a multiline message and buttons created at run
 * time from SmButton values. Start sets the icon, clears buttons left from an earlier call, adds
 * the new ones and returns the DialogResult of the button that closed the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace JalvoVan.Std.Solutions.JobServer
{
    public class frmMsgBox : System.Windows.Forms.Form
    {
        private enum MessageTypes
        {
            JobServerMessage,
            NLSMessage
        }

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.PictureBox pibMessageSign;
        private System.Windows.Forms.TextBox txtMessage;
        private System.ComponentModel.IContainer components;

        #region - Standard Components -
        public frmMsgBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Run-time buttons belong to Controls and are disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region - Windows Code -
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMsgBox));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pibMessageSign = new System.Windows.Forms.PictureBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pibMessageSign
            // 
            this.pibMessageSign.Location = new System.Drawing.Point(20, 10);
            this.pibMessageSign.Name = "pibMessageSign";
            this.pibMessageSign.Size = new System.Drawing.Size(32, 32);
            this.pibMessageSign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pibMessageSign.TabIndex = 1;
            this.pibMessageSign.TabStop = false;
            // 
            // txtMessage
            // 
            this.txtMessage.AutoSize = false;
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.Location = new System.Drawing.Point(20, 50);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(440, 120);
            this.txtMessage.TabIndex = 2;
            this.txtMessage.TabStop = false;
            this.txtMessage.Text = "";
            // 
            // frmMsgBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 215);
            this.ControlBox = false;
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.pibMessageSign);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMsgBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JalvoVan";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region - Functions -
        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="messageDegree"></param>
        /// <param name="Message"></param>
        /// <param name="ButtonNames"></param>
        /// <returns></returns>
        public DialogResult Start(
            csUtil.MessageDegree messageDegree, //Message level [1-6]
            string Message, //Message to be displayed
            params SmButton[] ButtonNames) //Button names
        {
            // The degree's integer value indexes imageList, so the image list needs an entry for
            // every degree passed in.
            csUtil util = new csUtil();

            //Setting the image level
            pibMessageSign.Image = imageList.Images[(int)messageDegree];

            //Setting the Message
            txtMessage.Text = Message;


            //Removing all buttons
            RemoveButtons();

            //Setting the buttons
            AddButtons(ButtonNames);

            //Opening the message box
            this.ShowDialog();

            //Getting the result
            return DialogResult;
        }

        /// <summary>
        /// Set the buttons to the current message box
        /// </summary>
        /// <param name="ButtonNames"></param>
        /// <returns></returns>
        private bool AddButtons(params SmButton[] ButtonNames)
        {
            csTranslator translator = new csTranslator();
            // Buttons are laid out from the right edge leftwards, 20 pixels apart: with a width of
            // 480 the first button gets Left 400 and the second 320, so the first array item ends
            // up rightmost.
            int curLeft = this.Width;
            foreach (SmButton button in ButtonNames)
            {
                Button btnCurr = new Button();
                btnCurr.Width = 60;
                btnCurr.Height = 30;

                // Centers the button in the space under the text box: with a Height of 250 the gap
                // (250 - 50 - 120 - 30) / 2 is 25 and Top is 250 - 30 - 25 = 195.
                btnCurr.Top = this.Height - btnCurr.Height - (this.Height - txtMessage.Top - txtMessage.Height - btnCurr.Height) / 2;

                btnCurr.Name = "btn" + button.Text;
                if (Globals.SmGlobalSession != null)
                {
                    // The text is both the lookup key and the fallback caption; without a global
                    // session it is shown as given.
                    btnCurr.Text = translator.GetButtonCaption(button.Text, button.Text);
                }
                else
                {
                    btnCurr.Text = button.Text;
                }
                btnCurr.Left = curLeft - btnCurr.Width - 20;
                curLeft = btnCurr.Left;
                // A DialogResult other than None makes a click close the modal dialog and become
                // Start's return value.
                btnCurr.DialogResult = button.Result;
                this.Controls.Add(btnCurr);
            }
            return true;
        }

        private void RemoveButtons()
        {
            // Walks backwards because each Remove shifts the indexes of later controls.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Control ctlCurr = this.Controls[i];
                // Only controls whose runtime type is named exactly Button are removed, so the
                // text box and picture box stay.
                if (ctlCurr.GetType().Name == "Button")
                {
                    ctlCurr.Visible = false;
                    this.Controls.Remove(ctlCurr);
                }
            }
        }
        #endregion
    }//class
}
