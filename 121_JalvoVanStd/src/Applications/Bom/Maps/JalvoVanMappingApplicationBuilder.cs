/*
 * Builds the mapping editor by creating its session, database connection, login check, mapping
 * storage and UI logic objects in a fixed order, each built after everything it takes.
 * CreateSession starts the engine and session with the splash screen visible. Build reads the
 * session and views from its context, opens the database, runs the login, and only after a
 * successful login creates the storage, reads the mappings and wires the UI logic. Most of the
 * wiring is done in RunRemainingUntestedCode, which adds mapper editors, editing adapters,
 * selection and refresh listeners, context menus and focus registration. The class keeps no
 * fields, and objects are linked only through constructor arguments and listener registrations.
 */
using System;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.ErrorHandling.UI;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.JalvoVan.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Bom.Maps.Strategy;
using JalvoVan.Std.Bom.Maps.JalvoVan;
using JalvoVan.Std.Bom.Model.JalvoVan.Interfaces;
using JalvoVan.Std.Bom.Model.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SystemConfiguration.Service.Client;
// 056 and 114 both declare IBomNlsTranslator; 056's BomNlsTranslator implements the 114 one.
using IBomNlsTranslator = JalvoVan.Std.Bom.Interfaces.IBomNlsTranslator;
using IContextUI = JalvoVan.Std.Bom.Model.UI.Interfaces.IContextUI;

namespace JalvoVan.Std.Applications.Bom.Maps
{
    /// <summary>
    /// The Mapping Editor's composition root. It builds all the building stones of the application in
    /// the proper order, passing on the required references.
    /// </summary>
    public class JalvoVanMappingApplicationBuilder
    {
        /// <summary>
        /// Creates a session and shows the splash screen
        /// </summary>
        public static ISmSession CreateSession(ISplashScreenUI splashScreenUI, ISmEngine smEngine, string applicationName, string configurationName)
        {       
            // The splash screen is shown first so it stays visible while the engine is initialised
            // and the session is created; Build hides it later for the login.
            splashScreenUI.Show();
            // Init receives the configuration name, but the session below is created with
            // smEngine.ConfigurationName, so the session uses whatever name the engine reports
            // after Init.
            smEngine.Init(configurationName);

            // Must be called before CreateSession
            smEngine.UseMultiLanguage = true;
            ISmSession session = smEngine.CreateSession(applicationName, smEngine.ConfigurationName);
            // Multi-language is switched on in two places: on the engine before the session
            // exists, and on the new session once it has been created.
            session.UseMultiLanguage = true;
            return session;
        }

        /// <summary>
        /// Creates an instance of Bom Exception Displayer
        /// </summary>
        private static IBomExceptionDisplayer CreateExceptionDisplayer(ISmSession smSession, IMessagesGUIHandler messagesGUIHandler, string bomErrorsNamespace, string defaultErrorsNamespace)
        {
            // The direct cast to ISmRawSession throws InvalidCastException if the session does not
            // implement it, while the 'as' cast gives null if NLS_Translator is not a
            // JalvoVan.Std.Nls.ITranslator.
            JalvoVan.Std.Nls.ITranslator nlsTranslator = ((ISmRawSession)smSession).NLS_Translator as JalvoVan.Std.Nls.ITranslator;
            // Both namespaces from the caller go to the errors translator, which the displayer
            // uses to turn BOM errors into messages.
            BomNlsErrorsTranslator nlsErrorsTranslator = new BomNlsErrorsTranslator(nlsTranslator, bomErrorsNamespace, defaultErrorsNamespace);
            return new BomExceptionDisplayer(smSession, nlsErrorsTranslator, messagesGUIHandler);
        }

