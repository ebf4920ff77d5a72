/*
 * Holds the system, public and private view collections for navigation, next to the navigation
 * manager given at construction. The three collections start null and are filled only by whoever
 * assigns them through the setters; this class does no loading itself. Fixed string ids name the
 * predefined views.
 */
namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
    /// <summary>
    /// Class for navigation views implementation
    /// </summary>
    public class NavaigationViews : INavaigationViews
    {
        //predifined views ids
        public const string DesktopObjectsViewId = "1";
        public const string BottomUpViewId = "2";
        public const string GeneralViewId = "3";
        public const string TopDownViewId = "4";
        public const string DesignViewId = "5";
        public const string PgmTasksViewId = "6";
        public const string FlowProcessViewId = "7";

        /// <summary>
        /// Exposed only internally through NavigationManager; the constructor stores it without a
        /// null check.
        /// </summary>
        private INavigationManager navigationManager;
        private IViewCollection systemViews;
        private IViewCollection publicViews;
        private IViewCollection privateViews;

        public NavaigationViews(INavigationManager navigationManager)
        {
            this.navigationManager = navigationManager;
        }
        internal INavigationManager NavigationManager
        {
            get
            {
                return this.navigationManager;
            }
        }

        #region INavaigationViews Members

        /// <summary>
        /// Each setter stores the given reference as is, with no copy or null check, so the caller
        /// and this object share one collection.
        /// </summary>
        public IViewCollection SystemViews
        {
            get
            {
                return this.systemViews;
            }
            set
            {
                this.systemViews = value;
            }
        }

        public IViewCollection PublicViews
        {
            get
            {
                return this.publicViews;
            }
            set
            {
                this.publicViews = value;
            }
        }

        public IViewCollection PrivateViews
        {
            get
            {
                return this.privateViews;
            }
            set
            {
                this.privateViews = value;
            }
        }
        #endregion
    }

}
