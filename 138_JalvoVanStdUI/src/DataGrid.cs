using System.Windows.Forms;

namespace JalvoVan.Std.UI
{
	/// <summary>
    /// Overridden DataGrid supporting disabling deleting via Delete button.
	/// </summary>
	public class DataGrid : System.Windows.Forms.DataGrid
	{
        private bool useDeleteKey;
    
		private System.ComponentModel.Container components = null;

		//the actual windows messages
        private int WM_KEYDOWN = 0x100;
        private int WM_KEYUP = 0x101;

        /// <summary>
        /// Initializes a new instance of DataGrid. 
        /// </summary>
        public DataGrid()
		{
			InitializeComponent();		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Gets or sets value indicating whether supporting deleting via Delete button.
        /// </summary>
        public bool UseDeleteKey
        {
            get { return useDeleteKey; }
            set { useDeleteKey = value; }
        }

        /// <summary>
        /// Process Command Key
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="keyData">Key Pressed</param>
        /// <returns>Returns value indicating whether key is sent to next control in chain.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Extract the WParam which holds which key
            System.Windows.Forms.Keys keycode = (Keys)((int)msg.WParam & 0xFFFF);

            // Only key down and key up messages are filtered; other messages, including WM_CHAR,
            // pass straight to the base.
            if(msg.Msg == WM_KEYDOWN || msg.Msg == WM_KEYUP)
            {
                //We are only interested in the DOWN and UP key events
                if(keycode == System.Windows.Forms.Keys.Delete) // If the key is delete
                {
                    // When UseDeleteKey is false, returning true marks Delete as handled so the
                    // grid never deletes the row; when true, the base grid handles it as usual.
                    return !useDeleteKey || base.ProcessCmdKey(ref msg,keyData);
                }
            }
            return base.ProcessCmdKey(ref msg,keyData);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
