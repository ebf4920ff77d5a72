/*
 * Exercises two things: how the publisher rewrites page and script bytes using a table from file
 * names to replacement references, and how the action registry offers and opens a publish action.
 * bytes and text convert between .NET strings and the sbyte arrays the publisher takes. Both use
 * the system default encoding, so text comes back as it went in. The registry test clears the
 * registry's static instance before and after it runs, so each run starts from a newly created
 * registry.
 */
using System;
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.enovwebpublishservlet;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using Enterprise.Tests.Part001;
using Xunit;

namespace Enterprise.Tests.Part050
{
    public class PublishTests
    {
        /// <summary>
        /// Buffer.BlockCopy copies raw bits, so a byte of 200 becomes -56 as an sbyte, and text
        /// turns it back into 200.
        /// </summary>
        private static sbyte[] bytes(string s) { byte[] b = Encoding.Default.GetBytes(s); sbyte[] r = new sbyte[b.Length]; Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }
        private static string text(sbyte[] s) { byte[] b = new byte[s.Length]; Buffer.BlockCopy(s, 0, b, 0, s.Length); return Encoding.Default.GetString(b); }

        /// <summary>
        /// Maps each file name the tests place in a page or script to the reference expected in its
        /// place. A new table is built on every call, so no test sees another's entries.
        /// </summary>
        private static java.util.Hashtable vault()
        {
            java.util.Hashtable t = new java.util.Hashtable();
            t.put("publish.xsl", "vault:11");
            t.put("part.jpg", "vault:12");
            t.put("ENOVIAWebViewer.jar", "vault:13");
            t.put("ENOVIAWebProperties.xml", "vault:14");
            return t;
        }

        [Fact]
        public void PublishedPageGetsTheVaultReferences()
        {
            // The stylesheet href is a full Windows path and the image path is Unix-style. The
            // assertions expect each to be replaced by the table entry for its final file name.
            string page = "<?xml-stylesheet type=\"text/xsl\" href=\"c:\\pub\\publish.xsl\"?><Publish><Image><Param name=\"Path\">/pub/img/part.jpg</Param></Image></Publish>";
            string rewritten = text(new ENOVWebPublish().ChangePublishSrc(vault(), bytes(page)));
            Assert.Contains("<?xml-stylesheet type=\"text/xsl\" href=\"vault:11\"?>", rewritten);
            Assert.Contains(">vault:12</Param>", rewritten);

            // The jar is named twice and the properties file carries a ./ prefix. The expected
            // result replaces every occurrence and drops the prefix together with the name.
            string script = "load('ENOVIAWebViewer.jar'); open('ENOVIAWebViewer.jar', './ENOVIAWebProperties.xml');";
            Assert.Equal("load('vault:13'); open('vault:13', 'vault:14');", text(new ENOVWebPublish().chgJavaScript(vault(), bytes(script))));
        }

        [Fact]
        public void ScriptNamingTheJarOnceAndPageWithoutStylesheetAreRewritten()
        {
            string script = "open('ENOVIAWebViewer.jar', './ENOVIAWebProperties.xml');";
            Assert.Equal("open('vault:13', 'vault:14');", text(new ENOVWebPublish().chgJavaScript(vault(), bytes(script))));

            // Without a stylesheet instruction the image path must still be rewritten, and no
            // stylesheet instruction appears in the output.
            string page = "<Publish><Image><Param name=\"Path\">/pub/img/part.jpg</Param></Image></Publish>";
            string rewritten = text(new ENOVWebPublish().ChangePublishSrc(vault(), bytes(page)));
            Assert.DoesNotContain("xml-stylesheet", rewritten);
            Assert.Contains(">vault:12</Param>", rewritten);
        }

        /// <summary>The registry is one a process and reads its configuration once, from the first session's install path.</summary>
        private static void freshRegistry()
        {
            // BindingFlags must include NonPublic and Static. Otherwise GetField returns null and
            // SetValue throws. Setting inst to null makes the next access build a new registry.
            typeof(PPRRegistryManager).GetField("inst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void OpenPublishActionRegistersAndOpensTheConvertedURL()
        {
            freshRegistry();
            // The plug-ins are found by class name among the loaded assemblies, as in the web application.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.quavanex.enovwebpublishservlet.ObjectAction.ActionAdapterWVPublish).TypeHandle);
            // The session gets a session manager and is made current before the action manager is
            // started with it.
            CATSession s = Web.Session(new[] { "050", "109", "108" }, null);
            com.quavanex.catjdialog.CATSessionManager.setSessionManager(s, new com.quavanex.catjdialog.CATSessionManager(CATBrowserProperties.get("Mozilla/5.0"), s, com.quavanex.catjdialog.CATSessionManager.CATNavigatorSessionType));
            CATSession.setCurrentSession(s);
            // The finally block clears the current session and the registry even when an assertion
            // fails, so later tests do not inherit them.
            try
            {
                PPRActionManager.startPPRActionManager(s);
                PortalUID[] uids = { PortalUID.getPortalUID("RemoteFile", "Docs", "P-1", "wvp") };
                // The wvp file yields exactly one action row, whose ID and alias are checked. A
                // pdf file in the same place yields no rows.
                ActionRepSet set = PPRActionManager.getPPRActionManager(s).getExternalActionsList(s, uids, null, null, 3);
                Assert.Equal(1, set.getRowCount());
                Assert.True(set.fetch(0));
                Assert.Equal("OpenPublishInIE", ((ActionRow)set.getRow()).getRep().getID());
                Assert.Equal("Open in browser", ((ActionRow)set.getRow()).getRep().getAlias());
                Assert.Equal(0, PPRActionManager.getPPRActionManager(s).getExternalActionsList(s, new[] { PortalUID.getPortalUID("RemoteFile", "Docs", "P-2", "pdf") }, null, null, 3).getRowCount());

                // The controller is requested by plug-in name WVPublish and action ID. It is
                // expected to carry the file UID's string as its ID and to run with the JDialog
                // motor.
                ActionCtrlIF[] ctrl = PPRActionManager.getPPRActionManager(s).getActionController("WVPublish", s, null, "OpenPublishInIE", uids);
                Assert.Equal(uids[0].ToString(), ctrl[0].getID());
                Assert.Equal("JDialog", ctrl[0].getMotor());
            }
            finally { CATSession.setCurrentSession(null); freshRegistry(); }
        }
    }
}