        /// <summary>
        /// Builds the mapping editor.
        /// </summary>
        public static bool Build(IMappingApplicationBuilderContext context)
        {
            // The exception displayer is built before anything else because OpenDatabaseConnection
            // needs it to show a connection failure before throwing.
            IBomExceptionDisplayer bomExceptionDisplayer = CreateExceptionDisplayer(context.SmSession, context.MessagesGUIHandler, context.BomErrorsNamespace, context.DefaultErrorsNamespace);
            // A missing database or a failed connection throws out of Build after the error has
            // been shown, so Build does not return false in that case and nothing below runs.
            OpenDatabaseConnection(context.SmSession, bomExceptionDisplayer, context.DatabaseConnectionErrorCode);
            // The GUI services supply the GUI store that PerformLogin logs in with, and later the
            // store that is put into JalvoVanServiceFactory.guiStore.
            ISmGUIServices smGuiServices = (ISmGUIServices)GetGuiServices(context.SmSession);
            // The splash screen is hidden while the login runs. If the login fails, Build returns
            // false with the splash still hidden.
            context.SplashScreenUI.Hide();
            // PerformLogin returns false when the login does not succeed, and throws a
            // BomException when the user logs in but is not an administrator, so only
            // administrators reach the construction below.
            if ((PerformLogin(context, smGuiServices)))
            {
                // The splash screen is shown again for the rest of the construction and hidden at
                // the end, before RunRemainingUntestedCode runs.
                context.SplashScreenUI.Show();
                
                // This single node type factory, built from the session's meta info, is shared by
                // the XML manager inside the storage manager, by the link types provider and by
                // the node types provider.
                INodeTypeFactory jalvoVanNodeTypeFactory = new JalvoVanNodeTypeFactory((ISmMetaInfo)context.SmSession.MetaInfo);

                ISequencesFactory sequencesFactory = new JalvoVanSequencesFactory(context.SmSession);

                // The storage manager reads and writes mappings at the configuration set URI under
                // the two keys from the context; the object returned is the cached wrapper built
                // in GetMappingStorageManager.
                IMappingStorageManager mappingStorageManager = GetMappingStorageManager(context.SmSession, jalvoVanNodeTypeFactory, sequencesFactory, context.MappingConfigurationSetUri, context.MappingConfigurationTimestampKey, context.MappingConfigurationDefinitionKey);
                // The mappings are read once here, during Build, so any exception from
                // ReadMappingStorage leaves Build before any UI logic object exists.
                IMappingStorage mappingStorage = GetMappingStorage(mappingStorageManager);

                MappingListUILogic mappingListUILogic = new MappingListUILogic(context.MappingListUI);

                // The main screen logic takes the list logic, so list handling goes through it.
                IMappingUILogic mainMappingScreenLogic = new MainMapScreenLogic(context.MainMapScreenUI, mappingListUILogic);

                // This identifier and factory pair is separate from the pair created inside
                // GetMappingStorageManager; this one goes to MapLogic, the other to the XML
                // manager.
                IMappingIdentifier mappingIdentifier = new MappingIdentifier();
                IMappingFactory mappingFactory = new MappingFactory(mappingIdentifier);

                // GetMapLogic packs the main screen logic, the storage just read and the factory
                // into a MappingContext.
                IMapLogic mapLogic = GetMapLogic(mainMappingScreenLogic, mappingStorage, mappingFactory);

                INameEditorUILogic nameEditorUILogic = new NameEditorScreenLogic(context.NameEditorScreenUI);

                INameEditorLogic nameEditorLogic = new NameEditorLogic(nameEditorUILogic);

                // This one SelectionManager is passed to the relation link, node, conditions and
                // mapper UI logic, to the editing adapters and to the context providers manager,
                // so they all share one selection state.
                SelectionManager selectionManager = new SelectionManager();

                // The same link types provider is used here and later by the link mapping editing
                // adapter, so both see the same link types.
                JalvovanLinkTypeProvider linkTypesProvider = new JalvovanLinkTypeProvider(context.SmSession, jalvoVanNodeTypeFactory);

                IEditMappingUI editMappingUI = context.EditMappingUI;

                RelationLinkUILogic relationLinkUILogic = new RelationLinkUILogic(editMappingUI.RelationLinkUI, selectionManager, linkTypesProvider);

                IEditMappingUILogic editMappingUILogic = new EditMappingUILogic(editMappingUI);

                // The persistency logic wraps the same cached storage manager the mappings were
                // read from, so saving goes through the same reader and writer.
                IMappingStoragePersistencyLogic mappingStoragePersistencyLogic = new MappingStoragePersistencyLogic(mappingStorageManager);

                MappingStoragePersistencyAdapter mappingStoragePersistencyAdapter = new MappingStoragePersistencyAdapter(mappingStoragePersistencyLogic, mapLogic);

                // The mapping persistency logic gets both the storage manager logic and the
                // storage object read at the start.
                IMappingPersistencyLogic mappingPersistencyLogic = new MappingPersistencyLogic(mappingStoragePersistencyLogic, mappingStorage);

                MappingPersistencyAdapter mappingPersistencyAdapter = new MappingPersistencyAdapter(mappingPersistencyLogic, editMappingUILogic);

                // The concrete type is kept because RunRemainingUntestedCode takes
                // MappingEditorLogic and calls its RegisterListener overloads; the interface
                // reference feeds MappingSelectionAdapter.
                MappingEditorLogic mappingEditorLogic = new MappingEditorLogic(selectionManager);
                IMappingEditorLogic mappingEditorLogic2 = mappingEditorLogic;
                MappingSelectionAdapter selectionAdapter = new MappingSelectionAdapter(mappingEditorLogic2, editMappingUILogic);

                IAttributeMappingUI attributeMappingUI = editMappingUI.AttributeMappingUI;
                // The context menu of the attribute mapping view is wrapped in a
                // ContextActionsManager. CreateContextMenu later registers the attribute mapping
                // actions on that same manager as mappersContextActionsManager.
                IContextUI contextMenu = attributeMappingUI.GetContextMenu();

                IContextActionsManager attributeMappingContextActionsManager = new ContextActionsManager(contextMenu);

                AttributeMappingUILogic attributeMappingUILogic = new AttributeMappingUILogic(attributeMappingUI, attributeMappingContextActionsManager);
                
                // The splash screen is hidden here, so the rest of the wiring in
                // RunRemainingUntestedCode runs without it.
                context.SplashScreenUI.Hide();
                
                // attributeMappingUILogic is passed three times, for the copy, default-value and
                // sequence mapper view parameters, so one object acts as the view for all three
                // mapper kinds. The cast of MainMapScreenUI to IMappingActionsUI throws
                // InvalidCastException if that view does not implement it.
                RunRemainingUntestedCode(selectionManager, mapLogic, nameEditorUILogic, nameEditorLogic, editMappingUILogic, mappingEditorLogic, editMappingUI.NodeMappingUI, editMappingUI.NodeMappingEditorUI, context.CreateNewMapperEditorUI.CopyMapperEditorUI, context.CreateNewMapperEditorUI.DefaultValueMapperEditorUI, attributeMappingUILogic, attributeMappingUILogic, editMappingUI.NodeMappingConditionsUI, context.SmSession, smGuiServices, context.EditorControlFactoryCreator, context.CreateNewMapperEditorUI, attributeMappingContextActionsManager, attributeMappingUILogic, context.CreateNewMapperEditorUI.SequenceMapperEditorUI, jalvoVanNodeTypeFactory, context.BomNlsTranslator, linkTypesProvider, (IMappingActionsUI)context.MainMapScreenUI, attributeMappingUI, editMappingUI);

                // True is returned only after every object has been built without an exception.
                return true;
            }

            // Reached only when the login did not succeed.
            return false;
        }

