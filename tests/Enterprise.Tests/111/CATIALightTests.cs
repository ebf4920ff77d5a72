/*
 * Tests the CATIA Light add-on of the web desktop in three steps. The search-and-download view
 * must redirect to the searches view with its host parameters. The Download IXF Package command
 * must be offered only for an object the signed-in user created. The download page must return a
 * file from the vault. Commands records the URLs and contexts the add-on sets on the desktop
 * command bar. Desktop runs the add-on's command update for one selected object under a fixed
 * desktop request.
 */
using System.Collections.Generic;
using System.Web;
using Enterprise.Tests.Part141;
using Enterprise.Tests.Part217;
using JalvoVan.Std.Applications.CATIALightIntegration.AddOn;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.External;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;
using Xunit;

namespace Enterprise.Tests.Part111
{
    public class CATIALightTests
    {
        /// <summary>The desktop's command bar as the add-on fills it: the URLs set by command name.</summary>
        private class Commands : ICommands
        {
            /// <summary>
            /// Keyed by command name, so a second call for the same command replaces the URL;
            /// target and enabled are not kept.
            /// </summary>
            public readonly Dictionary<string, string> Urls = new Dictionary<string, string>();
            public readonly List<string> Contexts = new List<string>();
            public ISmMenuItems HardCodedMenuItems { get; set; }
            public void AddContext(string contextName) { Contexts.Add(contextName); }
            public void RemoveContext(string contextName) { Contexts.Remove(contextName); }
            public void ClearContexts() { Contexts.Clear(); }
            public void SetCommandUrl(string commandName, string url, string target, bool enabled) { Urls[commandName] = url; }
            /// <summary>
            /// Ignored; the tests only inspect URLs and contexts.
            /// </summary>
            public void SetCallback(string commandName, string eventName, bool enabled, System.Collections.Specialized.NameValueCollection parameters = null) { }
        }

        [Fact]
        public void SearchAndDownloadComponentOpensTheSearchesViewWithTheHostParameters()
        {
            int status;
            // The host parameters are URL-encoded, so %3B in ap.HAVP is a semicolon.
            string body = WebApplication.Send("GET", "/AddOns/CATIALight/Views/SearchAndDownloadComponent/Default.aspx?ap.HAN=CATIALight&ap.HAVP=DC%3BCATIA&ap.AMS=1&ap.CS=c1&ap.STB=0",
                new string[0], null, null, out status);
            Assert.Equal(302, status);
            // The redirect's body links the searches view with the five host parameters in their order.
            Assert.Contains("/Views/Searches/?ap.HAN=CATIALight", body);
            // Each separator accepts either & or &amp; because the body may escape ampersands;
            // ap.HAVP must appear decoded.
            Assert.Matches("ap.HAVP=DC;CATIA&(amp;)?ap.AMS=1&(amp;)?ap.CS=c1&(amp;)?ap.STB=0", body);
        }

        [Fact]
        public void DownloadIXFPackageIsOfferedOnlyForTheUsersOwnObjects()
        {
            SmSessionClass session = new SmSessionClass();
            // Defines document class 100 with a creator ID attribute and adds users 7 (anna) and 8
            // (ben); anna is the signed-in user.
            SmClassClass document = session.MetaInfoObject.DefineClass(100, "Document", "TDM_DOCUMENTS", ClassTypeEnum.SM_CLASS_NORMAL);
            document.AddAttribute("USER_OBJECT_ID", SmDataTypesEnum.smTypeInteger, 4);
            session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 7, Login = "anna", Password = "anna" });
            session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 8, Login = "ben", Password = "ben" });
            session.DatabaseObject = new SmDatabaseClass();
            Assert.True(session.UserLogin("anna", "anna"));
            // Inserts one document created by user 7 and one created by user 8. The test then
            // treats object 1 as anna's and object 2 as ben's.
            foreach (int creator in new[] { 7, 8 })
            {
                ISmObject o = session.ObjectStore.NewObject(100);
                o.set_Value("USER_OBJECT_ID", creator);
                o.InsertEx(session.ObjectStore.DefaultBehavior);
            }

            // Anna's object gets the download command and the open context; ben's object gets no
            // URL at all.
            Commands own = Desktop(session, 1), others = Desktop(session, 2);
            string url = own.Urls[JalvoVan.Std.Applications.CATIALightIntegration.Constants.MenuCommand.DownloadIXFPackage];
            // The other host parameters are empty because the desktop request carries only ap.HAN.
            // CL_CDP holds the path from the request query, C%3a%5cin, decoded to C:\in.
            Assert.Contains("DownloadComponent.aspx?ap.HAN=CATIALight&ap.HAVP=&ap.AMS=&ap.CS=&ap.STB=&CL_CDP=C:\\in&CL_CID=100&CL_OID=1&CL_BU=", url);
            // The back URL, one parameter value, returns to the view with the object picked there.
            Assert.EndsWith("%2fViews%2fDesktop%2f%3fCID%3d100%26OID%3d1", url);
            Assert.Contains("std.CtxCAILightOpen", own.Contexts);
            Assert.Empty(others.Urls);
        }

        [Fact]
        public void TheDownloadCommandsPageSendsTheDocumentsFileFromItsVault()
        {
            // The page must send the file contents unchanged, so the response body is compared
            // with the raw text of the vault file.
            string file = new SignedInBrowser().Send("/AddOns/CATIALight/Views/DownloadComponent/DownloadComponent.aspx?ap.HAN=CATIALight&CL_CID=21&CL_OID=5", null, null);
            Assert.Equal(System.IO.File.ReadAllText(System.IO.Path.Combine(WebApplication.Folder, "Vault/WingRib.CATPart")), file);
        }

        /// <summary>
        /// Installs a fixed desktop request as the current HTTP context before updating the
        /// commands. Its query supplies ap.HAN, CL_CDP, CID and OID, and only objectId changes
        /// between calls.
        /// </summary>
        private static Commands Desktop(ISmSession session, int objectId)
        {
            HttpContext.Current = new HttpContext(new QueryRequest("/Views/Desktop/Default.aspx", "ap.HAN=CATIALight&CL_CDP=C%3a%5cin&CID=100&OID=1"));
            Commands commands = new Commands();
            ObjectIdentifierCollection selected = new ObjectIdentifierCollection();
            selected.Add(new ObjectIdentifier(100, objectId, null, null));
            // Runs only the grid-view section of the main desktop scenario.
            new DownloadComponent().UpdateCommands(ScenarioType.MainDesktopObjects,
                new MainDesktopObjects.CommandsData(MainDesktopObjects.Section.GridView, commands, session, null, selected));
            return commands;
        }
    }
}
