/*
 * Checks three parts of the web editor: the mail redirect handler, the context navigator's view
 * state across a postback, and per-user cockpit and bar settings. The mail test registers a mailto
 * link under a path and fetches that path through HttpHandler, expecting a 302 to the link. The
 * cockpit test writes a cockpit list into one user's configuration and reads it back through
 * CockpitManager. It then checks what the setters stored by reading values through the
 * configuration service client in Saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using Enterprise.Tests.Part099;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Web.Data;
using JalvoVan.Std.Web.Mail;
using JalvoVan.Std.Web.UI.WebControls.Cockpits;
using JalvoVan.Std.Web.UI.WebControls.Context;
using Xunit;

namespace Enterprise.Tests.Part038
{
    public class WebTests
    {
        [Fact]
        public void TheMailPathRedirectsToItsMailtoLink()
        {
            // AddUrl returns a path under /WebEditor that the handler maps back to this mailto
            // URL.
            string path = new MailToHelper().AddUrl("/WebEditor", "mailto:?subject=Part%20P-100&body=http://host/obj");
            HttpContext context = new HttpContext(new GetRequest(path));
            new HttpHandler().ProcessRequest(context);
            Assert.Equal(302, context.Response.StatusCode);
            Assert.Equal("mailto:?subject=Part%20P-100&body=http://host/obj", context.Response.RedirectLocation);
            // A path the helper never issued throws HttpException instead of redirecting.
            Assert.Throws<HttpException>(() => new HttpHandler().ProcessRequest(new HttpContext(new GetRequest("/WebEditor/old.mail"))));
        }

        /// <summary>Does the page's part: tracks, saves and loads the navigator's view state.</summary>
        private class PageNavigator : ContextNavigator
        {
            /// <summary>
            /// Tracking starts in the constructor, so style changes made afterwards are what
            /// SaveViewState records.
            /// </summary>
            public PageNavigator() { TrackViewState(); }
            public object Save() { return SaveViewState(); }
            public void Load(object state) { LoadViewState(state); }
        }

        [Fact]
        public void TheContextNavigatorsLinkStylesAreKeptOverAPostback()
        {
            PageNavigator navigator = new PageNavigator();
            navigator.ActiveContextStyle.CssClass = "Current";
            // A new navigator loading this state plays the role of the page on postback.
            object state = navigator.Save();

            PageNavigator postedBack = new PageNavigator();
            postedBack.Load(state);
            Assert.Equal("Current", postedBack.ActiveContextStyle.CssClass);
        }

        private static object Saved(string key)
        {
            return JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create()["jalvovan.std.webEditor.config", key];
        }

        [Fact]
        public void CockpitsAndTheBarFlagsOfTheUserAreSavedAndReadBack()
        {
            // Removes the user's saved configuration file so the run starts with no saved
            // settings.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings/Data/User/jalvovan.std.webEditor.config.xml"));
            HttpContext.Current = null;
            // U-038 is the user whose configuration is written below; the session info is reset at
            // the end so later tests do not see it.
            UserInfo.GetInstance().SessionInfo = new SessionInfo("U-038", null);
            XmlDocument cockpits = new XmlDocument();
            cockpits.LoadXml("<cockpits xmlns='http://www.jalvovan.com/dev/ns/config/webEditor/1.0'>" +
                "<cockpit><id>JalvovanWebEditor</id><caption>Web Editor</caption><url>Default.aspx</url><available>false</available><applicationName /></cockpit>" +
                "<cockpit><id>Reports</id><caption>Reports</caption><url>Reports.aspx</url><available>true</available><applicationName>JalvovanWebEditor</applicationName></cockpit>" +
                "<cockpit><id>Hidden</id><caption>Hidden</caption><url>Hidden.aspx</url><available>false</available><applicationName>JalvovanWebEditor</applicationName></cockpit>" +
                "<cockpit><id>Analytics</id><caption>Analytics</caption><url>Analytics.aspx</url><available>true</available><applicationName>SmartAnalytics</applicationName></cockpit></cockpits>");
            Configuration configuration = Configuration.GetInstance("U-038");
            // The cockpit list is stored as an XML element in the webEditor section, then saved.
            configuration["jalvovan.std.webEditor.config", "cockpits"] = cockpits.DocumentElement;
            configuration.SaveChanges();

            // Unavailable and unlicensed (no licence server grants SmartAnalytics) cockpits are left out.
            Assert.Equal(new[] { "JalvovanWebEditor", "Reports" }, CockpitManager.GetCockpits().Select(c => c.Id).ToArray());
            // With no default saved yet, the default resolves to JalvovanWebEditor, whose url is
            // Default.aspx.
            Assert.Equal("Default.aspx", CockpitManager.GetDefaultCockpit().Url);
            CockpitManager.AddCockpit(new Cockpit("Mine", "My cockpit", "Mine.aspx", true, "JalvovanWebEditor"));
            CockpitManager.SetDefaultCockpit("Mine");
            // Analytics is left out as unlicensed, so it cannot become the default.
            Assert.Throws<Exception>(() => CockpitManager.SetDefaultCockpit("Analytics"));
            ApplicationBar.Visible = true;
            SmartBoxBar.Visible = false;

            Assert.Equal("Mine", Saved("defaultCockpitId"));
            // Five cockpits after the add: the four written plus Mine, counting the ones
            // GetCockpits leaves out.
            Assert.Equal(5, ((XmlNode)Saved("cockpits")).ChildNodes.Count);
            Assert.Equal("Mine.aspx", CockpitManager.GetDefaultCockpit().Url);
            // The bar flags are stored as the strings True and False, the form bool.ToString
            // gives.
            Assert.Equal("True", Saved("appBarVisible"));
            Assert.Equal("False", Saved("smartBoxBarVisible"));
            Assert.True(ApplicationBar.Visible);
            Assert.False(SmartBoxBar.Visible);
            UserInfo.GetInstance().SessionInfo = new SessionInfo(null, null);
        }
    }
}
