namespace JalvoVan.Std.Applications.CATIAIntegration.Constants.Nls
{
    /// <summary>
    /// A class holding the string constants of the NLS keys used by the CATIAIntegration project.
    /// </summary>
    public class Namespaces
    {
        #region Namespace Definition

        /// <summary>
        /// Represents the CATIA light resource container namespace.
        /// </summary>
        protected internal const string CATIALightNamespace = "jalvovan.std.NLS.Controls.AddOn.CatiaLight";

        /// <summary>
        /// Represents the CATIA resource container namespace.
        /// </summary>
        protected internal const string CATIANamespace = "jalvovan.std.NLS.Controls.AddOn.Catia";

        /// <summary>
        /// Represents a web editor resource container namespace.
        /// </summary>
        protected internal const string WEDNamespace = "jalvovan.std.NLS.Controls.WebEditor";

        /// <summary>
        /// Represents a controls resource container namespace.
        /// </summary>
        protected internal const string ControlsNamespace = "jalvovan.std.NLS.Controls";

        #endregion
    }

    /// <summary>
    /// A class holding string constants for the CATIA common keys.
    /// </summary>
    public class CommonKey
    {
        /// <summary>
        /// NLS keys. Each key is paired with the CommonValue of the same name, which serves as its
        /// fallback text.
        /// </summary>
        public const string InsertComponent = "LBLINSERTCOMPONENT";

        public const string FindComponent = "LBLFINDCOMPONENT";

        public const string ReplaceComponent = "LBLREPLACECOMPONENT";

        public const string Save = "LBLSAVE"; 
        
        public const string ConnectTo = "LBLCONNECTTO";

        public const string Selector = "LBLSELECTOR";

        public const string Open = "LBLOPEN";
        
        public const string ReplaceWithSelectedRevision = "LBLREPLACEWITHSELECTEDREVISION";

        public const string SelectorHelp = "LBLSELECTORHELP";

        public const string Forward = "LBLFORWARD";

        public const string OpenWith = "LBLOPENWITH";

        /// <summary>
        /// The paired value, "Leading {0}", takes one format argument.
        /// </summary>
        public const string Leading = "LBLLEADING";

        public const string ProjectBrowser = "LBLPROJECTBROWSER";

        public const string Next = "LBLNEXT";

        public const string Previous = "LBLPREVIOUS";

        public const string SaveAs = "LBLSAVEAS";

        public const string AddToDesktop = "LBLADDTODESKTOP";

        /// <summary>
        /// SaveFileName, LinkToProject and LinkToFolder have values with a {0} placeholder, so they
        /// need one argument when formatted.
        /// </summary>
        public const string SaveFileName = "LBLSAVEFILENAME";
        
        public const string LinkToProject = "LBLLINKTOPROJECT";

        public const string LinkToFolder = "LBLLINKTOFOLDER";

        public const string ProjectManager = "LBLPROJECTMANAGER";
    }

    /// <summary>
    /// A class holding string constants for the CATIA common values.
    /// </summary>
    public class CommonValue
    {
        /// <summary>
        /// Default English texts, one for each CommonKey of the same name.
        /// </summary>
        public const string InsertComponent = "Insert Component";

        public const string FindComponent = "Find Component";

        public const string ReplaceComponent = "Replace Component";

        public const string Save = "Save"; 
        
        public const string ConnectTo = "Connect To";

        public const string Selector = "Selector";

        public const string Open = "Open";
        
        public const string ReplaceWithSelectedRevision = "Replace With Selected Revision";

        /// <summary>
        /// The value names the product; the text is shown to the user as it stands.
        /// </summary>
        public const string SelectorHelp = "Please select an object to connect the added components to Jalvovan.";

        public const string Forward = "Forward";

        public const string OpenWith = "Open With...";

        /// <summary>
        /// The {0} placeholder is filled in when the message is formatted.
        /// </summary>
        public const string Leading = "Leading {0}";

        public const string ProjectBrowser = "Project Browser";

        public const string Next = "Next";

        public const string Previous = "Previous";

        public const string SaveAs = "Save As";

        public const string AddToDesktop = "Add to desktop";

        public const string SaveFileName = "File name: {0}";

        public const string LinkToProject = "Link to project: {0}";

        public const string LinkToFolder = "Link to folder: {0}";

        public const string ProjectManager = "Project Manager";
    }

    /// <summary>
    /// A class holding the string constants of the help message keys used by the CATIAIntegration project.
    /// </summary>
    public class HelpMessageKey
    {
    }

    /// <summary>
    /// A class holding the string constants of the help message values used by the CATIAIntegration project.
    /// </summary>
    public class HelpMessageValue
    {
    }
}
