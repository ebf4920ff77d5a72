// The Admin Console shell's services (the shell itself is missing from the checkout; written from what the
// modules ask of it): the applet list, the configuration files, the PLM sessions and the translated texts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Common.CAB.JalvoVan.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;
using JalvoVan.Std.Common.CAB.JalvoVan.Utilities;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.Utility;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Admin.Console
{
    /// <summary>The console's applets; the loaders the modules register fill it when Load runs.</summary>
    public class AdminApplets : IAdminApplets
    {
        readonly List<IAdminApplet> applets = new List<IAdminApplet>();
        readonly List<IAdminAppletsLoader> loaders = new List<IAdminAppletsLoader>();
        readonly Dictionary<int, IAppletCategory> categories = new Dictionary<int, IAppletCategory>();

        public event EventHandler<DataEventArgs<IAdminApplet>> OnAppletAdded;
        public event EventHandler<DataEventArgs<IAdminApplet>> OnAppletClosed;

        public int Count { get { return applets.Count; } }

        public void Add(IAdminApplet applet)
        {
            applets.Add(applet);
            // The event fires after the applet is in the list, so handlers already see it counted.
            if (OnAppletAdded != null) OnAppletAdded(this, new DataEventArgs<IAdminApplet>(applet));
        }

        public void AddLoader(IAdminAppletsLoader loader) { loaders.Add(loader); }

        public void Load(WorkItem parentWorkItem)
        {
            // Loaders run in the order they were added. An applet exists only once a loader adds
            // it.
            foreach (IAdminAppletsLoader loader in loaders) loader.Load(parentWorkItem);
        }

        /// <summary>Applets that refuse initialization (e.g. admin tools for a user who is no administrator) stay listed but disabled.</summary>
        public readonly List<IAdminApplet> Disabled = new List<IAdminApplet>();

        public void InitializeApplets()
        {
            // Disabled is rebuilt on each call. An applet whose Initialize returns false is listed
            // there.
            Disabled.Clear();
            foreach (IAdminApplet applet in applets)
                if (!applet.Initialize()) Disabled.Add(applet);
        }

        /// <summary>
        /// All stops at the first refusal, so the applets after it are never asked.
        /// </summary>
        public bool RequestCloseAll() { return applets.All(a => a.RequestClose()); }
        public bool CloseAllApplets() { return CloseAllApplets(true); }

        public bool CloseAllApplets(bool request)
        {
            // With request false, the applets are closed without being asked first.
            if (request && !RequestCloseAll()) return false;
            foreach (IAdminApplet applet in applets)
            {
                applet.Close();
                if (OnAppletClosed != null) OnAppletClosed(this, new DataEventArgs<IAdminApplet>(applet));
            }
            return true;
        }

        /// <summary>
        /// Adding an existing id replaces that category, and every category gets the generic
        /// application icon.
        /// </summary>
        public void AddCategory(int id, string name) { categories[id] = new AppletCategory { ID = id, Name = name, Icon = SystemIcons.Application }; }

        public IAppletCategory GetCategory(int categoryID)
        {
            IAppletCategory category;
            return categories.TryGetValue(categoryID, out category) ? category : null;
        }

        public IEnumerator<IAdminApplet> GetEnumerator() { return applets.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        class AppletCategory : IAppletCategory
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public Icon Icon { get; set; }
        }
    }

    /// <summary>Configuration by key: the XML file &lt;key&gt;.xml in the console's folder, read as T.</summary>
    public class ConfigurationService : IConfigurationService
    {
        readonly string folder;
        public ConfigurationService(string folder) { this.folder = folder; }

        public T GetConfiguration<T>(string key)
        {
            string file = Path.Combine(folder, key + ".xml");
            // A missing file yields default(T), which is null for reference types. Malformed XML
            // throws. For example, key "Menus" reads Menus.xml in the folder.
            if (!File.Exists(file)) return default(T);
            using (Stream s = File.OpenRead(file)) return (T)new XmlSerializer(typeof(T)).Deserialize(s);
        }
    }

    /// <summary>Texts from the NLS repository (146) in the session's language.</summary>
    public class NLSService : INLSService
    {
        readonly Translator translator = new Translator();
        public NLSService(string languageId) { translator.Init(languageId); }

        /// <summary>
        /// The id is passed before the appendix here, the reverse of this method's parameter order.
        /// </summary>
        public string Translate(string nameSpace, string appendix, string id) { return translator.GetMessage(nameSpace, id, appendix, ""); }

        /// <summary>Each control whose name is a message id of the namespace gets that message as its text.</summary>
        public void Translate(Control control, string nameSpace, string appendix)
        {
            string text = Translate(nameSpace, appendix, control.Name);
            // A null or empty message leaves the control's own text, and the walk still goes on
            // into its children.
            if (!string.IsNullOrEmpty(text)) control.Text = text;
            foreach (Control child in control.Controls) Translate(child, nameSpace, appendix);
        }

        public T Translate<T>() where T : new() { return NLSUtilities.Fill<T>(Translate); }
    }

    /// <summary>
    /// The console's PLM connection: the user logs in on a database of the PLM engine; each legacy tool gets a
    /// session of its own, logged in as the same user.
    /// </summary>
    public class JalvoVanServices : IJalvoVanServices, IJalvoVanLegacyServices
    {
        readonly ISmEngine engine;
        readonly string alias, user, password;
        ISmSession session;
        INLSService nls;

        public JalvoVanServices(ISmEngine engine, string alias, string user, string password)
        {
            this.engine = engine;
            this.alias = alias;
            this.user = user;
            this.password = password;
        }

        public ISmSession Session { get { return session; } }

        ISmSession Open()
        {
            ISmSession s = engine.CreateSession("Admin Console", "");
            // First throws when no database has the alias. Login catches only
            // UnauthorizedAccessException, so that error escapes Login.
            ISmDatabase db = Enumerable.Range(0, engine.DatabasesCount).Select(i => engine.get_Databases(i)).First(d => d.Alias == alias);
            ((SmSessionClass)s).OpenDatabaseConnection(alias, db.Password, false);
            if (!((SmSessionClass)s).UserLogin(user, password)) throw new UnauthorizedAccessException("Login failed for " + user);
            return s;
        }

        public bool Login()
        {
            try { session = Open(); }
            catch (UnauthorizedAccessException) { return false; }
            // The language falls back to "en" when the session has none.
            nls = new NLSService(string.IsNullOrEmpty(((SmSessionClass)session).DefaultLanguage) ? "en" : ((SmSessionClass)session).DefaultLanguage);
            return true;
        }

        /// <summary>
        /// Without a session, this only clears the field.
        /// </summary>
        public void Logout() { if (session != null) session.Close(); session = null; }
        public void Shoutdown() { Logout(); System.Windows.Forms.Application.Exit(); }
        /// <summary>
        /// The applet id is not used. Each call opens and logs in a further session as the same
        /// user.
        /// </summary>
        public ISmSession GetNewSession(string appletId) { return Open(); }
        public bool IsAdministrator { get { return session != null && session.UserMetaInfo.UserAdmin; } }
        public INLSService NLS { get { return nls; } }
        /// <summary>
        /// This and DefaultDatabase dereference the session, so they throw before a successful
        /// Login.
        /// </summary>
        public string DatabaseName { get { return session.Database.Name; } }
        public IJalvoVanDatabase DefaultDatabase { get { return GetJalvoVanDatabase(session.Database.Name); } }

        public IJalvoVanDatabase GetJalvoVanDatabase(string databaseName)
        {
            // The database is matched by Name here, but by Alias in Open.
            ISmDatabase db = Enumerable.Range(0, engine.DatabasesCount).Select(i => engine.get_Databases(i)).FirstOrDefault(d => d.Name == databaseName);
            return db == null ? null : new Database { Alias = db.Alias, Name = db.Name };
        }

        /// <summary>
        /// Nothing is switched: only the alias already logged in to reports success.
        /// </summary>
        public bool SwitchDatabase(string dataBaseAlias) { return dataBaseAlias == alias; }
        public void AllocateLicense() { ((SmSessionClass)session).AllocateLicenseEx("ADMIN", false); }
        public void FreeLicense() { }
        public void ShowHelp(int context) { }
        public IJalvoVanSplash GetProgress() { return null; }
        public void ShowAbout(string applicationName) { MessageBox.Show(applicationName, "About"); }

        class Database : IJalvoVanDatabase
        {
            public string Alias { get; set; }
            public string Name { get; set; }
        }
    }
}
