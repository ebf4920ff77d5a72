/*
 * Holds what the mapping editor is built from: the SM session, the views, the translator and
 * message handler, the error namespaces and code, and the names under which the mapping
 * configuration is stored. The interface exposes everything read-only, while the class has public
 * setters so Program.CreateContext can fill a single instance with an object initializer and hand
 * it on as the interface. No property has a default besides the language's null or zero, so any
 * property the builder reads must be set first.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.ErrorHandling.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Applications.Bom.Maps
{
    /// <summary>What the mapping editor is built from: the session, the views and the settings.</summary>
    public interface IMappingApplicationBuilderContext
    {
        ISmSession SmSession { get; }
        ISplashScreenUI SplashScreenUI { get; }
        IMappingListUI MappingListUI { get; }
        IMainMapScreenUI MainMapScreenUI { get; }
        INameEditorScreenUI NameEditorScreenUI { get; }
        IEditMappingUI EditMappingUI { get; }
        ICreateNewMapperEditorUI CreateNewMapperEditorUI { get; }
        IEditorControlFactoryCreator EditorControlFactoryCreator { get; }
        IBomNlsTranslator BomNlsTranslator { get; }
        IMessagesGUIHandler MessagesGUIHandler { get; }
        /// <summary>
        /// Program sets these to the same "BOM" and "Default" strings it passes to the
        /// BomNlsTranslator, so the two should be kept in step.
        /// </summary>
        string BomErrorsNamespace { get; }
        string DefaultErrorsNamespace { get; }
        /// <summary>
        /// An int code, set by Program; its meaning lies with the code that reads it.
        /// </summary>
        int DatabaseConnectionErrorCode { get; }
        /// <summary>
        /// Program sets the configuration set to a fixed URI and the two keys to the fixed names
        /// "MappingsTimestamp" and "Mappings".
        /// </summary>
        string MappingConfigurationSetUri { get; }
        string MappingConfigurationTimestampKey { get; }
        string MappingConfigurationDefinitionKey { get; }
    }

    public class MappingApplicationBuilderContext : IMappingApplicationBuilderContext
    {
        public ISmSession SmSession { get; set; }
        public ISplashScreenUI SplashScreenUI { get; set; }
        public IMappingListUI MappingListUI { get; set; }
        public IMainMapScreenUI MainMapScreenUI { get; set; }
        public INameEditorScreenUI NameEditorScreenUI { get; set; }
        public IEditMappingUI EditMappingUI { get; set; }
        public ICreateNewMapperEditorUI CreateNewMapperEditorUI { get; set; }
        public IEditorControlFactoryCreator EditorControlFactoryCreator { get; set; }
        public IBomNlsTranslator BomNlsTranslator { get; set; }
        public IMessagesGUIHandler MessagesGUIHandler { get; set; }
        public string BomErrorsNamespace { get; set; }
        public string DefaultErrorsNamespace { get; set; }
        public int DatabaseConnectionErrorCode { get; set; }
        public string MappingConfigurationSetUri { get; set; }
        public string MappingConfigurationTimestampKey { get; set; }
        public string MappingConfigurationDefinitionKey { get; set; }
    }
}
