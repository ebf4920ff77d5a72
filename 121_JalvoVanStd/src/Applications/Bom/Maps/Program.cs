/*
 * Starts the Copy Tool Mapping Utility. Main enables visual styles, creates the session through
 * JalvoVanMappingApplicationBuilder with a new engine and an INI file name, and builds the context
 * around one main form. It then gives that context to JalvoVanMappingApplicationBuilder.Build. The
 * form's message loop runs only when the build succeeds, and the exit code is 1 for a failed build
 * and 0 once the form is closed.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Maps.UI;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.ErrorHandling.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Windows.Forms.SplashScreen;

namespace JalvoVan.Std.Applications.Bom.Maps
{
    /// <summary>The splash screen of the Copy Tool Mapping Utility.</summary>
    public class MappingSplashScreenUI : ISplashScreenUI
    {
        private readonly SplashScreen splashScreen = new SplashScreen();
        /// <summary>
        /// The splash screen always shows the bitmap named for this utility.
        /// </summary>
        public void Show() { splashScreen.Show(SplashBitmapNames.CopyToolMappingUtility); }
        public void Hide() { splashScreen.Hide(); }
    }

    /// <summary>The Copy Tool Mapping Utility: edits the BOM copy mappings kept in the System Configuration.</summary>
    public static class Program
    {
        public const string ApplicationName = "Copy Tool Mapping Utility";

        /// <summary>The program's views and settings for the session.</summary>
        public static MappingApplicationBuilderContext CreateContext(ISmSession smSession, ISplashScreenUI splashScreenUI, MainMapScreenForm mainForm)
        {
            // The message handler is given the application name, the same constant used for the
            // session.
            MessagesGUIHandler messagesGUIHandler = new MessagesGUIHandler(ApplicationName);
            // The one main form serves as both the mapping list view and the main screen view. The
            // session must implement ISmRawSession or the cast throws, and its NLS translator
            // reaches BomNlsTranslator through an "as" cast, so it is null when it is no
            // ITranslator.
            return new MappingApplicationBuilderContext
            {
                SmSession = smSession,
                SplashScreenUI = splashScreenUI,
                MappingListUI = mainForm,
                MainMapScreenUI = mainForm,
                NameEditorScreenUI = new NameEditorForm(),
                EditMappingUI = new EditMappingForm(),
                CreateNewMapperEditorUI = new CreateNewMapperEditorForm(),
                EditorControlFactoryCreator = new EditorControlFactoryCreator(),
                BomNlsTranslator = new BomNlsTranslator(((ISmRawSession)smSession).NLS_Translator as JalvoVan.Std.Nls.ITranslator, "BOM", "Default"),
                MessagesGUIHandler = messagesGUIHandler,
                BomErrorsNamespace = "BOM",
                DefaultErrorsNamespace = "Default",
                DatabaseConnectionErrorCode = 5001,
                MappingConfigurationSetUri = "jalvovan.std.bom.copy.config",
                MappingConfigurationTimestampKey = "MappingsTimestamp",
                MappingConfigurationDefinitionKey = "Mappings"
            };
        }

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            ISplashScreenUI splashScreenUI = new MappingSplashScreenUI();
            // The first command-line argument, when given, names the INI file; without one
            // "SMTEAM32.INI" is used.
            ISmSession smSession = JalvoVanMappingApplicationBuilder.CreateSession(splashScreenUI, new SmEngineClass(), ApplicationName, args.Length > 0 ? args[0] : "SMTEAM32.INI");
            MainMapScreenForm mainForm = new MainMapScreenForm();
            // When the build fails the main form is never shown and the process exits with 1.
            if (!JalvoVanMappingApplicationBuilder.Build(CreateContext(smSession, splashScreenUI, mainForm)))
                return 1;
            Application.Run(mainForm);
            return 0;
        }
    }
}
