/*
 * Tests the JalvoVan HTTP integration through three paths. The front servlet keeps a token and
 * forwards to the UID generator; the repository chosen by the wec setting saves and loads
 * documents over HTTP; and the translate service turns a UID into a document URL. JalvoVanServer
 * answers those HTTP calls on a loopback port with a status line followed by data lines. The
 * session helper points the integration's HTTP setting at that server and selects the repository,
 * so each HTTP-based test creates the server first and clears the current session afterwards.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using com.quavanex.catjsystem;
using com.quavanex.enovwebjalvovanservlet;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.wec;
using com.quavanex.PPRNBregistry.wec.interfaces;
using Enterprise.Tests.Part001;
using Xunit;

namespace Enterprise.Tests.Part084
{
    /// <summary>
    /// Test double of the JalvoVan HTTP Request Server (an outside host) on 127.0.0.1: answers each
    /// action with a status line and data lines; a type or uuid "broken" fails with status 1.
    /// </summary>
    public sealed class JalvoVanServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string URL;
        public string LastBody;

        public JalvoVanServer()
        {
            // The port is drawn from 18000 to 19999, and URL ends in "/jv/", as an HttpListener
            // prefix must end with a slash.
            int port = 18000 + new Random().Next(2000);
            URL = "http://127.0.0.1:" + port + "/jv/";
            _listener.Prefixes.Add(URL);
            _listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext c;
                // Dispose stops the listener, which makes a waiting GetContext throw; the catch
                // then ends the serving thread.
                try { c = _listener.GetContext(); } catch (Exception) { return; }
                // LastBody keeps the latest request body so a test can check what was uploaded,
                // for example the base64 of the document bytes.
                LastBody = new System.IO.StreamReader(c.Request.InputStream).ReadToEnd();
                string action = c.Request.QueryString["action"], reply;
                // The first reply line is the status: "1" when the type or uuid is "broken",
                // otherwise "0" followed by the action's data. Save answers "DOC-" plus the type,
                // load answers base64 of "content of " plus the id, and UUIDToHTTP answers a URL
                // ending in the uuid. For a save with type Drawing the reply is
                // "0\nDOC-Drawing\n".
                if (c.Request.QueryString["type"] == "broken" || c.Request.QueryString["uuid"] == "broken") reply = "1\n";
                else if (action == "save") reply = "0\nDOC-" + c.Request.QueryString["type"] + "\n";
                else if (action == "load") reply = "0\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes("content of " + c.Request.QueryString["id"])) + "\n";
                else if (action == "UUIDToHTTP") reply = "0\nhttp://127.0.0.1/docs/" + c.Request.QueryString["uuid"] + "\n";
                else reply = "0\n";
                byte[] b = Encoding.UTF8.GetBytes(reply);
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }
        }

        public void Dispose() { _listener.Stop(); }
    }

    public class JalvoVanTests
    {
        private static CATSession session(JalvoVanServer iServer)
        {
            // One settings file sets JalvoVanHTTP to the server's URL. The other sets the
            // Repository setting to JalvoVanPersistency, which the repository test expects to make
            // getPersistency return the JalvoVan persistency service.
            CATSession s = Web.Session(new[] { "084" }, null,
                "resources/settings/ENOVWebJalvoVanIntegration.CATSetting", "JalvoVanHTTP=" + iServer.URL + "\n",
                "resources/settings/PPRNavigator.CATSetting", "wec=<SettingsValues><Setting name=\"Repository\" type=\"String\" default=\"ENOVIA\" value=\"JalvoVanPersistency\"/></SettingsValues>\n");
            // The session is also made current; callers reset it in finally because the current
            // session outlives the test.
            CATSession.setCurrentSession(s);
            return s;
        }

        [Fact]
        public void FrontServletKeepsTheTokenAndForwardsToTheUIDGenerator()
        {
            // This test starts no JalvoVanServer, so the servlet's answer must come without a call
            // to it.
            CATSession s = Web.Session(new[] { "084" }, null);
            CATServletManager manager = new CATServletManager(s.getEnv(), null);
            Req req = new Req("uuid", "U-42", "type", "Drawing", "nickname", "Plan");
            // The path after the servlet name carries the token, tok123, and then the target. The
            // test expects the token stored as the session's JalvoVanAuthentication property and
            // the request handed to JalvoVanUIDGen.
            req.Uri = "/app/JalvoVan.catservlet/tok123/JalvoVanUIDGen?uuid=U-42";
            Web.Run(manager.getServlet("JalvoVan"), "JalvoVan", s, "/tok123/JalvoVanUIDGen", req);

            Assert.Equal("tok123", s.getProperty("JalvoVanAuthentication"));
            Assert.Equal("text/plain", req.ContentType);
            string[] lines = req.Text.Split('\n');
            Assert.Equal("0", lines[0]);
            // The second reply line is a serialized PortalUID carrying the uuid as its id, the
            // HttpIntegration environment, and the nickname request parameter as its Nickname
            // parameter.
            PortalUID uid = PortalUID.getPortalUID(lines[1]);
            Assert.Equal("U-42", uid.getID());
            Assert.Equal("HttpIntegration", uid.getEnvironment());
            Assert.Equal("Plan", uid.extractParameters().get("Nickname"));
        }

        [Fact]
        public void RepositoryOfTheWecSettingStoresAndLoadsDocuments()
        {
            using (JalvoVanServer server = new JalvoVanServer())
            {
                CATSession s = session(server);
                try
                {
                    WECPersistencyIF repository = WECPersistencyManager.getPersistency(s);
                    Assert.IsType<ENOVWebJalvoVanPersistencyService>(repository);

                    // The byte[] is cast through Array to sbyte[], which the CLR allows for
                    // same-size element types. The server receives the bytes as base64 in the
                    // body, and the returned id DOC-Drawing is built from the type query value.
                    PortalUID uid = repository.uploadDoc(s, "plan", "Drawing.v2", (sbyte[])(Array)Encoding.UTF8.GetBytes("abc"));
                    Assert.Equal("DOC-Drawing", uid.getID());
                    Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("abc")), server.LastBody);
                    sbyte[] data = repository.loadDoc(s, uid);
                    // Buffer.BlockCopy turns the sbyte[] back into bytes bit for bit so the UTF-8
                    // text can be decoded.
                    byte[] bytes = new byte[data.Length];
                    Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
                    Assert.Equal("content of DOC-Drawing", Encoding.UTF8.GetString(bytes));

                    // Type "broken" makes the server answer status 1, which the repository reports
                    // as a WECException with code 10.
                    WECException failure = Assert.Throws<WECException>(() => repository.uploadDoc(s, "x", "broken", new sbyte[0]));
                    Assert.Equal(10, failure.getCode());
                }
                finally { CATSession.setCurrentSession(null); }
            }
        }

        [Fact]
        public void TranslateServiceOfTheAdapterGivesTheDocumentURL()
        {
            using (JalvoVanServer server = new JalvoVanServer())
            {
                CATSession s = session(server);
                try
                {
                    PortalUID uid = PortalUID.getPortalUID("JalvoVan", "HttpIntegration", "U-7", "Drawing");
                    uid.addParameter("Nickname", "Plan");
                    // The expected XML contains the URL the server's UUIDToHTTP action builds from
                    // the uid's id, U-7, together with the nickname.
                    string xml = UIDTranslateServices.getTranslateServiceFor(s, "JalvoVan", 0).translate(uid);
                    Assert.Contains("http://127.0.0.1/docs/U-7", xml);
                    Assert.Contains("Plan", xml);
                }
                finally { CATSession.setCurrentSession(null); }
            }
        }

        [Fact]
        public void TranslateServiceRefusesAFailedConversion()
        {
            using (JalvoVanServer server = new JalvoVanServer())
            {
                CATSession s = session(server);
                try
                {
                    // The uuid "broken" makes the server answer status 1, which the translator
                    // reports as a TranslateServiceException instead of returning XML.
                    PortalUID uid = PortalUID.getPortalUID("JalvoVan", "HttpIntegration", "broken", "Drawing");
                    uid.addParameter("Nickname", "Plan");
                    Assert.Throws<com.quavanex.PPRNBbase.exception.TranslateServiceException>(() => UIDTranslateServices.getTranslateServiceFor(s, "JalvoVan", 0).translate(uid));
                }
                finally { CATSession.setCurrentSession(null); }
            }
        }
    }
}