        /// <summary>
        /// Opens the database connection. In the JalvoVan only one data base is attached,
        /// we open the first one i.e. the index is 0.
        /// </summary>
        private static void OpenDatabaseConnection(ISmSession smSession, IBomExceptionDisplayer bomExceptionDisplayer, int databaseConnectionErrorCode)
        {
            // With no database attached, the error is shown and the same exception object is
            // thrown, so a caller that catches it receives the exception that was already shown.
            if (smSession.Engine.DatabasesCount == 0)
            {
                // The integer code from the context is cast to the BomMessage enum without a
                // check, so any int is accepted here.
                DatabaseConnectionException dbException1 = new DatabaseConnectionException((BomMessage)databaseConnectionErrorCode);
                bomExceptionDisplayer.Display(dbException1);
                throw dbException1;
            }
            SmDatabase smDatabase = smSession.Engine.Databases[0];
            // Only the engine's first database entry is used; its alias and password are passed as
            // stored, with true as the third argument.
            ISmDatabaseConnection smDatabaseConnection = smSession.OpenDatabaseConnection(smDatabase.Alias, smDatabase.Password, true);
            // A null connection and a connection that is not connected are handled the same way:
            // the error is shown, then thrown.
            if ((smDatabaseConnection == null) || !smDatabaseConnection.Connected)
            {
                DatabaseConnectionException dbException2 = new DatabaseConnectionException((BomMessage)databaseConnectionErrorCode);
                bomExceptionDisplayer.Display(dbException2);
                throw dbException2;
            }
        }

        /// <summary>
        /// Creates the GUI Services instance
        /// </summary>
        private static ISmGUIServices GetGuiServices(ISmSession smSession)
        {
            // The service is looked up by its string name; the cast throws InvalidCastException if
            // the object returned is not ISmGUIServices.
            return (ISmGUIServices)smSession.GetService("SmGUISrv.SmGUIServices");
        }

        /// <summary>
        /// Performs application Login
        /// </summary>
        private static bool PerformLogin(IMappingApplicationBuilderContext context, ISmGUIServices smGuiServices)
        {
            ((ISmRawGUIStore)smGuiServices.GUIStore).LoginType = LoginTypeEnum.smLoginTypeRegular;     
            // The GUI store is set to the regular login type just before Login runs.
            if (smGuiServices.GUIStore.Login())
            {
                // The administrator check runs only after a successful login. A non-administrator
                // causes an exception rather than a false result, so Build's caller sees an error,
                // not a cancelled login.
                if (!((ISmUserMetaInfo)context.SmSession.UserMetaInfo).UserAdmin)
                {
                    throw new BomException((BomMessage)233);
                }
                return true;
            }
            // A login that does not succeed returns false without an exception.
            return false;
        }
        
        /// <summary>
        /// Returns a <see cref="IMappingStorageManager"/> instance.
        /// </summary>
        private static IMappingStorageManager GetMappingStorageManager(ISmSession smSession, INodeTypeFactory jalvoVanNodeTypeFactory, ISequencesFactory sequencesFactory, string mappingConfigurationSetUri, string mappingConfigurationTimestampKey, string mappingConfigurationDefinitionKey)
        {
            // These objects feed only the XML manager, which the reader uses to parse stored
            // mapping definitions.
            IMappingIdentifier mappingIdentifier = new MappingIdentifier();
            IMappingFactory mappingFactory = new MappingFactory(mappingIdentifier);
            IMapperFactory mapperFactory = new MapperFactory();
            IValidateAttributeMapping validateAttributeMapping = new JalvoVanValidateAttributeMapping();
            IXMLManager xmlManager = new XMLManager(jalvoVanNodeTypeFactory, sequencesFactory, validateAttributeMapping, mappingFactory, mapperFactory);

            // This is the same system configuration client that GetConfig returns everywhere in
            // this class.
            IConfiguration configuration = GetConfig(smSession);
            // The reader and the writer get the same configuration, set URI and both keys, so they
            // address the same stored entries; only the reader needs the XML manager.
            IMappingStorageReader mappingStorageReader = new JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageReader(configuration, xmlManager, mappingConfigurationSetUri, mappingConfigurationTimestampKey, mappingConfigurationDefinitionKey);
            IMappingStorageWriter mappingStorageWriter = new JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageWriter(configuration, mappingConfigurationSetUri, mappingConfigurationTimestampKey, mappingConfigurationDefinitionKey);
            IMappingStorageManager mappingStorageManager = new MappingStorageManager(mappingStorageReader, mappingStorageWriter);
            // The reader and writer manager is wrapped in CachedMappingStorageManager with null as
            // the first argument, and that wrapper is what Build and the persistency logic use.
            return new CachedMappingStorageManager(null, mappingStorageManager);
        }

