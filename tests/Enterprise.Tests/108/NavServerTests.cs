/*
 * Exercises the navigator server built from the adapter files of install part 108, the portal
 * listener that filters adapters, the round trip of PortalUID strings, and the text filter. Each
 * server test gets a fresh environment from PPRInstall.Env, fetches the CATPPRNavigator server
 * from CATServerManager and queries it with a new session. An optional setting file written under
 * the throwaway folder limits which adapters are offered. The list helper turns a Java enumeration
 * into an ordinal-sorted list, so assertions do not depend on enumeration order.
 */
using System;
using System.Collections.Generic;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.init;
using com.quavanex.PPRNBbase.query.filter;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNBbase.uid;
using Xunit;
using SessionManager = com.quavanex.catjdialog.CATSessionManager;

namespace Enterprise.Tests.Part108
{
    public class NavServerTests
    {
        private static List<string> list(java.util.Enumeration e)
        {
            List<string> l = new List<string>();
            while (e.hasMoreElements()) l.Add((string)e.nextElement());
            // Ordinal sort gives the same order under any culture, so "JalvoVan" always comes
            // before "RemoteFile".
            l.Sort(StringComparer.Ordinal);
            return l;
        }

        [Fact]
        public void ServerBuildsRegistryFromAdapterFilesAndAnswersQueries()
        {
            // The install path is the throwaway folder followed by part 108's install folder.
            CATEnvironment env = PPRInstall.Env(new[] { "108" });
            CATPPRNavServer server = (CATPPRNavServer)CATServerManager.getServer(env, "CATPPRNavigator");
            CATSession session = new CATSession("nav1", env);

            Assert.Equal(new[] { "JalvoVan", "RemoteFile" }, list(server.getAdapterList(session)));
            Assert.True(server.isWidgetSupported(session, "SimpleSearch", "JalvoVan", null, null));
            // SimpleSearch is supported for JalvoVan but AdvancedSearch is not, and QueryAdapter,
            // which is not in the adapter list, supports no widget at all.
            Assert.False(server.isWidgetSupported(session, "AdvancedSearch", "JalvoVan", null, null));
            Assert.False(server.isWidgetSupported(session, "Properties", "QueryAdapter", null, null));
            Assert.Equal("PPRSimpleCriteria", server.getCommandForWidget(session, "SimpleSearch", "JalvoVan", null, null));
            Assert.Equal("JalvoVanProperties", server.getCommandForWidget(session, "Properties", "JalvoVan", null, null));
            Assert.Equal("com.quavanex.enovwebjalvovanservlet.ENOVWebJalvoVanTranslateService", server.getImplPropertyForAdapter(session, "JalvoVan", "TreeWalker"));
            // Building the registry also sets this Java system property.
            Assert.Equal("1", java.lang.System.getProperty("PPRNavigator.Version"));
        }

        [Fact]
        public void OnlyAdaptersEnabledInTheSettingAreOffered()
        {
            // The setting lists only RemoteFile, so JalvoVan drops out of the adapter list and
            // offers no widgets.
            CATEnvironment env = PPRInstall.Env(new[] { "108" }, "resources/settings/PPRNavigator.CATSetting",
                "AdapterSettings=<Adapters><Adapter Name=\"RemoteFile\"/></Adapters>\n");
            CATPPRNavServer server = (CATPPRNavServer)CATServerManager.getServer(env, "CATPPRNavigator");
            CATSession session = new CATSession("nav2", env);

            Assert.Equal(new[] { "RemoteFile" }, list(server.getAdapterList(session)));
            Assert.Empty(server.getSupportedAccessWidgets(session, "JalvoVan"));
            Assert.Equal(new[] { "Properties" }, server.getSupportedAccessWidgets(session, "RemoteFile"));
        }

        [Fact]
        public void PortalListenerSetsCurrentPortalThatFiltersAdapters()
        {
            CATEnvironment env = PPRInstall.Env(new[] { "108" });
            CATPPRNavServer server = (CATPPRNavServer)CATServerManager.getServer(env, "CATPPRNavigator");
            CATSession session = new CATSession("nav3", env);
            // Registers a navigator-type session manager for a Mozilla/5.0 browser on this session
            // before the listener is used.
            SessionManager.setSessionManager(session, new SessionManager(CATBrowserProperties.get("Mozilla/5.0"), session, SessionManager.CATNavigatorSessionType));
            PortalSecurityListener listener = new PortalSecurityListener();

            // Creating the Admin portal sets CurrentPortal to the dialog's name; under Admin,
            // RemoteFile's Properties widget is hidden while JalvoVan's stays.
            listener.onCreatePortal(session, new CATDialog(null, "Admin"), null);
            Assert.Equal("Admin", session.getProperty("CurrentPortal"));
            Assert.False(server.isWidgetSupported(session, "Properties", "RemoteFile", null, null));
            Assert.True(server.isWidgetSupported(session, "Properties", "JalvoVan", null, null));

            // A second portal replaces the current one, and under Viewer RemoteFile's Properties
            // widget is offered again.
            listener.onCreatePortal(session, new CATDialog(null, "Viewer"), null);
            Assert.True(server.isWidgetSupported(session, "Properties", "RemoteFile", null, null));

            // Destroying the portal removes the property rather than leaving the last portal name.
            listener.onDestroyPortal(session, new CATDialog(null, "Viewer"), null);
            Assert.Null(session.getProperty("CurrentPortal"));
        }

        [Fact]
        public void PortalUIDStringComesBackToTheSameObject()
        {
            // 16 + 34 + 16 = 66 characters; the tail holds '#', '/' and a space, which must
            // survive the round trip even though '/' also separates the parts of the string form.
            string id = "ABCDEFGH12345678" + new string('x', 34) + "#/ 9876543210abc";
            Assert.Equal(66, id.Length);
            PortalUID uid = PortalUID.getPortalUID("Classic VPM1", "env 1", id, "PART.Rev");
            // The value contains '&' and '=', so parameter encoding must escape both for the value
            // to come back intact.
            uid.addParameter("Nickname", "a&b=c");

            string s = uid.ToString();
            // Spaces in the adapter and environment names become '+' in the string form.
            Assert.StartsWith("UID/Classic+VPM1/env+1/", s);
            PortalUID back = PortalUIDServices.convertToUID(s);
            Assert.Equal(id, back.getID());
            Assert.Equal("PART.Rev", back.getType());
            Assert.Equal("env 1", back.getEnvironment());
            Assert.Equal("a&b=c", back.extractParameters().get("Nickname"));
            Assert.Equal("PART.Rev", PortalUIDServices.getType(s));
            // A string with only an adapter part cannot be parsed and yields null rather than an
            // exception.
            Assert.Null(PortalUIDServices.convertToUID("UID/only-adapter"));
        }

        [Fact]
        public void TextFilterMatchesATextEndingWithItsLastToken()
        {
            PPRTextFilterServices filter = new PPRTextFilterServices();
            // '*' splits the pattern into the tokens a and b: "abab" ends in b and matches, while
            // "aba" does not.
            filter.setFilter("a*b");
            Assert.True(filter.matchFilter("abab"));
            Assert.False(filter.matchFilter("aba"));
        }
    }
}
