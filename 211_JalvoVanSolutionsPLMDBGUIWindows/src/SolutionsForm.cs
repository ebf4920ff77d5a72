using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalvoVan.Solutions.PLMDB.GUI.Windows
{
    /// <summary>
    /// The dialog of a PLMDB utility: a banner with the instructions on top, the utility's controls
    /// in the main panel, a side image, and Help/Cancel in the button bar (the utility adds its own).
    /// </summary>
    public class SolutionsForm : XtraForm
    {
        protected PanelControl pnScreenInstructions;
        protected LabelControl lblInstructionHeader;
        protected LabelControl lblInstructions;
        protected PictureBox pnIcon;
        protected PanelControl pnMain;
        protected PictureBox pbImage;
        protected PanelControl pnButtonContainer;
        protected SimpleButton btnHelp;
        protected SimpleButton btnCancel;

        public SolutionsForm()
        {
            InitializeComponent();
        }

        public SolutionsForm(string sHomeDirectory) : this()
        {
            InitializeGraphics(sHomeDirectory);
        }

        /// <summary>The instruction text under the banner.</summary>
        public LabelControl Instructions { get { return lblInstructions; } }

        /// <summary>Loads the form's icon and banners from the PLM home directory.</summary>
        protected virtual void InitializeGraphics(string sHomeDirectory) { }

        /// <summary>
        /// Sets the form's Icon or the Image of the target from the file home directory plus
        /// relative path; a missing file leaves the image as it is.
        /// </summary>
        protected void InitializeImage(object oObject, string sHomeDirectory, string sRelativePath)
        {
            string sImageFilePath = sHomeDirectory + sRelativePath;
            if (!File.Exists(sImageFilePath)) return;
            bool bForm = oObject == this;
            oObject.GetType().InvokeMember(bForm ? "Icon" : "Image", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, oObject,
                new object[] { bForm ? new Icon(sImageFilePath) : new Bitmap(sImageFilePath) });
        }

        /// <summary>
        /// Replaces the images of the list (one a class kind) by Icons\PLMDB_ClassType{index}.png of
        /// the PLM home directory where there is such a file.
        /// </summary>
        protected void InitializeImages(string sHomeDirectory, ImageList oImageList)
        {
            for (int i = 0; i < oImageList.Images.Count; i++)
            {
                string sImageFilePath = sHomeDirectory + @"\Icons\PLMDB_ClassType" + i + ".png";
                if (File.Exists(sImageFilePath)) oImageList.Images[i] = new Bitmap(sImageFilePath);
            }
        }

        void InitializeComponent()
        {
            pnScreenInstructions = new PanelControl { Dock = DockStyle.Top, Height = 70, Name = "pnScreenInstructions" };
            lblInstructionHeader = new LabelControl { Location = new Point(12, 8), AutoSize = true, Name = "lblInstructionHeader" };
            lblInstructions = new LabelControl { Location = new Point(12, 32), Size = new Size(480, 34), Name = "lblInstructions" };
            pnIcon = new PictureBox { Dock = DockStyle.Right, Width = 64, SizeMode = PictureBoxSizeMode.CenterImage, Name = "pnIcon" };
            pnScreenInstructions.Controls.AddRange(new Control[] { pnIcon, lblInstructionHeader, lblInstructions });
            pbImage = new PictureBox { Dock = DockStyle.Left, Width = 60, Name = "pbImage" };
            pnMain = new PanelControl { Dock = DockStyle.Fill, Name = "pnMain" };
            pnButtonContainer = new PanelControl { Dock = DockStyle.Bottom, Height = 42, Name = "pnButtonContainer" };
            btnCancel = new SimpleButton { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(436, 9), Size = new Size(75, 23), DialogResult = DialogResult.Cancel, Name = "btnCancel", Text = "PLMBTNSOLUTIONSFORM.CANCEL" };
            btnHelp = new SimpleButton { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(517, 9), Size = new Size(75, 23), Name = "btnHelp", Text = "PLMBTNSOLUTIONSFORM.HELP" };
            // The dialogs' size before the bars are docked, so the buttons anchored in them (the utilities' too) keep their places.
            ClientSize = new Size(604, 435);
            Controls.AddRange(new Control[] { pnMain, pbImage, pnButtonContainer, pnScreenInstructions });
            pnButtonContainer.Controls.AddRange(new Control[] { btnCancel, btnHelp });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