        /// <summary>
        /// Read the MappingStorage from the database.
        /// </summary>
        private static IMappingStorage GetMappingStorage(IMappingStorageManager mappingStorageManager)
        {
            // The storage is read once and returned unchanged.
            return mappingStorageManager.ReadMappingStorage();
        }

        /// <summary>
        /// Gets the system configuration service client.
        /// </summary>
        /// <param name="smSession">The session.</param>
        /// <returns>Instance of <see cref="IConfiguration">System Configuration Service Client</see></returns>
        private static IConfiguration GetConfig(ISmSession smSession)
        {
            ISmConfig config = smSession.Config;
            // Both casts throw InvalidCastException if the session config or its
            // SystemConfiguration is not of the expected type.
            ISmRawConfig rawConfig = (ISmRawConfig)config;
            return (IConfiguration)rawConfig.SystemConfiguration;
        }

        /// <summary>
        /// Runs all the untested code from here on
        /// </summary>
        private static void RunRemainingUntestedCode(SelectionManager selectionManager, IMapLogic mapLogic,
            INameEditorUILogic nameEditorUILogic, INameEditorLogic nameEditorLogic, IEditMappingUILogic editMappingUILogic, MappingEditorLogic mappingEditorLogic, INodeMappingUI nodeMappingUI,
            INodeMappingEditorUI nodeMappingEditorUI, ICopyMapperEditorUI copyMapperEditorUI, IDefaultValueMapperEditorUI defaultValueMapperEditorUI,
            ICopyMapperUI copyMapperUI, IDefaultValueMapperUI defaultValueMapperUI, INodeMappingConditionsUI nodeMappingConditionsUI, ISmSession smSession, ISmGUIServices smGuiServices,
            IEditorControlFactoryCreator editorControlFactoryCreator, ICreateNewMapperEditorUI createNewMapperEditorUI, IContextActionsManager attributeMappingContextActionsManager,
            ISequenceMapperUI sequenceMapperUI, ISequenceMapperEditorUI sequenceMapperEditorUI, INodeTypeFactory jalvoVanNodeTypeFactory, IBomNlsTranslator bomNlsTranslator,
            ILinkTypesProvider linkTypesProvider, IMappingActionsUI mappingActionsUI, IAttributeMappingUI attributeMappingUI, IEditMappingUI editMappingUI)
        {
            // These three steps do the same as GetConfig, plus the step to keep smConfig, which is
            // needed later for HomeDirectory.
            ISmConfig smConfig = smSession.Config;
            ISmRawConfig smRawConfig = (ISmRawConfig)smConfig;
            IConfiguration config = (IConfiguration)smRawConfig.SystemConfiguration;

            // The lookup and reference factories, both built on the session's object store, are
            // shared by the editors factory, the conditions UI logic, the value convertor and the
            // editor control factory.
            ILookupFactory lookupFactory = new JalvoVanLookupFactory(smSession.ObjectStore);
            IReferenceFactory referenceFactory = new JalvoVanReferenceFactory(smSession.ObjectStore);

            // The session utility service is also fetched by string name, and the cast throws if
            // the type differs.
            ISmSessionUtil smSessionUtil = (ISmSessionUtil) smSession.GetService("SmUtil.SmSessionUtil");

            // The BOM formats combine the system configuration and the session utility; they feed
            // the mask storage and the conditions UI logic.
            JalvoVanBOMFormats bomFormats = new JalvoVanBOMFormats(config, smSessionUtil);
            IMaskStorage maskStorage = new JalvoVanMaskStorage(bomFormats);

            INodeMappingConditionsLogic nodeMappingConditionsLogic = new NodeMappingConditionsLogic();

            IEditorsFactory editorFactory = new EditorsFactory(lookupFactory, referenceFactory, maskStorage);
            IOperatorsFactory operatorsFactory = new OperatorsFactory();

            // This translator goes only to the conditions UI logic; the mapper logic objects use a
            // separate JalvoVanTranslator created further down.
            JalvoVanTranslator bomTranslator = new JalvoVanTranslator();
            ITranslator translator = bomTranslator;

            NodeMappingConditionsUILogic nodeMappingConditionsUILogic = new NodeMappingConditionsUILogic(nodeMappingConditionsLogic, nodeMappingConditionsUI, lookupFactory, referenceFactory, selectionManager, editorFactory, operatorsFactory, translator, bomFormats);

            // The icon factory is rooted at the configuration's home directory and is shared by
            // both display node factories and by the node mapping UI logic.
            IMappingIconFactory mappingIconFactory = new JalvoVanMappingIconFactory(smConfig.HomeDirectory);

            INodeMappingDisplayNodeFactory nodeMappingDisplayNodeFactory = new NodeMappingDisplayNodeFactory(mappingIconFactory);
            IMapperDisplayNodeFactory mapperDisplayNodeFactory = new MapperDisplayNodeFactory(mappingIconFactory);

            IContextUI contextMenu = nodeMappingUI.GetContextMenu();
            // This manager wraps the node mapping view's context menu; CreateContextMenu later
            // registers the node and link mapping providers on it.
            IContextActionsManager nodeMappingContextActionsManager = new ContextActionsManager(contextMenu);

            // nodeMappingConditionsLogic is shared by the node mapping UI logic and the conditions
            // UI logic, so both work on the same conditions state.
            NodeMappingUILogic nodeMappingUILogic = new NodeMappingUILogic(nodeMappingUI, nodeMappingContextActionsManager, selectionManager, nodeMappingDisplayNodeFactory, mappingIconFactory, nodeMappingConditionsLogic);

            // The casts choose which RegisterListener overload runs, so node mapping UI logic is
            // registered once for node refreshes and once for link refreshes; each cast throws if
            // the interface is not implemented.
            mappingEditorLogic.RegisterListener((IRefreshNodeMappingsListener)nodeMappingUILogic);
            mappingEditorLogic.RegisterListener((IRefreshLinkMappingsListener)nodeMappingUILogic);
            // Two separate editor UI logic objects are built over the same node mapping editor
            // view, one for node mappings and one for link mappings.
            INodeMappingEditorUILogic nodeMappingEditorUILogic = new NodeMappingEditorUILogic(nodeMappingEditorUI);
            INodeMappingEditorUILogic linkMappingEditorUILogic = new NodeMappingEditorUILogic(nodeMappingEditorUI);

            INodeTypesProvider nodeTypesProvider = new JalvovanNodeTypeProvider(smSession, jalvoVanNodeTypeFactory);

            // The node and link adapters share the editor logic, node mapping UI logic and
            // selection manager, and differ only in their editor UI logic and in using node types
            // or link types as the type provider.
            INodeMappingEditingAdapter nodeMappingEditingAdapter = new NodeMappingEditingAdapter(mappingEditorLogic, nodeMappingEditorUILogic, nodeMappingUILogic, selectionManager, nodeTypesProvider);
            INodeMappingEditingAdapter linkMappingEditingAdapter = new LinkMappingEditingAdapter(mappingEditorLogic, linkMappingEditorUILogic, nodeMappingUILogic, selectionManager, linkTypesProvider);

            
            JalvoVanTranslator jalvoVanTranslator = new JalvoVanTranslator();
            IAttributeValueConvertor attributeValueConvertor = new AttributeValueConvertor(lookupFactory, referenceFactory);
            // Each mapper UI logic gets its own new validator, but all three share the selection
            // manager, the translator and the mapper display node factory; the default-value one
            // also gets the attribute value convertor.
            ICopyMapperUILogic copyMapperUILogic = new CopyMapperUILogic(copyMapperUI, selectionManager, jalvoVanTranslator, mapperDisplayNodeFactory, new CopyMapperValidator());
            
            IDefaultValueMapperUILogic defaultValueMapperUILogic = new DefaultValueMapperUILogic(defaultValueMapperUI, selectionManager, jalvoVanTranslator, mapperDisplayNodeFactory, new DefaultValueMapperValidator(), attributeValueConvertor);
            ISequenceMapperUILogic sequenceMapperUILogic = new SequenceMapperUILogic(sequenceMapperUI, selectionManager, jalvoVanTranslator, mapperDisplayNodeFactory, new SequenceMapperValidator());
            // The selection adapter passes selection changes to the three mapper UI logic objects.
            SelectionAdapter selectionAdapter = new SelectionAdapter(copyMapperUILogic, defaultValueMapperUILogic, sequenceMapperUILogic, selectionManager);
            // The adapter is registered three times under three listener interfaces, so it hears
            // node mapping, link mapping and mapper selections, and it is also registered with the
            // editor logic.
            selectionManager.RegisterListener((INodeMappingSelectionListener)selectionAdapter);
            selectionManager.RegisterListener((ILinkMappingSelectionListener)selectionAdapter);
            selectionManager.RegisterListener((IMapperSelectionListener)selectionAdapter);
            mappingEditorLogic.RegisterListener(selectionAdapter);

            // This MapperFactory goes only to the three mapper editing adapters below.
            IMapperFactory mapperFactory = new MapperFactory();
            
            // The editor control factory from the context gets the same lookup and reference
            // factories; only the default-value mapper editor uses it.
            IEditorControlFactory editorControlFactory = editorControlFactoryCreator.Create(lookupFactory, referenceFactory);

            // Each mapper editor UI logic gets its own new validator and shares the mapper
            // translator.
            ICopyMapperEditorUILogic copyMapperEditorUILogic = new CopyMapperEditorUILogic(copyMapperEditorUI, jalvoVanTranslator, new CopyMapperValidator());
            IDefaultValueMapperEditorUILogic defaultValueMapperEditorUILogic = new DefaultValueMapperEditorUILogic(defaultValueMapperEditorUI, editorControlFactory, jalvoVanTranslator, new DefaultValueMapperValidator());
            ISequenceMapperEditorUILogic sequenceMapperEditorUILogic = new SequenceMapperEditorUILogic(sequenceMapperEditorUI, jalvoVanTranslator, new SequenceMapperValidator());

            INodeTypeAttributeDefinitionsProvider nodeTypeAttributeDefinitionsProvider = new NodeTypeAttributeDefinitionsProvider();

            ISequencesProvider sequencesProvider = new JalvovanSequenceProvider(smSession);

            IMapperEditingAdapter copyMapperEditingAdapter = new CopyMapperEditingAdapter(mappingEditorLogic, copyMapperEditorUILogic, copyMapperUILogic, selectionManager, nodeTypeAttributeDefinitionsProvider, mapperFactory);
            IMapperEditingAdapter defaultValueMapperEditingAdapter = new DefaultValueMapperEditingAdapter(mappingEditorLogic, defaultValueMapperEditorUILogic, defaultValueMapperUILogic, selectionManager, nodeTypeAttributeDefinitionsProvider, mapperFactory);
            // Only the sequence adapter needs the sequences provider, which reads from the
            // session.
            IMapperEditingAdapter sequenceMapperEditingAdapter = new SequenceMapperEditingAdapter(mappingEditorLogic, sequenceMapperEditorUILogic, sequenceMapperUILogic, selectionManager, nodeTypeAttributeDefinitionsProvider, sequencesProvider, mapperFactory);
            // The create-mapper editor logic holds all three editing adapters, and the attribute
            // mapping editing adapter is built on top of it, so one attribute action can reach any
            // of the three mapper kinds.
            ICreateNewMapperEditorUILogic createNewMapperEditorUILogic = new CreateNewMapperEditorUILogic(createNewMapperEditorUI, copyMapperEditingAdapter, defaultValueMapperEditingAdapter, sequenceMapperEditingAdapter);
            IAttributeMappingEditingAdapter attributeMappingEditingAdapter = new AttributeMappingEditingAdapter(createNewMapperEditorUILogic, mappingEditorLogic, selectionManager);
            IMappingActionsLogic mappingActionsLogic;
            // GetActionIDFactory returns two results: the action ID factory as its return value
            // and the mapping actions logic through the out parameter.
            IActionIDFactory actionIDFactory = GetActionIDFactory(mappingActionsUI, out mappingActionsLogic);

            // The context action factory built here is used by the context menus and by
            // MappingActionsHandler. Building it also sets the static session and GUI store fields
            // of JalvoVanServiceFactory.
            IContextActionFactory mapContextActionFactory = GetMapContextActionFactory(actionIDFactory, mapLogic, nameEditorLogic, nameEditorUILogic, mappingEditorLogic, editMappingUILogic, smSession, smGuiServices, selectionManager);
            
            // The adapters are passed in the order CreateContextMenu declares: link first, then
            // node.
            CreateContextMenu(mapContextActionFactory, nodeMappingContextActionsManager, selectionManager, linkMappingEditingAdapter, nodeMappingEditingAdapter, attributeMappingEditingAdapter, attributeMappingContextActionsManager, bomNlsTranslator);

            // The handler joins the toolbar or menu actions logic to the same context action
            // factory the context menus use.
            MappingActionsHandler mappingActionsHandler = new MappingActionsHandler(mappingActionsLogic, mapContextActionFactory);

            // Each view is registered as a focus competitor only if it implements
            // IFocusOwnershipCompetitor; views that do not are skipped without error.
            FocusOwnershipManager focusOwnershipManager = new FocusOwnershipManager();
            if (editMappingUI is IFocusOwnershipCompetitor)
            {
                focusOwnershipManager.RegisterCompetitor((IFocusOwnershipCompetitor) editMappingUI);
            }
            if (nodeMappingUI is IFocusOwnershipCompetitor)
            {
                focusOwnershipManager.RegisterCompetitor((IFocusOwnershipCompetitor) nodeMappingUI);
            }
            if (attributeMappingUI is IFocusOwnershipCompetitor)
            {
                focusOwnershipManager.RegisterCompetitor((IFocusOwnershipCompetitor) attributeMappingUI);
            }
            if (nodeMappingConditionsUI is IFocusOwnershipCompetitor)
            {
                focusOwnershipManager.RegisterCompetitor((IFocusOwnershipCompetitor)nodeMappingConditionsUI);
            }
        }

