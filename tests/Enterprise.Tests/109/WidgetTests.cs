/*
 * Tests that widgets built on a session's root dialog make their declared actions available
 * through that session's action manager, which lists, filters and fires them. Session builds a
 * fresh session with a user and a navigator session manager. Root creates a top dialog while that
 * session is current. Each test builds widgets on that root and then queries the action manager
 * for the same session. The widget classes describe each action by name, icon, method name, menu
 * placement and associated and excluded types. The mail adapter and controller are not built by
 * the tests; the last test names them in a settings file instead.
 */
using System;
using System.Collections.Generic;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.type;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.report;
using com.quavanex.PPRNBregistry.services.register;
using Enterprise.Tests.Part108;
using Xunit;
using SessionManager = com.quavanex.catjdialog.CATSessionManager;

namespace Enterprise.Tests.Part109
{
    /// <summary>A navigator widget offering one action, "open", on one object.</summary>
    public class DocWidget : PPRWidgetDialog
    {
        /// <summary>
        /// Records the ID of each object passed to open, in call order, so a test can see that
        /// firing the action reached this method.
        /// </summary>
        public List<string> Opened = new List<string>();
        public DocWidget(CATDialog iParent, string iName) : base(iParent, iName, null) { }
        public override string getCtrlName() { return "DocWidget"; }
        /// <summary>
        /// The only action this widget declares; it is listed for objects whose type matches its
        /// associated type, Drawing.
        /// </summary>
        public override ActionDescription[] getSupportedActions() { return new ActionDescription[] { new Open() }; }
        /// <summary>
        /// Called by method name, since getMethodActionName returns "open". The listener ID the
        /// first test fires, "DocWidget.open.1", starts with the control name and this method name.
        /// </summary>
        public virtual void open(CATDocumentManager iDocument, PortalUID iUid) { Opened.Add(iUid.getID()); }

        /// <summary>
        /// Describes the action: the name "Open" shown in the list, its icon, the widget method to
        /// call, a context-menu entry with no toolbar button, and Drawing as the only associated
        /// type with no exclusions.
        /// </summary>
        private class Open : ActionDescription
        {
            public string getActionName() { return "Open"; }
            public string getIcon() { return "open.gif"; }
            public string getMethodActionName() { return "open"; }
            public int getInputType() { return 1; }
            public bool addInCtxMenu() { return true; }
            public bool addInToolBar() { return false; }
            public string[] getAssociatedType() { return new[] { "Drawing" }; }
            public string[] getExcludedType() { return null; }
        }
    }

    /// <summary>A widget offering "Compare" on several objects of any type but parts.</summary>
    public class CompareWidget : PPRWidgetDialog
    {
        public CompareWidget(CATDialog iParent, string iName) : base(iParent, iName, null) { }
        public override string getCtrlName() { return "CompareWidget"; }
        public override ActionDescription[] getSupportedActions() { return new ActionDescription[] { new Compare() }; }
        /// <summary>
        /// Has an empty body, so firing Compare has no visible effect; the tests only check which
        /// selections offer it.
        /// </summary>
        public virtual void compare(CATDocumentManager iDocument, PortalUID[] iUids) { }

        private class Compare : ActionDescription
        {
            public string getActionName() { return "Compare"; }
            public string getIcon() { return "compare.gif"; }
            public string getMethodActionName() { return "compare"; }
            public int getInputType() { return 10; }
            public bool addInCtxMenu() { return true; }
            public bool addInToolBar() { return false; }
            /// <summary>
            /// "all" admits every object type, and the Part exclusion in getExcludedType removes
            /// the action when any selected object is a part, even one that comes after a drawing.
            /// </summary>
            public string[] getAssociatedType() { return new[] { "all" }; }
            public string[] getExcludedType() { return new[] { "Part" }; }
        }
    }

    /// <summary>A widget offering "Open", with its own icon, on sheets.</summary>
    public class ViewWidget : PPRWidgetDialog
    {
        public ViewWidget(CATDialog iParent, string iName) : base(iParent, iName, null) { }
        public override string getCtrlName() { return "ViewWidget"; }
        public override ActionDescription[] getSupportedActions() { return new ActionDescription[] { new View() }; }

