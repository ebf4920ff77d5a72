using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    /// <summary>
    /// Extended PictureBox, adds MouseOverImage, Click/NormalImage
    /// </summary>
    public class PictureBox : System.Windows.Forms.PictureBox
    {
        private Image m_Image;
        private Image m_MouseOverImage;
        private Image m_ClickImage;

        private IContainer components;

        public PictureBox()
        {
            InitializeComponent();
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            // The designer-set Image is captured once here as the resting image; MouseLeave always
            // restores it, even after a click.
            m_Image = Image;
            // Sizes the control to the resting image when one has been assigned.
            if (m_Image != null)
                this.Size = m_Image.Size;
        }

        protected override void OnClick(System.EventArgs e)
        {
            // The click image stays until the mouse leaves.
            base.OnClick(e);

            //  If ClickImage as been assigned, set that as the current Image
            if (m_ClickImage != null)
                this.Image = m_ClickImage;
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            //  If MouseOverImage as been assigned, set that as the current Image
            if (m_MouseOverImage != null)
                this.Image = m_MouseOverImage;
        }

        /// <summary>
        /// Restores the resting image whether the hover or the click image was showing.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            //  Set the current Image to default
            this.Image = m_Image;
        }

        [Browsable(true)]
        public Image MouseOverImage
        {
            get
            {
                return m_MouseOverImage;
            }
            set
            {
                m_MouseOverImage = value;
            }
        }

        [Browsable(true)]
        public Image ClickImage
        {
            get
            {
                return m_ClickImage;
            }
            set
            {
                m_ClickImage = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