        /// <summary>
        /// Creates the context menu.
        /// </summary>
        private static void CreateContextMenu(IContextActionFactory mapContextActionFactory, IContextActionsManager contextActionsManager, ISelectionManager selectionManager, INodeMappingEditingAdapter linkMappingEditingAdapter, INodeMappingEditingAdapter nodeMappingEditingAdapter, IAttributeMappingEditingAdapter attributeMappingEditingAdapter, IContextActionsManager mappersContextActionsManager, IBomNlsTranslator bomNlsTranslator)
        {
            // GetNodeMappingActionsDefinitions takes the node adapter first, then the link
            // adapter, so the node menu can also offer the add-link action.
            ActionDefinitionCollection nodeMappingActionsDefinitions = GetNodeMappingActionsDefinitions(nodeMappingEditingAdapter, linkMappingEditingAdapter, bomNlsTranslator);
            ActionDefinitionCollection linkMappingActionsDefinitions = GetLinkMappingActionsDefinitions(linkMappingEditingAdapter, bomNlsTranslator);
            ActionDefinitionCollection attributeMappingActionsDefinitions = GetAttributeMappingActionsDefinitions(attributeMappingEditingAdapter, bomNlsTranslator);

            // All three menu providers share the one context action factory and differ only in
            // their action definitions.
            ContextMenuActionsProvider nodeMappingContextMenuActionsProvider = new ContextMenuActionsProvider(nodeMappingActionsDefinitions, mapContextActionFactory);
            ContextMenuActionsProvider linkMappingContextMenuActionsProvider = new ContextMenuActionsProvider(linkMappingActionsDefinitions, mapContextActionFactory);
            ContextMenuActionsProvider attributeMappingContextMenuActionsProvider = new ContextMenuActionsProvider(attributeMappingActionsDefinitions, mapContextActionFactory);

            // The providers manager switches between providers on the node mapping context menu
            // and follows the shared selection manager.
            ContextProvidersManager contextProvidersManager = new ContextProvidersManager(contextActionsManager, selectionManager);

            // The strings NodeMapping and LinkMapping are the keys the providers are registered
            // and activated by; a different key would register a separate provider.
            contextProvidersManager.RegisterContextActionsProvider("NodeMapping", nodeMappingContextMenuActionsProvider);
            contextProvidersManager.RegisterContextActionsProvider("LinkMapping", linkMappingContextMenuActionsProvider);

            // The node mapping provider is active at start, so the node mapping menu shows node
            // actions until another provider is set active.
            contextProvidersManager.SetProviderAsActive("NodeMapping");

            // The attribute provider is registered on a separate manager over the attribute view's
            // menu, which takes no selection manager.
            MappersContextProvidersManager mappersContextProvidersManager = new MappersContextProvidersManager(mappersContextActionsManager);

            mappersContextProvidersManager.RegisterContextActionsProvider("AttributeMapping", attributeMappingContextMenuActionsProvider);
        }

