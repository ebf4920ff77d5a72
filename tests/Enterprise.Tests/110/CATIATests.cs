/*
 * Runs the add-on's web pages inside a real ASP.NET application domain and checks what they send
 * back to the host application. PageHost.Instance builds that domain once, in a temporary folder
 * holding the test binaries and the machine settings, and every test then calls into it through a
 * remoting proxy. For each call, Run can register a new engine database and sign a user in, then
 * builds an HttpContext with its own session and creates the page class by name. It fills the
 * page's markup controls by reflection, processes the request and returns status, redirect, body
 * and the session left behind. Save, SearchView and OpenModeGridCommands also read back stored
 * objects or the commands an add-on set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Hosting;
using Enterprise.Tests.Part217;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using Xunit;

namespace Enterprise.Tests.Part110
{
    /// <summary>
    /// All tests share PageHost.Instance, so the temporary application folder and domain are built
    /// by whichever test runs first and reused by the rest.
    /// </summary>
    public class CATIATests
    {
        /// <summary>A page's command bar as the add-ons fill it.</summary>
        private class Commands : ICommands
        {
            /// <summary>
            /// Keyed by command name; a later SetCommandUrl for the same command overwrites the
            /// earlier URL, and the target and enabled flags are not kept.
            /// </summary>
            public readonly Dictionary<string, string> Urls = new Dictionary<string, string>();
            /// <summary>
            /// Maps each command name to the last event name set for it; the enabled flag and
            /// parameters are dropped.
            /// </summary>
            public readonly Dictionary<string, string> Callbacks = new Dictionary<string, string>();
            /// <summary>
            /// Kept in the order added, duplicates included; RemoveContext drops only the first
            /// match.
            /// </summary>
            public readonly List<string> Contexts = new List<string>();
            /// <summary>
            /// Stays null unless an add-on assigns it, which is how OpenModeGridCommands tells
            /// whether the add-on touched the menu.
            /// </summary>
            public ISmMenuItems HardCodedMenuItems { get; set; }
            public void AddContext(string contextName) { Contexts.Add(contextName); }
            public void RemoveContext(string contextName) { Contexts.Remove(contextName); }
            public void ClearContexts() { Contexts.Clear(); }
            public void SetCommandUrl(string commandName, string url, string target, bool enabled) { Urls[commandName] = url; }
            public void SetCallback(string commandName, string eventName, bool enabled, NameValueCollection parameters = null) { Callbacks[commandName] = eventName; }
        }

        /// <summary>The pages run as the web application runs them: in an ASP.NET application domain, in a form (as their markup has them).</summary>
        public class PageHost : MarshalByRefObject
        {
            /// <summary>
            /// Lives in the test's own domain and holds the proxy to the PageHost created inside
            /// the ASP.NET domain.
            /// </summary>
            private static PageHost instance;

            public static PageHost Instance
            {
                get
                {
                    if (instance == null)
                    {
                        // A fresh GUID folder per process keeps repeated or parallel runs from
                        // sharing files; ApplicationHost loads the host type from root/bin, hence
                        // every test DLL is copied there.
                        string root = Path.Combine(Path.GetTempPath(), "catia-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(Path.Combine(root, "bin"));
                        foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                            File.Copy(f, Path.Combine(root, "bin", Path.GetFileName(f)));
                        // An empty configuration lets the ASP.NET domain start with default
                        // settings.
                        File.WriteAllText(Path.Combine(root, "web.config"), "<configuration/>");
                        // the web application's settings: the add-ons of the externalApplication configuration
                        string settings = Path.Combine(root, "ConfigurationSettings/Data/Machine");
                        Directory.CreateDirectory(settings);
                        // The settings files are copied under the same relative path so the add-on
                        // manager inside the hosted domain finds the configured add-ons.
                        foreach (string f in Directory.GetFiles(Path.Combine(WebApplication.Folder, "ConfigurationSettings/Data/Machine")))
                            File.Copy(f, Path.Combine(settings, Path.GetFileName(f)));
                        // The folder is removed when the test domain unloads or the process exits;
                        // any deletion error is swallowed so shutdown is not interrupted.
                        EventHandler remove = delegate { try { Directory.Delete(root, true); } catch (Exception) { } };
                        AppDomain.CurrentDomain.DomainUnload += remove;
                        AppDomain.CurrentDomain.ProcessExit += remove;
                        // Starts a new ASP.NET domain with virtual root "/" on the folder and
                        // returns a proxy to a PageHost created there; every later call on it runs
                        // in that domain.
                        instance = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", root);
                    }
                    return instance;
                }
            }

            /// <summary>
            /// A null lease makes the remoting object live as long as its domain, so the shared
            /// instance is not disconnected between tests.
            /// </summary>
            public override object InitializeLifetimeService() { return null; }

            /// <summary>A database of the PLM engine with the user and a CATIA part of file F-1 (component Bracket).</summary>
            private static string AddDatabase()
            {
                // The GUID makes alias, replica and identifier unique, so databases added by
                // earlier Run calls in the same domain do not clash.
                string replica = Guid.NewGuid().ToString();
                ((SmEngineClass)JalvoVanEngine.SmEngine).DatabaseList.Add(new SmDatabaseClass
                {
                    Alias = "DB" + replica, Password = "dbpw", ReplicaIdentifier = replica, Identifier = "db-" + replica,
                    Content = s =>
                    {
                        // This login and password are the ones Run puts into the authentication
                        // data when it signs in.
                        s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 7, Login = "carl", Password = "pw" });
                        // Class 100 carries the file id and component name the pages look objects
                        // up by, and is given the FileComponent mechanism.
                        SmClassClass part = s.MetaInfoObject.DefineClass(100, "CATPart", "TDM_CATPARTS", ClassTypeEnum.SM_CLASS_NORMAL);
                        part.AddAttribute("TDM_FILE_ID", SmDataTypesEnum.smTypeChar, 40);
                        part.AddAttribute("TDM_COMPONENT_NAME", SmDataTypesEnum.smTypeChar, 40);
                        s.MetaInfoObject.DefineMechanism((int)SmObjectMechanismType.FileComponent, "File Component");
                        part.Mechanisms.Add((int)SmObjectMechanismType.FileComponent);
                        // Operation 12 matches the ap.LCOID=12 the lifecycle test passes.
                        s.MetaInfoObject.DefineOperation(12, "CopyFile");
                        // The session utility and menu are registered under the service names the
                        // pages read from the session.
                        SmSessionUtilClass util = new SmSessionUtilClass();
                        util.Init(s);
                        s.Services["SmUtil.SmSessionUtil"] = util;
                        s.Services["SmartMenu.SmMenu"] = new SmMenuClass();
                    }
                });
                // The replica id serves both as authentication data and as the SessionInfo replica
                // in Run.
                return replica;
            }

            /// <summary>Runs the page (class name) for the request, the user signed in if asked; status, redirect location, body.</summary>
            public string[] Run(string pageType, string path, string query, bool signIn, string cookie, string posted = null)
            {
                // Without signIn no database or user session is made; replica and usid stay null
                // and the user result is null.
                string replica = signIn ? AddDatabase() : null;
                string usid = signIn ? JalvoVanRuntime.GetInstance().CreateUserSession("jalvovan", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "carl", "pw")) : null;
                StringWriter body = new StringWriter();
                // A posted body switches to PostRequest; the leading slash is trimmed because
                // SimpleWorkerRequest takes the page relative to the application root.
                HttpContext context = new HttpContext(posted == null ? new SimpleWorkerRequest(path.TrimStart('/'), query, body) : new PostRequest(path.TrimStart('/'), query, body, posted));
                // Every request gets a new in-proc session (new id, empty items, 20-minute
                // timeout), so no session state carries from one Run to the next.
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"), new SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                // Must be set before the cookie, UserInfo and SessionUtility calls below, which
                // work on the current context.
                HttpContext.Current = context;
                // The cookie is added under the name the Connect page echoes back, e.g. "ticket-1"
                // in the Connect test.
                if (cookie != null) context.Request.Cookies.Add(new HttpCookie("JalvovanAuthentication", cookie));
                // Binds the new user session and database to this request, so
                // SessionUtility.SmSession below resolves to them.
                if (signIn) UserInfo.GetInstance().SessionInfo = new SessionInfo(usid, replica);
                // A lookup by file F-1 needs the part to exist: in a fresh database it becomes
                // object 1, giving the lifecycle redirect OID=1, while F-2 finds nothing.
                if (signIn && query.Contains("ap.FID=F-1"))
                {
                    ISmObject part = SessionUtility.SmSession.ObjectStore.NewObject(100);
                    part.set_Value("TDM_FILE_ID", "F-1");
                    part.set_Value("TDM_COMPONENT_NAME", "Bracket");
                    part.InsertEx(SessionUtility.SmSession.ObjectStore.DefaultBehavior);
                }
                // Every signed-in POST gets the project and link classes; the Save test's query
                // has no ap.FID, so the part is inserted once, by AddProject.
                if (signIn && posted != null) AddProject();
                // The type is loaded by name from the add-on assembly; throwOnError makes a wrong
                // name fail at once instead of giving null.
                Page page = (Page)Activator.CreateInstance(Type.GetType(pageType + ", JalvoVan.Std.Applications.CATIAIntegration", true));
                // Gives the page its .aspx location so relative URLs and redirects resolve as they
                // would from the deployed file.
                page.AppRelativeVirtualPath = "~" + path;
                // The page class is created without its markup, so its control fields would stay
                // null. Before controls initialise, this adds an HtmlForm and walks each class
                // from the page type up to Page. Every null WebControl or HtmlControl field gets a
                // new control with the field's name as ID, is placed in the form and assigned
                // back.
                page.PreInit += delegate
                {
                    // the controls of the page's markup, in its form
                    HtmlForm form = new HtmlForm();
                    page.Controls.Add(form);
                    // DeclaredOnly with the BaseType loop reaches private fields of every
                    // intermediate base class, which GetFields on the page type alone would not
                    // return.
                    for (Type type = page.GetType(); type != typeof(Page); type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if ((typeof(WebControl).IsAssignableFrom(field.FieldType) || typeof(HtmlControl).IsAssignableFrom(field.FieldType)) && field.GetValue(page) == null)
                            {
                                Control control = (Control)Activator.CreateInstance(field.FieldType);
                                control.ID = field.Name;
                                form.Controls.Add(control);
                                field.SetValue(page, control);
                            }
                };
                // A Response.Redirect or End aborts the thread; ResetAbort cancels the abort so
                // Run can still return the status and redirect location.
                try
                {
                    ((IHttpHandler)page).ProcessRequest(context);
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (HttpUnhandledException x)
                {
                    // The page's own exception is rethrown by message, e.g. "ap.HAN must have
                    // value." in SaveNeedsTheHostApplication.
                    throw new InvalidOperationException(x.InnerException.ToString());
                }
                // Flushing writes the buffered response into body before it is read.
                context.Response.Flush();
                // null when not signed in, "" when the page cleared the session's Usid (the
                // Disconnect case), otherwise "usid|database identifier", which the Connect test
                // splits on '|'.
                string user = !signIn ? null : UserInfo.GetInstance().SessionInfo.Usid == null ? "" : usid + "|" + SessionUtility.SmSession.Database.Identifier;
                return new string[] { context.Response.StatusCode.ToString(), context.Response.RedirectLocation, body.ToString(), user };
            }

            /// <summary>A request that posts the text (XML) to the page, as CATIA posts its state package.</summary>
            private class PostRequest : SimpleWorkerRequest
            {
                /// <summary>
                /// The body is held as UTF-8 bytes, so the content length below is a byte count,
                /// not a character count.
                /// </summary>
                private readonly byte[] posted;
                public PostRequest(string page, string query, TextWriter output, string posted) : base(page, query, output) { this.posted = System.Text.Encoding.UTF8.GetBytes(posted); }
                /// <summary>
                /// Reporting POST with the whole body preloaded lets the page read the posted XML
                /// from the request stream.
                /// </summary>
                public override string GetHttpVerbName() { return "POST"; }
                public override byte[] GetPreloadedEntityBody() { return posted; }
                public override bool IsEntireEntityBodyIsPreloaded() { return true; }
                public override string GetKnownRequestHeader(int index)
                {
                    // Content-Length and Content-Type come from the posted bytes and a fixed
                    // text/xml; every other header falls back to the base request.
                    return index == HeaderContentLength ? posted.Length.ToString() : index == HeaderContentType ? "text/xml" : base.GetKnownRequestHeader(index);
                }
            }

            /// <summary>A project (object 2, class 200, named Apollo) and the link classes from projects and between CATIA documents; the part of file F-1 (object 1).</summary>
            private static void AddProject()
            {
                // Defines project class 200 with NAME as its primary attribute, link class 300
                // from projects to class 100, and link class 301 between class 100 objects.
                SmSessionClass session = (SmSessionClass)SessionUtility.SmSession;
                SmClassClass project = session.MetaInfoObject.DefineClass(200, "Project", "TDM_PROJECTS", ClassTypeEnum.SM_CLASS_NORMAL);
                project.AddAttribute("NAME", SmDataTypesEnum.smTypeChar, 40);
                project.PrimaryAttributeNames.Add("NAME");
                SmClassClass projectDocuments = session.MetaInfoObject.DefineClass(300, "Project Documents", "TDM_PROJECT_DOCUMENTS", ClassTypeEnum.SM_CLASS_NORMAL);
                projectDocuments.FromClassId = 200;
                projectDocuments.ToClassId = 100;
                SmClassClass structure = session.MetaInfoObject.DefineClass(301, "CAD Structure", "TDM_CAD_STRUCTURE", ClassTypeEnum.SM_CLASS_NORMAL);
                structure.FromClassId = structure.ToClassId = 100;
                // Insertion order fixes the ids the Save test uses: the part becomes object 1 and
                // the project object 2, matching LTPOID=2 and the links Save checks.
                ISmObject part = session.ObjectStore.NewObject(100);
                part.set_Value("TDM_FILE_ID", "F-1");
                part.set_Value("TDM_COMPONENT_NAME", "Bracket");
                part.InsertEx(session.ObjectStore.DefaultBehavior);
                ISmObject apollo = session.ObjectStore.NewObject(200);
                apollo.set_Value("NAME", "Apollo");
                apollo.InsertEx(session.ObjectStore.DefaultBehavior);
            }

            /// <summary>Runs the save page on the tree CATIA posts: the page's answer, then the PLM's CATIA documents (id: file id, component) and whether project 2 holds document 3 and 3 holds 1.</summary>
            public string[] Save(string query, string tree)
            {
                // Always signs in and posts the tree, so AddProject has run before the page stores
                // anything.
                string[] answer = Run("JalvoVan.Std.Applications.CATIAIntegration.Views.Save.Save", "/AddOns/CATIA/Views/Save/Save.aspx", query, true, null, tree);
                ISmObjectStore store = SessionUtility.SmSession.ObjectStore;
                List<string> saved = new List<string>();
                // Only ids 1 to 3 of class 100 are probed; missing ones are skipped, so the test's
                // result reads "1: F-1, Bracket; 3: <new file id>, Lander; ..." with id 2 taken by
                // the project.
                for (int id = 1; id <= 3; id++)
                {
                    ISmObject document = store.RetrieveObject(100, id);
                    if (document != null) saved.Add(id + ": " + document.get_Value("TDM_FILE_ID") + ", " + document.get_Value("TDM_COMPONENT_NAME"));
                }
                // Two flags: whether project 2 links to document 3, and whether document 3 links
                // to document 1.
                saved.Add((store.RetrieveOneLevelLink(300, 200, 2, 100, 3) != null) + ", " + (store.RetrieveOneLevelLink(301, 100, 3, 100, 1) != null));
                // Only the body of the page's answer is kept, followed by the store summary.
                return new string[] { answer[2], string.Join("; ", saved) };
            }

            /// <summary>The search view as the add-on manager has the host application's add-on set it: title, whether it is a context.</summary>
            public string[] SearchView(string hostApplication)
            {
                // %3B is an encoded semicolon in the host view parameter; the add-on manager reads
                // the host name and view parameter from this query.
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Views/Searches/Default.aspx", "ap.HAN=" + hostApplication + "&ap.HAVP=DC%3BCATIA", new StringWriter()));
                SmSessionClass session = new SmSessionClass();
                session.MetaInfoObject.DefineClass(100, "Document", "TDM_DOCUMENTS", ClassTypeEnum.SM_CLASS_NORMAL);
                AddOnManager manager = new AddOnManager();
                JalvoVan.Std.Web.External.Search.View view = new JalvoVan.Std.Web.External.Search.View();
                manager.UpdateView(ScenarioType.Search, new JalvoVan.Std.Web.External.Search.ViewData(JalvoVan.Std.Web.External.Search.Section.Title, view, session, manager));
                // The first two loaded add-ons' type names, then the title and context flag the
                // update left on the view.
                return new string[] { manager.AddOns[0].GetType().Name, manager.AddOns[1].GetType().Name, view.Title, view.AddToContextManager.ToString() };
            }

            /// <summary>The search results grid's commands in Open mode, as the add-on manager has the host's add-on set them: items, contexts, OK's URL, Cancel's event.</summary>
            public string[] OpenModeGridCommands(bool catia)
            {
                // Open mode is the "O" before the encoded semicolon in ap.HAVP.
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Views/Searches/Default.aspx", "ap.HAN=CATIA&ap.HAVP=O%3Bx", new StringWriter()));
                SmSessionClass session = new SmSessionClass();
                session.MetaInfoObject.DefineClass(100, "CATPart", "TDM_CATPARTS", ClassTypeEnum.SM_CLASS_NORMAL);
                // Only with this mechanism does the host's add-on rewrite the commands; without it
                // the test expects them untouched.
                if (catia) session.MetaInfoObject.DefineMechanism(1, "CATIA", true);
                session.Services["SmartMenu.SmMenu"] = new SmMenuClass();
                Commands commands = new Commands();
                // Seeded so the test can see whether the add-on clears the contexts: "" when
                // cleared, "std.CtxDefault" when left.
                commands.Contexts.Add("std.CtxDefault");
                AddOnManager manager = new AddOnManager();
                manager.UpdateCommands(ScenarioType.SearchResults, new SearchResults.CommandsData(SearchResults.Section.Objects, commands, session, manager, new ObjectIdentifierCollection()));
                // null when no add-on set menu items, otherwise the first two command ids joined
                // by a comma.
                string items = commands.HardCodedMenuItems == null ? null : commands.HardCodedMenuItems[0].CommandId + "," + commands.HardCodedMenuItems[1].CommandId;
                string url, callback;
                // TryGetValue leaves url and callback null when the add-on set nothing for those
                // commands.
                commands.Urls.TryGetValue("std.OK", out url);
                commands.Callbacks.TryGetValue("std.WEDCancel", out callback);
                return new string[] { items, string.Join(",", commands.Contexts), url, callback };
            }
        }

        /// <summary>
        /// The usid and database identifier expected in the page come from Run's user result, and
        /// onConnect must come before onDBSelect.
        /// </summary>
        [Fact]
        public void ConnectSendsTheUsersSessionCookieAndDatabaseToCATIA()
        {
            string[] answer = PageHost.Instance.Run("JalvoVan.Std.Applications.CATIAIntegration.Views.Connect.Default", "/AddOns/CATIA/Views/Connect/Default.aspx", "ap.HAN=CATIA", true, "ticket-1");
            string page = answer[2], usid = answer[3].Split('|')[0];
            Assert.Contains("(window.external.Callback)(\"onConnect\", {\"USID\": \"" + usid + "\", \"userId\": \"carl\", \"cookie\": \"ticket-1\"});", page);
            Assert.Contains("(\"onDBSelect\", {\"databaseId\": \"" + answer[3].Split('|')[1] + "\", \"replicaId\": \"", page);
            Assert.Contains("}); window.close();", page);
            Assert.True(page.IndexOf("onConnect") < page.IndexOf("onDBSelect"));
        }
    
        /// <summary>
        /// An empty user result shows the page cleared the signed-in session.
        /// </summary>
        [Fact]
        public void DisconnectTellsCATIAAndLogsTheUserOut()
        {
            string[] answer = PageHost.Instance.Run("JalvoVan.Std.Applications.CATIAIntegration.Views.Disconnect.Default", "/AddOns/CATIA/Views/Disconnect/Default.aspx", "ap.HAN=CATIA", true, "ticket-1");
            Assert.Contains("(window.external.Callback)(\"onDisconnect\", {}); window.close();", answer[2]);
            Assert.Equal("", answer[3]);
        }

        /// <summary>
        /// Runs without signing in; the file need not exist because the page only echoes ap.CN and
        /// ap.FID back.
        /// </summary>
        [Fact]
        public void CallbackSendsTheExistingDocumentToCATIAOnlyInItsModes()
        {
            const string page = "JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Callback";
            string[] answer = PageHost.Instance.Run(page, "/AddOns/CATIA/Views/Callback/Callback.aspx", "ap.HAN=CATIA&ap.HAVP=IC%3Bx&ap.FID=F-9&ap.CN=Bracket", false, null);
            Assert.Contains("(window.external.Callback)(\"OnOpenExistingDocument\", {\"ap.CN\": \"Bracket\", \"ap.FID\": \"F-9\"}); window.close();", answer[2]);
            // Save mode ("S") has no callback: the page sends nothing.
            answer = PageHost.Instance.Run(page, "/AddOns/CATIA/Views/Callback/Callback.aspx", "ap.HAN=CATIA&ap.HAVP=S&ap.FID=F-9&ap.CN=Bracket", false, null);
            Assert.DoesNotContain("window.external.Callback", answer[2]);
        }

        /// <summary>
        /// Run inserts the F-1 part only for signed-in queries naming F-1, so the first case finds
        /// object 1 and the second finds none.
        /// </summary>
        [Fact]
        public void LifecycleOpensTheLifecycleEditorOnTheObjectOfTheFile()
        {
            const string page = "JalvoVan.Std.Applications.CATIAIntegration.Views.Lifecycle.Default";
            string[] answer = PageHost.Instance.Run(page, "/AddOns/CATIA/Views/Lifecycle/Default.aspx", "ap.HAN=CATIA&ap.FID=F-1&ap.CN=Bracket&ap.LCOID=12", true, null);
            Assert.Equal("302", answer[0]);
            Assert.Equal("/Views/Lifecycle/Default.aspx?CID=100&OID=1&ap.LCOID=12", answer[1]);
            // An unknown file: the editor opens without an object.
            answer = PageHost.Instance.Run(page, "/AddOns/CATIA/Views/Lifecycle/Default.aspx", "ap.HAN=CATIA&ap.FID=F-2&ap.CN=Bracket&ap.LCOID=12", true, null);
            Assert.Equal("/Views/Lifecycle/Default.aspx", answer[1]);
            // At the end of the operation the window is closed through the cancel callback.
            answer = PageHost.Instance.Run(page, "/AddOns/CATIA/Views/Lifecycle/Default.aspx", "ap.HAN=CATIA&EO=true", true, null);
            Assert.Contains("(\"onCancel\", {}); window.close();", answer[2]);
        }

        /// <summary>
        /// With the mechanism the grid keeps only OK and Cancel and its contexts are cleared;
        /// without it nothing changes.
        /// </summary>
        [Fact]
        public void InOpenModeTheSearchResultsGridOffersOnlyOpenAndCancel()
        {
            Assert.Equal(new[] { "std.OK,std.WEDCancel", "", "javascript:OpenFile();", "onCancel" }, PageHost.Instance.OpenModeGridCommands(true));
            // Not a CATIA database: the add-on leaves the commands as they are.
            Assert.Equal(new[] { null, "std.CtxDefault", null, null }, PageHost.Instance.OpenModeGridCommands(false));
        }

        /// <summary>
        /// The add-on is created with empty argument arrays and no manager; the seeded context and
        /// empty URL map must come back unchanged.
        /// </summary>
        [Fact]
        public void FindComponentLeavesTheSearchPagesCommandsAsTheyAre()
        {
            Commands commands = new Commands();
            commands.Contexts.Add("std.CtxDefault");
            new JalvoVan.Std.Applications.CATIAIntegration.AddOn.FindComponent(new string[0], new string[0]).UpdateCommands(ScenarioType.Search,
                new JalvoVan.Std.Web.External.Search.CommandsData(JalvoVan.Std.Web.External.Search.Section.Toolbar, commands, new SmSessionClass(), null));
            Assert.Equal(new[] { "std.CtxDefault" }, commands.Contexts);
            Assert.Empty(commands.Urls);
        }

        /// <summary>
        /// Checks the link texts and that they appear in the order Advanced, Save, Cancel.
        /// </summary>
        [Fact]
        public void TheProjectManagersBarSavesWithTheChosenLinksOrCancels()
        {
            string[] answer = PageHost.Instance.Run("JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager.ContextIndicatorPage",
                "/AddOns/CATIA/Views/SaveProjectManager/ContextIndicatorPage.aspx", "ap.HAN=CATIA&ap.HAVP=S&ap.FN=Bracket.CATPart", true, null);
            Assert.Contains("File name: Bracket.CATPart", answer[2]);
            Assert.Contains("<a href=\"javascript:redirectToSave(true);\" id=\"mnuSave\">Save</a>", answer[2]);
            Assert.Contains("<a href=\"javascript:redirectToSave(false);\" id=\"mnuAdvanced\">Advanced</a>", answer[2]);
            Assert.Contains("<a href=\"javascript:(window.external.Callback)(&quot;onCancel&quot;, {}); window.close();\" id=\"mnuCancel\">Cancel</a>", answer[2]);
            Assert.True(answer[2].IndexOf("mnuAdvanced") < answer[2].IndexOf("mnuSave") && answer[2].IndexOf("mnuSave") < answer[2].IndexOf("mnuCancel"));
        }

        /// <summary>
        /// The root product has no FileId and gets a new one; the part carries F-1, which
        /// AddProject already stored; LTPCID=200 and LTPOID=2 choose AddProject's project.
        /// </summary>
        [Fact]
        public void SaveStoresCATIAsTreeAndLinksItsRootToTheChosenProject()
        {
            const string tree = "<TreeData><File Id=\"_0\" FileName=\"Lander.CATProduct\" ComponentName=\"Lander\" IntegrationBehavior=\"File Component\" Root=\"1\" />"
                + "<File Id=\"_1\" FileName=\"Bracket.CATPart\" FileId=\"F-1\" ComponentName=\"Bracket\" IntegrationBehavior=\"File Component\" /><Link Parent=\"_0\" Child=\"_1\" /></TreeData>";
            string[] answer = PageHost.Instance.Save("ap.HAN=CATIA&ap.TID=T-1&ap.OID=op-1&PS=true&LTPCID=200&LTPOID=2", tree);
            Assert.Contains("Link to project: Apollo", answer[0]);
            Assert.Matches("\\(window.external.Callback\\)\\(\"onSaveComplete\", \\{\"TicketId\": \"[0-9a-f]{32}\"\\}\\); window.close\\(\\);", answer[0]);
            // The part of file F-1 is updated, the product is created with a new file id, the product holds the part, the project the product.
            Assert.Matches("^1: F-1, Bracket; 3: [-0-9a-f]{36}, Lander; True, True$", answer[1]);
        }

        /// <summary>
        /// Runs against the Part217 signed-in browser instead of PageHost, with project class 10,
        /// object 1 and document class 21; the product id read from the saved table is reused to
        /// build the project manager's tree node ids.
        /// </summary>
        [Fact]
        public void TheWebApplicationSavesCATIAsTreeUnderTheChosenProjectWhichItsProjectManagerThenShows()
        {
            const string tree = "<TreeData><File Id=\"_0\" FileName=\"Wing.CATProduct\" ComponentName=\"Wing\" IntegrationBehavior=\"CATIA\" Root=\"1\" />"
                + "<File Id=\"_1\" FileName=\"Rib.CATPart\" ComponentName=\"Rib\" IntegrationBehavior=\"CATIA\" /><Link Parent=\"_0\" Child=\"_1\" /></TreeData>";
            Enterprise.Tests.Part217.SignedInBrowser browser = new Enterprise.Tests.Part217.SignedInBrowser();
            string saved = browser.Send("/AddOns/CATIA/Views/Save/Save.aspx?ap.HAN=CATIA&ap.TID=T-1&PS=true&LTPCID=10&LTPOID=1", tree, "text/xml");
            Assert.Contains("Link to project: Wing", saved);
            Assert.Contains("(\"onSaveComplete\"", saved);
            string product = System.Text.RegularExpressions.Regex.Match(saved, "<td>Wing.CATProduct</td><td>Wing</td><td>21/([0-9]+)</td>").Groups[1].Value;
            Assert.Matches("<td>Rib.CATPart</td><td>Rib</td><td>21/[0-9]+</td>", saved);
            // The project holds the product, the product the part.
            const string projectManager = "/AddOns/CATIA/Views/SaveProjectManager/ProjectManager.aspx?ap.HAN=CATIA";
            Assert.Contains("id=\"objectTree_10.1/21." + product + "\"", browser.Send(projectManager + "&CID=10&OID=1", null, null));
            Assert.Matches("id=\"objectTree_21." + product + "/21.[0-9]+\"><a [^>]*>Rib.CATPart</a>", browser.Send(projectManager + "&CID=21&OID=" + product, null, null));
            // Another sign-in's search (where CATIA Light is sent) finds what CATIA saved.
            Assert.Contains("CID=21&amp;OID=" + product + "\">Wing.CATProduct</a>", new Enterprise.Tests.Part217.SignedInBrowser().Send("/Views/Searches/?ap.HAN=CATIALight&ap.HAVP=DC;CATIA&class=21&name=Wing*", null, null));
        }

        /// <summary>
        /// Without ap.HAN the page throws, and Run rethrows it as InvalidOperationException
        /// carrying the page's message.
        /// </summary>
        [Fact]
        public void SaveNeedsTheHostApplication()
        {
            InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => PageHost.Instance.Run("JalvoVan.Std.Applications.CATIAIntegration.Views.Save.Save",
                "/AddOns/CATIA/Views/Save/Save.aspx", "ap.TID=T-1&PS=true", true, null));
            Assert.Contains("ap.HAN must have value.", error.Message);
        }
    }
}