        /// <summary>
        /// Uses the same action name "Open" and method name "open" as DocWidget but a different
        /// icon and the Sheet type. A sheet that also carries the Drawing extension therefore gets
        /// one "Open" entry served by two widgets.
        /// </summary>
        private class View : ActionDescription
        {
            public string getActionName() { return "Open"; }
            public string getIcon() { return "view.gif"; }
            public string getMethodActionName() { return "open"; }
            public int getInputType() { return 1; }
            public bool addInCtxMenu() { return true; }
            public bool addInToolBar() { return false; }
            public string[] getAssociatedType() { return new[] { "Sheet" }; }
            public string[] getExcludedType() { return null; }
        }
    }

    /// <summary>A custom-action adapter and its controller, as a settings file declares them.</summary>
    public class MailAdapter : ActionAdapterSessionIF
    {
        /// <summary>
        /// Returns the same single mail action for every session and selection; both arguments are
        /// ignored.
        /// </summary>
        public ActionRepIF[] getActionsOn(CATSession iSession, PortalUID[] iUids) { return new ActionRepIF[] { new Rep() }; }
        private class Rep : ActionRepIF
        {
            public string getID() { return "mail"; }
            public string getAlias() { return "Send by mail"; }
            public string getIcon() { return "mail.gif"; }
            public string getPath() { return null; }
            public bool isEnabled() { return true; }
        }
    }

    /// <summary>
    /// Builds the mail action's controller from the action ID and the string form of the first
    /// selected object, which the last test reads back as the first input. It indexes iUids[0], so
    /// an empty array throws.
    /// </summary>
    public class MailController : ActionControllerSessionIF
    {
        public ActionCtrlIF getActionController(CATSession iSession, string iWidgetID, string iActionID, PortalUID[] iUids)
        {
            return new ActionCtrl(iActionID, 1, 1, "MailCommand", new string[] { iUids[0].ToString() });
        }
    }

    public class WidgetTests
    {
        /// <summary>
        /// Each call builds a new session with a random hex ID on an environment drawn from folders
        /// "109" and "108" plus any extra files. The custom-action test passes a settings path
        /// followed by its content this way. The session gets user jdoe and a navigator-type
        /// session manager for a browser user agent.
        /// </summary>
        public static CATSession Session(params string[] files)
        {
            CATEnvironment env = PPRInstall.Env(new[] { "109", "108" }, files);
            CATSession s = new CATSession(Guid.NewGuid().ToString("N"), env);
            s.setUser(new User("jdoe"));
            SessionManager.setSessionManager(s, new SessionManager(CATBrowserProperties.get("Mozilla/5.0"), s, SessionManager.CATNavigatorSessionType));
            return s;
        }

        /// <summary>The top widget of a page of the session.</summary>
        public static CATDialog Root(CATSession s)
        {
            // The session is current only while the root dialog is constructed. The finally block
            // clears it even if construction throws, so no current session carries over to other
            // code.
            CATSession.setCurrentSession(s);
            try { return new CATDialog(null, "Root"); }
            finally { CATSession.setCurrentSession(null); }
        }

        [Fact]
        public void WidgetStartsTheManagersAndFiresItsActions()
        {
            CATSession s = Session();
            DocWidget widget = new DocWidget(Root(s), "docs");

            // Once a widget is built, the session has an action manager, and the report manager is
            // the same object stored under the session property "PPR.ReportManager".
            PPRActionManager actions = PPRActionManager.getPPRActionManager(s);
            Assert.NotNull(actions);
            Assert.Same(s.getProperty("PPR.ReportManager"), PPRReportManager.getReportManager(s));
            string uid = PortalUID.getPortalUID("JalvoVan", "Docs", "D-1", "Drawing").ToString();
            ActionList[] list = widget.getActionsList(uid);
            Assert.Single(list);
            Assert.Equal("Open", list[0].getName());
            Assert.Equal("DocWidget.open.1", list[0].getListenerID(0));

            // Firing by listener ID runs DocWidget.open, which records "D-1". The register manager
            // then maps the JalvoVan adapter to its web service name.
            widget.fireAction("DocWidget.open.1", uid);
            Assert.Equal(new[] { "D-1" }, widget.Opened);
            Assert.Equal("JalvoVanServices", WSRegisterManager.getRegisterManager(s).getWebServiceForAdapter(s, "JalvoVan"));
        }