				/// <summary>
				/// Builds the attribute mapping actions definitions.
				/// </summary>
				/// <param name="attributeMappingEditingAdapter">The attribute mapping editing adapter.</param>
				private static ActionDefinitionCollection GetAttributeMappingActionsDefinitions(IAttributeMappingEditingAdapter attributeMappingEditingAdapter, IBomNlsTranslator bomNlsTranslator)
				{
					// The root definition has an empty caption and action ID and no handler. The
					// returned collection is filled separately with the same item objects, so the
					// root itself is not part of the result.
					ActionDefinition contextMenuRootAction = new ActionDefinition(
						"ContextMenu", "", "",
						null); // No Execute Handler

					// Build context menu actions for clientMenu
					ActionDefinition mniAddAttMappingItem = GetActionDefinition("mniAddAttributeMapping", "Add Mapper", "stdAddMapper", attributeMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniAddAttMappingItem);

					ActionDefinition mniDeleteAttMappingItem = GetActionDefinition("mniDeleteAttributeMapping","Delete Mapper", "stdDeleteMapper", attributeMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniDeleteAttMappingItem);

					// Build a context menu model collection based on actions
					ActionDefinitionCollection actionsDefinitionList = new ActionDefinitionCollection();

					// The order of the adds, Add first and then Delete, is the order of the
					// returned collection.
					actionsDefinitionList.Add(mniAddAttMappingItem);
					actionsDefinitionList.Add(mniDeleteAttMappingItem);
					return actionsDefinitionList;
				}

