/*
 * Shows an embedded splash image on a separate UI thread and holds progress-bar settings for COM
 * callers. Show maps a SplashBitmapNames value to a resource file name and loads the bitmap. It
 * then queues startSplash, which builds a SplashForm around this object, fills in default bar
 * geometry and runs a message loop. Show blocks on shownEvent until the form's Shown event fires,
 * then hands the image to the form through Invoke. After that, changes reach listeners only
 * through ProgressBarPropertiesChangedEvent, ParentWindowHandleChangedEvent and OnHideEvent. Hide
 * does nothing but raise OnHideEvent.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
    #region SplashScreen
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4DE1DA66-F187-456a-ABC1-E02A447D4580")]
    public class SplashScreen : _SplashScreen
    {
        #region ctor
        /// <summary>
        /// The file-name table is filled here so that Show can look names up. The bar geometry
        /// stays at zero so that startSplash substitutes its default placement. The colour and
        /// style values set here replace the field initializers.
        /// </summary>
        public SplashScreen()
        {
            this.splashFileNames = new Dictionary<SplashBitmapNames, string>();
            this.fillSplashFileNames();
            this.shownEvent = new AutoResetEvent(false);

            this.EnableProgressBar = true;

            this.ProgressBarX = 0;
            this.ProgressBarY = 0;
            this.ProgressBarHeight = 0;
            this.ProgressBarWidth = 0;
            this.ProgressBarPosition = 0;
            this.ProgressBarBorderColor = ProgressBarColor.White;
            this.ProgressBarBackColor = ProgressBarColor.BlueSky;
            this.ProgressBarTextColor = ProgressBarColor.White;
            this.ProgressBarStyle = ProgressBarStyles.Dash;
        }
        #endregion

        #region properties
        /// <summary>
        /// Only stored; setting it raises no event.
        /// </summary>
        [ComVisible(true)]
        [DispId(10)]
        public bool EnableProgressBar
        {
            get
            {
                return enableProgressBar;
            }
            set
            {

                enableProgressBar = value;
            }
        }
        /// <summary>
        /// The X, Y, Height and Width setters store the value without raising
        /// ProgressBarPropertiesChangedEvent, so changing them after Show announces nothing.
        /// </summary>
        [ComVisible(true)]
        [DispId(20)]
        public int ProgressBarX
        {
            get
            {
                return progressBarX;
            }
            set
            {

                progressBarX = value;
            }
        }
        [ComVisible(true)]
        [DispId(30)]
        public int ProgressBarY
        {
            get
            {
                return progressBarY;
            }
            set
            {

                progressBarY = value;
            }
        }
        [ComVisible(true)]
        [DispId(40)]
        public int ProgressBarHeight
        {
            get
            {
                return progressBarHeight;
            }
            set
            {

                progressBarHeight = value;
            }
        }
        [ComVisible(true)]
        [DispId(50)]
        public int ProgressBarWidth
        {
            get
            {
                return progressBarWidth;
            }
            set
            {

                progressBarWidth = value;
            }
        }
        /// <summary>
        /// Values are clamped to 0..100, for example 150 is stored as 100 and -5 as 0. The change
        /// event is then raised on every assignment, even when the stored value is unchanged.
        /// </summary>
        [ComVisible(true)]
        [DispId(60)]
        public int ProgressBarPosition
        {
            get
            {
                return progressBarPosition;
            }
            set
            {
                if (value > 100)
                {
                    progressBarPosition = 100;
                }
                else if (value < 0)
                {
                    progressBarPosition = 0;
                }
                else
                {
                    progressBarPosition = value;
                }

                if (ProgressBarPropertiesChangedEvent != null)
                {
                    EventArgs args = new EventArgs();
                    ProgressBarPropertiesChangedEvent(this, args);
                }

            }
        }
        /// <summary>
        /// Raised only by the ProgressBarPosition and ProgressBarCaption setters.
        /// </summary>
        public event EventHandler ProgressBarPropertiesChangedEvent;
        [ComVisible(true)]
        [DispId(70)]
        public ProgressBarColor ProgressBarBackColor
        {
            get
            {
                return progressBarBackColor;
            }
            set
            {

                progressBarBackColor = value;
            }
        }
        [ComVisible(true)]
        [DispId(80)]
        public ProgressBarColor ProgressBarBorderColor
        {
            get
            {
                return progressBarBorderColor;
            }
            set
            {

                progressBarBorderColor = value;
            }
        }
        [ComVisible(true)]
        [DispId(90)]
        public string ProgressBarCaption
        {
            get
            {
                return progressBarCaption;
            }
            set
            {

                // Any string, including null, is stored, and the change event follows every
                // assignment.
                progressBarCaption = value;
                if (ProgressBarPropertiesChangedEvent != null)
                {
                    EventArgs args = new EventArgs();
                    ProgressBarPropertiesChangedEvent(this, args);
                }
            }
        }
        [ComVisible(true)]
        [DispId(100)]
        public ProgressBarColor ProgressBarTextColor
        {
            get
            {
                return progressBarTextColor;
            }
            set
            {

                progressBarTextColor = value;
            }
        }
        [ComVisible(true)]
        [DispId(110)]
        public ProgressBarStyles ProgressBarStyle
        {
            get
            {
                return progressBarStyle;
            }
            set
            {

                progressBarStyle = value;
            }
        }
        #endregion

        #region funcs
        /// <summary>
        /// Sets the four geometry properties; none of them raises an event. If it is called before
        /// Show with nonzero values, startSplash keeps them instead of its defaults.
        /// </summary>
        [ComVisible(true)]
        [DispId(120)]
        public void SetProgressLocation(int X, int Y, int Width, int Height)
        {
            ProgressBarX = X;
            ProgressBarY = Y;
            ProgressBarWidth = Width;
            ProgressBarHeight = Height;
        }
        [ComVisible(true)]
        [DispId(130)]
        public void StepProgress(int Count)
        {
            // Goes through the clamping setter, so from 80 a step of 30 gives 110 and is stored as
            // 100. Negative counts step back down to 0 at the lowest.
            ProgressBarPosition += Count;
        }

        /// <summary>
        /// Runs on a thread-pool thread, which becomes the splash form's UI thread. It sets
        /// frmSplash, which Show reads after the wait.
        /// </summary>
        private void startSplash(object objParam)
        {

            Image img = (Image)objParam;

            frmSplash = new SplashForm(this);
            // Only 32-bit ARGB images are treated as semi-transparent; a 24-bit image, for
            // example, is not.
            frmSplash.IsSemiTrasparent = (img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            frmSplash.Size = img.Size;

            AssemblyCopyrightAttribute assmCpyrtAtr = (AssemblyCopyrightAttribute)
                Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            frmSplash.CopyrightInformation = assmCpyrtAtr.Copyright;

            // With the coordinates still at their zero defaults, the bar is placed near the
            // bottom-right corner. For a 400x300 image: width 182, X = 400 - 182 - 5 = 213, height
            // 8, Y = 300 - 8 - 23 = 269.
            if (this.ProgressBarX == 0 && this.ProgressBarX == 0 && this.ProgressBarHeight == 0 && this.ProgressBarWidth == 0)
            {
                this.ProgressBarWidth = 182;
                this.ProgressBarX = frmSplash.Width - this.ProgressBarWidth - 5;
                this.ProgressBarHeight = 8;
                this.ProgressBarY = frmSplash.Height - this.ProgressBarHeight - 23;
            }

            // The handler is attached before Application.Run, so the first Shown event is caught
            // and Show is released.
            frmSplash.Shown += new EventHandler(frmSplash_Shown);

            // Blocks this pool thread in the form's message loop for as long as the form stays
            // open.
            Application.Run(frmSplash);

        }

        void frmSplash_Shown(object sender, EventArgs e)
        {
            shownEvent.Set();
        }

        [ComVisible(true)]
        [DispId(140)]
        public void Show(SplashBitmapNames splashBitmapName)
        {
            try
            {
                if (frmSplash == null)
                {
                    Assembly asm = Assembly.GetExecutingAssembly();
                    string fileName = GetSplashBitmapName(splashBitmapName);
                    // The file names begin with a dot, so the result is the namespace plus the
                    // file name, for example
                    // "JalvoVan.Std.Windows.Forms.SplashScreen.Images.Export_splash.png".
                    Stream strm = asm.GetManifestResourceStream(IMAGES_NAME_SPACE + fileName);
                    Image img = new Bitmap(strm);

                    // Reset before queuing, so a leftover signal cannot release the wait before
                    // the new form is shown.
                    shownEvent.Reset();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(startSplash), img);
                    shownEvent.WaitOne();
                    if (frmSplash != null)
                    {
                        // Invoke passes the image to the form's first-shown handler on the splash
                        // thread.
                        frmSplash.Invoke(frmSplash.dlgFirstShown, img);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures such as a missing resource stream, an unmapped enum value or a bad
                // image are shown in a message box instead of being thrown back to the caller.
                MessageBox.Show(null, ex.Message, "JalvoVan Splash", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        [ComVisible(true)]
        [DispId(150)]
        public void Hide()
        {
            try
            {
                if (OnHideEvent != null)
                {
                    EventArgs args = new EventArgs();
                    OnHideEvent(this, args);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(null, ex.Message, "JalvoVan Splash", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region "Activate(form) for Client Form"


        [ComVisible(true)]
        [DispId(160)]
        public long ParentWindowHandle
        {
            get
            {
                return this.parentWindowHandle;
            }
            set
            {
                this.parentWindowHandle = value;
                if (ParentWindowHandleChangedEvent != null)
                {
                    EventArgs args = new EventArgs();
                    ParentWindowHandleChangedEvent(this, args);
                }

            }
        }


        /// <summary>
        /// Each of the 29 SplashBitmapNames members gets exactly one entry. Adding a second entry
        /// for the same key would make Add throw ArgumentException from the constructor. Each name
        /// starts with a dot so that it can be appended directly to IMAGES_NAME_SPACE.
        /// </summary>
        private void fillSplashFileNames()
        {
            this.splashFileNames.Add(SplashBitmapNames.SmartBox, ".SmartBOX_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.JalvoVan, ".JalvoVanEnterpriseSplash.png");
            this.splashFileNames.Add(SplashBitmapNames.BOM, ".JALVOVAN-BOM_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.BOMConsolidationWizard, ".JALVOVAN-BOM Consolidation Wizard_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.DataModelDesigner, ".JALVOVAN-Data Model Designer_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.DataModelPropagator, ".Data Model Propagator_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.DBSiteManager, ".DB Site Manager_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.DefaultValues, ".Default Values_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.Export, ".Export_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.FlowChartDesigner, ".Flowchart Designer_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.FormDesigner, ".Form Designer_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.GatewayIntegrationManager, ".JALVOVAN-Gateway Integration Manager_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.Import, ".Import_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.IntegrationToolsSetup, ".Integration Tools Setup_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.LifecycleRulesSetup, ".Lifecycle Rules Setup_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.MenuEditor, ".Menu Editor_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.TranslationUtility, ".Translation Utility_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.ScriptMaintenance, ".Script Maintenance_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.JalvoVanIntegration, ".JALVOVAN-Integration.png");
            this.splashFileNames.Add(SplashBitmapNames.WorkFlowManager, ".Workflow Manager_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.DatabaseUpgrade, ".Database Upgrade_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.WebFormDesigner, ".Web Form Designer_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.SharedWorkspaceManager, ".ST-Shared Workspace Manager.png");
            this.splashFileNames.Add(SplashBitmapNames.DatabaseConnectionManager, ".Database Connection Manager_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.GatewayAdapterManager, ".JALVOVAN-Gateway Adapter Manager_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.CopyToolMappingUtility, ".CopyMappingUtility_splash.png");
            this.splashFileNames.Add(SplashBitmapNames.AdminConsole, ".Administration Console.png");
            this.splashFileNames.Add(SplashBitmapNames.JobServer, ".Job_server-Appli-splash_Admin25.png");
            this.splashFileNames.Add(SplashBitmapNames.BatchConverter, ".Batch Converter.png");
        }

        private string GetSplashBitmapName(SplashBitmapNames SplashBitmapName)
        {
            // The indexer throws KeyNotFoundException for a value with no entry, for example an
            // out-of-range integer from a COM caller. Show catches it.
            return this.splashFileNames[SplashBitmapName];
        }

        #endregion

        #region fields
        public const string IMAGES_NAME_SPACE = "JalvoVan.Std.Windows.Forms.SplashScreen.Images";
        Dictionary<SplashBitmapNames, string> splashFileNames;
        /// <summary>
        /// Set by frmSplash_Shown on the splash thread and waited on by Show on the calling thread.
        /// </summary>
        AutoResetEvent shownEvent;
        public event EventHandler OnHideEvent;
        SplashForm frmSplash;
        private bool enableProgressBar;
        public event EventHandler ParentWindowHandleChangedEvent;
        private int progressBarX;
        private int progressBarY;
        private int progressBarHeight;
        private int progressBarWidth;
        private int progressBarPosition;
        /// <summary>
        /// These initializers run before the constructor, which then sets the back colour to
        /// BlueSky and the border colour to White.
        /// </summary>
        private ProgressBarColor progressBarBackColor = ProgressBarColor.Yellow;
        private ProgressBarColor progressBarBorderColor = ProgressBarColor.White;
        private string progressBarCaption;
        private ProgressBarColor progressBarTextColor;
        private ProgressBarStyles progressBarStyle;
        private long parentWindowHandle;
        #endregion
    }
    #endregion

    #region enums
    /// <summary>
    /// COM callers pass these as integers by position (Black = 0 up to BlueSky = 7), so inserting
    /// or reordering members changes what existing callers select.
    /// </summary>
    [Guid("B701B7FD-C2D9-49fb-9113-4D0DDE910FBE")]
    [ComVisible(true)]
    public enum ProgressBarColor : int
    {
        Black,
        Blue,
        Gray,
        Yellow,
        White,
        Red,
        Green,
        BlueSky
    }
    [Guid("1FCF2F22-6943-42c5-BC63-9CDE0A62AEED")]
    [ComVisible(true)]
    public enum ProgressBarStyles : int
    {
        Flat,
        Dash
    }
    /// <summary>
    /// The file-name table is keyed by member, so its order does not matter. The numbers here do
    /// matter, though: SmartBox is 0 and BatchConverter is 28, and COM callers send these integers.
    /// </summary>
    [Guid("ECD957E4-0012-4118-B229-5A65B52081D4")]
    [ComVisible(true)]
    public enum SplashBitmapNames : int
    {
        SmartBox,
        JalvoVan,
        DataModelPropagator,
        DBSiteManager,
        DefaultValues,
        Export,
        FlowChartDesigner,
        FormDesigner,
        Import,
        IntegrationToolsSetup,
        LifecycleRulesSetup,
        MenuEditor,
        TranslationUtility,
        ScriptMaintenance,
        BOMConsolidationWizard,
        BOM,
        DataModelDesigner,
        GatewayIntegrationManager,
        JalvoVanIntegration,
        WorkFlowManager,
        DatabaseUpgrade,
        WebFormDesigner,
        SharedWorkspaceManager,
        DatabaseConnectionManager,
        GatewayAdapterManager,
        CopyToolMappingUtility,
        AdminConsole,
        JobServer,
        BatchConverter
    }

    #endregion
}
