/*
 * Runs the web application's adaplet service inside an ASP.NET host in a separate application
 * domain, which tests reach through a proxy. Instance builds the host folder once, creates the
 * host and calls Start. Start writes the settings, a schema mapping and a vault file into the
 * host's base folder, then registers the PLM database that Fill fills. Call invokes one
 * ServiceAdapter method by reflection under a made-up HttpContext and turns the result into text
 * lines. Send pushes a whole request through HttpRuntime using the nested Request worker.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;
using JalvoVan.Std.SessionManagement.Connection.Providers;

namespace Enterprise.Tests.Part034
{
    /// <summary>
    /// The web application's side of the adaplet, hosted by ASP.NET in its own application domain (the
    /// adapter keeps its results in the application cache of the request): the PLM database of replica 1
    /// (classes Document, Part, link DocPart; users adaplet and designer; documents D-001/A "Spec", D-002/B
    /// "Plan", part P-1, D-001 linked to P-1, D-001's file in a vault), the settings of 217_WebApplication
    /// with the mapping files' folder. Call runs one ServiceAdapter method in a request and gives its
    /// result as text.
    /// </summary>
    public class MatrixHost : MarshalByRefObject
    {
        /// <summary>
        /// Class ids used by Fill's class definitions, by the link's ends and by Insert.
        /// </summary>
        public const short Document = 10, Part = 11, DocPart = 20;
        private static MatrixHost instance;
        /// <summary>
        /// Set by Start before the database is registered; Fill reads it when it maps vault folder
        /// 3.
        /// </summary>
        private string vault;

        public static MatrixHost Instance
        {
            get
            {
                // Creation happens under the lock, so tests running in parallel share one host
                // instead of each making its own.
                lock (typeof(MatrixHost))
                {
                    if (instance == null)
                    {
                        string dir = Path.Combine(Path.GetTempPath(), "matrix-host-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(dir);
                        // ASP.NET loads the hosted type's assembly from the application's bin
                        // folder, so the ln command makes bin a symbolic link to the test
                        // binaries. WaitForExit makes sure the link exists before the host is
                        // created.
                        System.Diagnostics.Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory + "\" \"" + Path.Combine(dir, "bin") + "\"").WaitForExit();
                        string web = Path.Combine(Part217.WebApplication.Root, "217_WebApplication");
                        foreach (string page in new[] { "JalvoVanAdaplet.asmx", "FilesViewer.aspx" })
                            File.Copy(Path.Combine(web, page), Path.Combine(dir, page));
                        File.WriteAllText(Path.Combine(dir, "web.config"), "<configuration><system.web><hostingEnvironment shadowCopyBinAssemblies=\"false\" /></system.web></configuration>");
                        // CreateApplicationHost starts a new domain whose base folder is dir and
                        // returns a proxy to a MatrixHost made there, so Start runs inside that
                        // domain.
                        instance = (MatrixHost)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(MatrixHost), "/", dir);
                        instance.Start(web);
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Returning null gives the remoting proxy an unlimited lease, so a host held only through
        /// the proxy stays alive between tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private void Start(string web)
        {
            // This runs in the hosted domain, so the base folder here is the host folder and not
            // the test binaries' folder.
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings/Data/Default");
            Directory.CreateDirectory(settings);
            // Copies the integration settings with two locations rewritten: user mapping files now
            // come from the application's MatrixIntegration folder, and schema mapping from this
            // base folder, where SchemaMapping.xml is written next. Each Replace matches only that
            // exact element text and leaves anything else unchanged.
            File.WriteAllText(Path.Combine(settings, "jalvovan.std.MatrixIntegration.config.xml"),
                File.ReadAllText(Path.Combine(web, "ConfigurationSettings/Data/Default/jalvovan.std.MatrixIntegration.config.xml"))
                    .Replace("<UserMappingFileLocation>MatrixIntegration<", "<UserMappingFileLocation>" + Path.Combine(web, "MatrixIntegration") + "<")
                    .Replace("<schemaMappingFileLocation>MatrixIntegration<", "<schemaMappingFileLocation>" + AppDomain.CurrentDomain.BaseDirectory + "<"));
            // Document as in the application's mapping; Part shows only its title (and the basic attributes).
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchemaMapping.xml"), "<SchemaMapping>"
                + "<Class SmName=\"Document\" MappedName=\"type_Document\" DisplayName=\"Document\" />"
                + "<Class SmName=\"Part\" ExposeAllAttributes=\"false\"><Attribute SmName=\"CN_TITLE\" MappedName=\"attribute_Title\" /></Class></SchemaMapping>");
            File.Copy(Path.Combine(web, "ConfigurationSettings/Data/Default/jalvovan.std.dataSources.config.xml"), Path.Combine(settings, "jalvovan.std.dataSources.config.xml"), true);
            vault = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vault");
            Directory.CreateDirectory(vault);
            // d001.txt is the file name Insert gives D-001, placed in the folder that Fill maps as
            // vault 3.
            File.WriteAllText(Path.Combine(vault, "d001.txt"), "the specification");
            ((SmEngineClass)JalvoVanEngine.SmEngine).DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "dbpw", ReplicaIdentifier = "1", Content = Fill });
        }

        /// <summary>
        /// The method's result, one line an item: objects as "oid type name revision", relationships as
        /// "type from to", attributes as "name=value", files as "file store"; an exception as "! Type: message".
        /// </summary>
        public string[] Call(string method, params object[] args)
        {
            // Each call runs under a new HttpContext whose response goes to a StringWriter that is
            // never read; the finally block clears it so later code does not see this call's
            // context.
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("JalvoVanAdaplet.asmx", "", new StringWriter()));
            try
            {
                // GetMethod looks up by name alone, so the method must be public and not
                // overloaded.
                MethodInfo m = typeof(ServiceAdapter).GetMethod(method);
                ParameterInfo[] parameters = m.GetParameters();
                // Rewrites arguments in place: a string for an mxffffString parameter becomes one
                // wrapper, a string array for an mxffffString[] parameter becomes an array of
                // wrappers, and anything else is passed unchanged.
                for (int i = 0; i < args.Length; i++)
                    if (parameters[i].ParameterType == typeof(mxffffString[]))
                        args[i] = Array.ConvertAll((string[])args[i], oid => new mxffffString { @string = oid });
                    else if (parameters[i].ParameterType == typeof(mxffffString))
                        args[i] = new mxffffString { @string = (string)args[i] };
                object result = m.Invoke(new ServiceAdapter(), args);
                // An array result gives one line per element and any other result gives a single
                // line; a null result gives one null line.
                return result is Array ? Array.ConvertAll(((Array)result).Cast<object>().ToArray(), Text) : new[] { Text(result) };
            }
            catch (TargetInvocationException e)
            {
                // Only exceptions thrown by the adapter method itself come wrapped in
                // TargetInvocationException and become a line; failures in lookup or argument
                // binding reach the caller.
                return new[] { "! " + e.InnerException.GetType().Name + ": " + e.InnerException.Message };
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>The PLM user whose session the adaplet's session manager gives the Matrix user.</summary>
        public string SessionUser(string matrixUser)
        {
            // Returns the login of the session that the adaplet session manager maps to
            // matrixUser.
            return JalvoVan.Std.MatrixIntegration.AdapletSessionManager.AdapletSessionManager.Instance.GetSmSession(matrixUser).UserMetaInfo.UserLogin;
        }

        /// <summary>One request to a page of the application (the Matrix server's SOAP call, the viewer's GET): status and body.</summary>
        public string Send(string page, string[] headers, string body, out int status)
        {
            StringWriter output = new StringWriter();
            Request request = new Request(page, headers, body, output);
            // ProcessRequest can finish the request on another thread, so Send waits for
            // EndOfRequest to set Done. After 30 seconds it returns whatever was written, and
            // Status stays 0 if no status was sent.
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(30000);
            status = request.Status;
            return output.ToString();
        }

        /// <summary>
        /// A worker request with its own body and headers. Headers come as a flat array of name,
        /// value, name, value; a null body makes a GET, and any other body a UTF-8 encoded POST.
        /// </summary>
        private class Request : System.Web.Hosting.SimpleWorkerRequest
        {
            private readonly string[] headers;
            private readonly byte[] body;
            public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
            public int Status;

            public Request(string page, string[] headers, string body, TextWriter output) : base(page, "", output)
            {
                this.headers = headers;
                this.body = body == null ? null : System.Text.Encoding.UTF8.GetBytes(body);
            }

            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override int GetTotalEntityBodyLength() { return body == null ? 0 : body.Length; }
            public override int GetPreloadedEntityBodyLength() { return GetTotalEntityBodyLength(); }
            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; base.SendStatus(statusCode, statusDescription); }
            public override void EndOfRequest() { base.EndOfRequest(); Done.Set(); }

            public override string GetKnownRequestHeader(int index)
            {
                // Content-Length is taken from the body; every other known header is looked up by
                // name among the given headers.
                if (index == HeaderContentLength) return body == null ? null : body.Length.ToString();
                return GetUnknownRequestHeader(GetKnownRequestHeaderName(index));
            }

            public override string GetUnknownRequestHeader(string name)
            {
                // The match ignores case and the first match wins; a trailing name without a value
                // is ignored.
                for (int i = 0; i + 1 < headers.Length; i += 2)
                    if (string.Equals(headers[i], name, StringComparison.OrdinalIgnoreCase))
                        return headers[i + 1];
                return null;
            }

            public override string[][] GetUnknownRequestHeaders()
            {
                string[][] all = new string[headers.Length / 2][];
                for (int i = 0; i < all.Length; i++)
                    all[i] = new[] { headers[2 * i], headers[2 * i + 1] };
                return all;
            }
        }

        private static string Text(object item)
        {
            // The type checks run in this order, so an item of several of these types takes the
            // first format. For a business object named D-001 of type Document with revision A,
            // the line is its oid followed by Document D-001 A.
            mxffffRelationship link = item as mxffffRelationship;
            mxffffBusinessObject businessObject = item as mxffffBusinessObject;
            mxffffBasics basics = item as mxffffBasics;
            mxffffNVPair pair = item as mxffffNVPair;
            mxffffFile file = item as mxffffFile;
            mxffffString text = item as mxffffString;
            if (link != null) return link.type + " " + link.from + " " + link.to;
            if (businessObject != null) return businessObject.oid + " " + businessObject.type + " " + businessObject.name + " " + businessObject.revision;
            if (basics != null) return basics.oid + " " + basics.type;
            if (pair != null) return pair.name + "=" + pair.value;
            if (file != null) return file.file + " " + file.store;
            if (text != null) return text.@string;
            return item == null ? null : item.ToString();
        }

        private void Fill(SmSessionClass s)
        {
            SmMetaInfoClass meta = s.MetaInfoObject;
            // Document is file managed. It and Part get the same eight attributes, five strings of
            // length 80 and three integers, each with an external name equal to its own name and
            // with CN_ID as the primary attribute.
            SmClassClass document = meta.DefineClass(Document, "Document", "TDM_DOCUMENTS", ClassTypeEnum.SM_CLASS_NORMAL);
            document.FileManaged = true;
            SmClassClass part = meta.DefineClass(Part, "Part", "TDM_PARTS", ClassTypeEnum.SM_CLASS_NORMAL);
            foreach (SmClassClass c in new[] { document, part })
            {
                foreach (string a in new[] { "CN_ID", "REVISION", "CN_TITLE", "FILE_NAME", "DIRECTORY" })
                    c.AddAttribute(a, SmDataTypesEnum.SM_DT_STRING, 80).ExternalName = a;
                foreach (string a in new[] { "STATE", "VAULT_OBJECT_ID", "USER_OBJECT_ID" })
                    c.AddAttribute(a, SmDataTypesEnum.smTypeInteger, 4).ExternalName = a;
                c.PrimaryAttributeNames.Add("CN_ID");
            }
            // The link class joins Document, its from end, to Part, its to end. Each end has a
            // class id and an object id attribute; OBJECT_ID1 references Document and OBJECT_ID2
            // references Part.
            SmClassClass link = meta.DefineClass(DocPart, "DocPart", "TDM_DOC_PART", ClassTypeEnum.SM_CLASS_LINK);
            link.FromClassId = Document;
            link.ToClassId = Part;
            link.ExternalName = "Document Part";
            foreach (string end in new[] { "1", "2" })
            {
                link.AddAttribute("CLASS_ID" + end, SmDataTypesEnum.smTypeInteger, 4).ExternalName = "CLASS_ID" + end;
                link.AddAttribute("OBJECT_ID" + end, SmDataTypesEnum.smTypeInteger, 4).ReferencedClassId = end == "1" ? Document : Part;
            }
            meta.DefineOperation(5, "VIEW");
            s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "adaplet", Password = "adaplet", Admin = true });
            s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 7, Login = "designer", Password = "designer" });
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(s);
            // Vault folder 3 is the one named by every object's VAULT_OBJECT_ID, so D-001's
            // d001.txt points into the folder Start wrote it to.
            util.VaultFolders[3] = vault;
            s.Services["SmUtil.SmSessionUtil"] = util;

            Insert(s, Document, "D-001", "A", "Spec", "d001.txt");
            Insert(s, Document, "D-002", "B", "Plan", null);
            Insert(s, Part, "P-1", "A", "Bolt", null);
            ISmObject docPart = s.ObjectStore.NewObject(DocPart);
            // Object ids 1 and 3 match D-001 and P-1 being the first and third objects inserted
            // above, so they must follow any change to the order of the inserts.
            docPart.set_Value("CLASS_ID1", Document); docPart.set_Value("OBJECT_ID1", 1);
            docPart.set_Value("CLASS_ID2", Part); docPart.set_Value("OBJECT_ID2", 3);
            docPart.InsertEx(s.ObjectStore.DefaultBehavior);
        }

        private static void Insert(SmSessionClass s, short classId, string id, string revision, string title, string file)
        {
            ISmObject o = s.ObjectStore.NewObject(classId);
            o.set_Value("CN_ID", id);
            o.set_Value("REVISION", revision);
            o.set_Value("CN_TITLE", title);
            // Every object starts in state 0, is owned by user 7, designer, and sits in vault 3
            // with an empty directory.
            o.set_Value("STATE", 0);
            o.set_Value("USER_OBJECT_ID", 7);
            o.set_Value("FILE_NAME", file);
            o.set_Value("VAULT_OBJECT_ID", 3);
            o.set_Value("DIRECTORY", "");
            o.InsertEx(s.ObjectStore.DefaultBehavior);
        }
    }
}