				/// <summary>
				/// Creates an action definition with a translated caption.
				/// </summary>
				private static ActionDefinition GetActionDefinition(string itemName, string itemCaption, string actionId, object actionParameter, IBomNlsTranslator bomNlsTranslator)
				{
					// The item name and the default caption are both passed to Translate, and its
					// result replaces the caption.
					itemCaption = bomNlsTranslator.Translate(itemName, itemCaption);
					// The editing adapter becomes the action parameter, and the action has no
					// execute handler and no icon (NullIcon).
					return new ActionDefinition(itemName, itemCaption, actionId, null, actionParameter, new NullIcon());
				}

				/// <summary>
				/// Gets the link mapping actions definitions.
				/// </summary>
				/// <param name="linkMappingEditingAdapter">The link mapping editing adapter.</param>
				private static ActionDefinitionCollection GetLinkMappingActionsDefinitions(INodeMappingEditingAdapter linkMappingEditingAdapter, IBomNlsTranslator bomNlsTranslator)
				{
					ActionDefinition contextMenuRootAction = new ActionDefinition(
						"ContextMenu", "", "",
						null); // No Execute Handler

					// Build context menu actions for clientMenu
					ActionDefinition mniAddItem = GetActionDefinition("mniAddLinkMapping", "Add Link Node Mapping", "stdAddLinkNodeMapping", linkMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniAddItem);

					ActionDefinition mniDeleteItem = GetActionDefinition("mniDeleteLinkMapping", "Delete Link Node Mapping", "stdDeleteLinkNodeMapping", linkMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniDeleteItem);

					// The returned collection holds only the Add and Delete items, in that order.
					ActionDefinitionCollection actionsDefinitionList = new ActionDefinitionCollection();

					actionsDefinitionList.Add(mniAddItem);
					actionsDefinitionList.Add(mniDeleteItem);
					return actionsDefinitionList;
				}

				/// <summary>
				/// Gets the node mapping actions definitions.
				/// </summary>
				/// <param name="nodeMappingEditingAdapter">The node mapping editing adapter.</param>
				private static ActionDefinitionCollection GetNodeMappingActionsDefinitions(INodeMappingEditingAdapter nodeMappingEditingAdapter, INodeMappingEditingAdapter linkMappingEditingAdapter, IBomNlsTranslator bomNlsTranslator)
				{
					ActionDefinition contextMenuRootAction = new ActionDefinition(
						"ContextMenu", "", "",
						null); // No Execute Handler

					// Build context menu actions for clientMenu
					ActionDefinition mniAddItem = GetActionDefinition("mniAddNodeMapping", "Add Node Mapping", "stdAddNodeMapping", nodeMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniAddItem);

					ActionDefinition mniDeleteItem = GetActionDefinition("mniDeleteNodeMapping", "Delete Node Mapping", "stdDeleteNodeMapping", nodeMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniDeleteItem);

					// The add-link item in the node menu uses the link adapter, so choosing it in
					// the node menu does the same as in the link menu.
					ActionDefinition mniAddLinkMapItem = GetActionDefinition("mniAddLinkMapping", "Add Link Node Mapping", "stdAddLinkNodeMapping", linkMappingEditingAdapter, bomNlsTranslator);

					contextMenuRootAction.ActionDefinitions.Add(mniAddItem);
					contextMenuRootAction.ActionDefinitions.Add(mniDeleteItem);

					// A separator definition has an empty name and action ID, "-" as its caption,
					// and no handler, parameter or icon.
					ActionDefinition mniSep1Item = new ActionDefinition("", "-", "", null, null, null);

					contextMenuRootAction.ActionDefinitions.Add(mniSep1Item);

					// Build a context menu model collection based on actions
					ActionDefinitionCollection actionsDefinitionList = new ActionDefinitionCollection();

					// The returned order is Add Node Mapping, Delete Node Mapping, separator, then
					// Add Link Node Mapping.
					actionsDefinitionList.Add(mniAddItem);
					actionsDefinitionList.Add(mniDeleteItem);
					actionsDefinitionList.Add(mniSep1Item);
					actionsDefinitionList.Add(mniAddLinkMapItem);
					return actionsDefinitionList;
				}