        [Fact]
        public void ActionIsNotOfferedWhenALaterSelectedObjectIsExcluded()
        {
            CATSession s = Session();
            new CompareWidget(Root(s), "compare");
            PPRActionManager actions = PPRActionManager.getPPRActionManager(s);
            PortalUID drawing = PortalUID.getPortalUID("JalvoVan", "Docs", "D-1", "Drawing");

            // A drawing followed by a part gives an empty list because of the Part exclusion,
            // while two drawings keep the single Compare entry.
            Assert.Empty(actions.getActionsList2(new[] { drawing, PortalUID.getPortalUID("JalvoVan", "Docs", "P-1", "Part") }));
            Assert.Single(actions.getActionsList2(new[] { drawing, PortalUID.getPortalUID("JalvoVan", "Docs", "D-2", "Drawing") }));
        }

        [Fact]
        public void ActionOfferedByTwoWidgetsKeepsEachWidgetsIcon()
        {
            CATSession s = Session();
            new DocWidget(Root(s), "docs");
            new ViewWidget(Root(s), "viewer");
            PortalUID sheet = PortalUID.getPortalUID("JalvoVan", "Docs", "S-1", "Sheet");
            // With the Drawing extension, the sheet matches both DocWidget's Drawing action and
            // ViewWidget's Sheet action, and both are named "Open".
            sheet.addParameter("Extension", "Drawing");

            ActionList[] list = PPRActionManager.getPPRActionManager(s).getActionsList(sheet);
            Assert.Single(list);
            Assert.Equal(2, list[0].getNumberOfWidget());
            // Matches each widget slot by its listener ID prefix rather than by position, since
            // the order of the two widgets is not asserted; each slot must keep its own widget's
            // icon.
            for (int i = 0; i < 2; i++)
                Assert.Equal(list[0].getListenerID(i).StartsWith("DocWidget.") ? "open.gif" : "view.gif", list[0].getIcon(i));
        }

        [Fact]
        public void CustomActionsComeFromTheRegistrySettings()
        {
            // The settings text declares one custom action entry named Mail, giving the adapter
            // and controller classes of this file by full type name.
            CATSession s = Session("resources/pprregistry/Mail.settings",
                "Name=Mail\nImpl=Enterprise.Tests.Part109.MailAdapter\nCtrl=Enterprise.Tests.Part109.MailController\nPortalEnvironment=all\n");
            // The registry action server holds the parsed settings: one entry whose controller
            // value is the class name given above.
            PPRRegistryManagerConfiguration conf = ((RegistryActionServer)CATServerManager.getServer(s.getEnv(), "PPRRegistryActionServer")).getRegistryManagerConfiguration();
            Assert.Equal(1, conf.size());
            Assert.Equal("Enterprise.Tests.Part109.MailController", conf.getControlerValue(0));

            // No widget is built in this test, so the action manager is started directly before it
            // is queried.
            PPRActionManager.startPPRActionManager(s);
            PortalUID[] uids = { PortalUID.getPortalUID("JalvoVan", "Docs", "D-2", "Drawing") };
            // The external actions for one drawing come from MailAdapter. The single row carries
            // the settings Name as its adapter ID and the rep's alias.
            ActionRepSet set = PPRActionManager.getPPRActionManager(s).getExternalActionsList(s, uids, null, null, 3);
            Assert.Equal(1, set.getRowCount());
            Assert.True(set.fetch(0));
            Assert.Equal("Mail", ((ActionRow)set.getRow()).getAdapterID());
            Assert.Equal("Send by mail", ((ActionRow)set.getRow()).getRep().getAlias());

            // Looks up the controller by adapter ID "Mail" and action ID "mail". MailController
            // puts "MailCommand" in the motor and the UID string as the first input.
            ActionCtrlIF[] ctrl = PPRActionManager.getPPRActionManager(s).getActionController("Mail", s, null, "mail", uids);
            Assert.Equal("MailCommand", ctrl[0].getMotor());
            Assert.Equal(uids[0].ToString(), ctrl[0].getInputs()[0]);
        }
    }
}
