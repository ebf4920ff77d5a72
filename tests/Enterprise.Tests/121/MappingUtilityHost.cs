/*
 * RunningUtility starts the mapping utility in-process against a configuration folder, and it also
 * serves as the utility's name editor, so tests can script name answers and collect error
 * messages. The constructor seeds the folder and installs the host. Start creates the session, the
 * main form and the context, hooks this object in for name prompts, then builds and shows the
 * window. Store and Stored write and read mappings in the System Configuration, and Dispose tears
 * things down in reverse order.
 */
using System;
using System.Windows.Forms;
using Enterprise.Tests.Part073;
using JalvoVan.Std.Applications.Bom.Maps;
using JalvoVan.Std.Applications.Bom.Maps.Host;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Strategy;
using JalvoVan.Std.Bom.Maps.UI;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using SystemConfigurationMappingStorageReader = JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageReader;
using SystemConfigurationMappingStorageWriter = JalvoVan.Std.Bom.Maps.JalvoVan.SystemConfigurationMappingStorageWriter;
using JalvoVanValidateAttributeMapping = JalvoVan.Std.Bom.Maps.JalvoVan.JalvoVanValidateAttributeMapping;

namespace Enterprise.Tests.Part121
{
    /// <summary>
    /// The utility started as its Main does on the example host (347), the System Configuration in a temporary
    /// folder, with the answers of the name dialog given in turn.
    /// </summary>
    public sealed class RunningUtility : IDisposable, INameEditorScreenUI
    {
        /// <summary>
        /// Owns the configuration folder; it is disposed last, after the host is uninstalled.
        /// </summary>
        public readonly ConfigurationFolder Folder = new ConfigurationFolder();
        /// <summary>
        /// EditName consumes one answer per name prompt, so tests enqueue a name before each action
        /// that asks for one.
        /// </summary>
        public readonly System.Collections.Generic.Queue<string> Names = new System.Collections.Generic.Queue<string>();
        public readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();
        public MainMapScreenForm Main;
        public MappingApplicationBuilderContext Context;
        public SmSessionClass Session;

        public RunningUtility()
        {
            // Creates the configuration entry that Store later writes mappings into, with empty
            // content, so it exists before the host is installed.
            Folder.SetData("Default", "jalvovan.std.bom.copy.config", "");
            Folder.SetNls("en", "BOM", "Controls", "<item ID=\"MNIADDNODEMAPPING.Caption\"><messageText>Add Node Mapping</messageText></item>");
            // Takes the folder root, so it runs after the folder has been seeded.
            MappingUtilityHost.Install(Folder.Root);
        }

        /// <summary>Starts the utility as Program.Main does (the splash of 066 included), its main window shown.</summary>
        public bool Start()
        {
            ISplashScreenUI splash = new MappingSplashScreenUI();
            ISmSession session = JalvoVanMappingApplicationBuilder.CreateSession(splash, new SmEngineClass(), Program.ApplicationName, "no-such.ini");
            // Kept as the concrete class so tests can reach its services and model.
            Session = (SmSessionClass)session;
            Main = new MainMapScreenForm();
            Context = Program.CreateContext(session, splash, Main);
            // Set before Build, so the built logic uses this object for name prompts instead of a
            // real dialog.
            Context.NameEditorScreenUI = this;
            bool built = JalvoVanMappingApplicationBuilder.Build(Context);
            Main.Show();
            // Processes pending window messages, so the shown form has handled them before a test
            // touches its controls.
            Application.DoEvents();
            return built;
        }

        /// <summary>The storage kept in the System Configuration, read afresh.</summary>
        public IMappingStorage Stored()
        {
            // A new reader on each call shows what is actually in the configuration, not the
            // utility's in-memory state. It reads with the context's keys, so it reads where the
            // utility writes, and it needs Start to have run, since it uses Session and Context.
            JalvoVanNodeTypeFactory types = new JalvoVanNodeTypeFactory(Session.MetaInfo);
            IXMLManager xml = new XMLManager(types, null, new JalvoVanValidateAttributeMapping(), new MappingFactory(new MappingIdentifier()), new MapperFactory());
            return new SystemConfigurationMappingStorageReader(Configuration.Create(), xml, Context.MappingConfigurationSetUri, Context.MappingConfigurationTimestampKey, Context.MappingConfigurationDefinitionKey).ReadMappingsStorage();
        }

        /// <summary>Stores mappings before the utility starts, as an earlier run saved them.</summary>
        public void Store(IMappingStorage storage)
        {
            // Writes with fixed key names; called before Start, so the utility loads these
            // mappings at startup.
            new SystemConfigurationMappingStorageWriter(Configuration.Create(), "jalvovan.std.bom.copy.config", "MappingsTimestamp", "Mappings").WriteMappingsStorage(storage);
        }

        /// <summary>
        /// Returns null once the queue is empty.
        /// </summary>
        public string EditName(string title, string name) { return Names.Count > 0 ? Names.Dequeue() : null; }
        public void ShowError(string message) { Errors.Add(message); }

        public void Dispose()
        {
            // Main is still null if Start never ran.
            if (Main != null) Main.Dispose();
            MappingUtilityHost.Uninstall();
            Folder.Dispose();
        }
    }
}