				/// <summary>
				/// Gets the map context action factory.
				/// </summary>
				/// <param name="actionIDFactory">The action ID factory.</param>
				/// <param name="mapLogic">The map logic.</param>
				private static IContextActionFactory GetMapContextActionFactory(IActionIDFactory actionIDFactory, IMapLogic mapLogic, INameEditorLogic nameEditorLogic, INameEditorUILogic nameEditorUILogic, IMappingEditorLogic mappingEditorLogic, IEditMappingUILogic editMappingUILogic, ISmSession smSession, ISmGUIServices smGuiServices, ISelectionManager selectionManager)
				{
					IServiceFactory serviceFactory = new JalvoVanServiceFactory();
					// serviceFactory goes to MapContextActionFactory before its services are
					// registered below, so the registrations that follow add to that same
					// instance.
					IContextActionFactory mapContextActionFactory = new MapContextActionFactory(mapLogic, mappingEditorLogic, serviceFactory, actionIDFactory, selectionManager);

					// The session and GUI store are set in static fields of
					// JalvoVanServiceFactory. They are set only after the factory instance has
					// been created and handed to MapContextActionFactory.
					JalvoVanServiceFactory.smSession = smSession;
					JalvoVanServiceFactory.guiStore = smGuiServices.GUIStore;

					IMappingDeleteConfirmationService mappingDeleteConfirmationService = new JalvoVanMappingDeleteConfirmationService();
					// Services are registered under their interface type, one entry for each
					// interface.
					serviceFactory.RegisterService(typeof(IMappingDeleteConfirmationService), mappingDeleteConfirmationService);

					INameEditorService nameEditorService = new NameEditorService(nameEditorUILogic, nameEditorLogic);
					serviceFactory.RegisterService(typeof(INameEditorService), nameEditorService);

					IEditMappingService editMappingService = new EditMappingService(editMappingUILogic);
					serviceFactory.RegisterService(typeof(IEditMappingService), editMappingService);
					return mapContextActionFactory;
				}

				/// <summary>
				/// Gets the map logic.
				/// </summary>
				/// <param name="mainMappingScreenLogic">The main mapping screen logic.</param>
				/// <param name="mappingStorage">The mapping storage.</param>
				/// <param name="mappingFactory">The mapping factory.</param>
				private static MapLogic GetMapLogic(IMappingUILogic mainMappingScreenLogic, IMappingStorage mappingStorage, IMappingFactory mappingFactory)
				{
					// The context's fields are filled directly before MapLogic is built from it.
					MappingContext mappingContext = new MappingContext();
					mappingContext.mappingUILogic = mainMappingScreenLogic;
					mappingContext.mappingStorage = mappingStorage;
					mappingContext.mappingFactory = mappingFactory;

					return new MapLogic(mappingContext);
				}

				/// <summary>
				/// Gets the action ID factory.
				/// </summary>
				/// <param name="mappingActionsUI">The mapping actions UI.</param>
				/// <param name="mappingActionsLogic">The mapping actions logic.</param>
				private static IActionIDFactory GetActionIDFactory(IMappingActionsUI mappingActionsUI, out IMappingActionsLogic mappingActionsLogic)
				{
					// Only three action IDs are given English names here; DeleteConfirmationAction
					// and EditMappingAction appear only in the definitions array below.
					IActionIDFactory actionIDFactory = new ActionIDFactory();
					actionIDFactory.Add("RenameMappingAction", "Rename Mapping");
					actionIDFactory.Add("NewMappingAction", "New Mapping");
					actionIDFactory.Add("SaveAsMappingAction", "Save As Mapping");
					// These five definitions have empty names and captions and no handler; only
					// their action IDs are used.
					IActionDefinition[] actionDefinitions = 
                                        {
                                            new ActionDefinition("", "", "DeleteConfirmationAction", null),
                                            new ActionDefinition("", "", "RenameMappingAction", null),
                                            new ActionDefinition("", "", "SaveAsMappingAction", null),
                                            new ActionDefinition("", "", "NewMappingAction", null),
                                            new ActionDefinition("", "", "EditMappingAction", null)
                                        };

					// The out parameter is assigned before the return, since C# requires it on
					// every path that returns.
					mappingActionsLogic = new MappingActionsLogic(mappingActionsUI, actionDefinitions);
					return actionIDFactory;
				}
    }
}
