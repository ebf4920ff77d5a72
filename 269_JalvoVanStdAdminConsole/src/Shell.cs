// The Admin Console shell's start (missing from the checkout): the root work item with the shell's
// services, the modules of the profile catalog, the applets their loaders list, and the main window.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Common.CAB.JalvoVan.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts;

namespace JalvoVan.Std.Admin.Console
{
    public static class Shell
    {
        /// <summary>Builds the root work item for a logged-in user and loads the modules and applets found in folder.</summary>
        public static WorkItem Start(JalvoVanServices services, string folder)
        {
            // The services go in before any module is built, because AddNew resolves a module's
            // dependencies at build time.
            WorkItem root = new WorkItem();
            AdminApplets applets = new AdminApplets();
            applets.AddCategory(0, "Tools");
            root.Services.Add<IAdminApplets>(applets);
            root.Services.Add<IConfigurationService>(new ConfigurationService(folder));
            root.Services.Add<IJalvoVanServices>(services);
            root.Services.Add<IJalvoVanLegacyServices>(services);
            LoadModules(root, Path.Combine(folder, "ProfileCatalog.xml"));
            // Applets are loaded only after the modules, since the loaders come from the modules.
            // Initialization follows, once every applet is present.
            applets.Load(root);
            applets.InitializeApplets();
            return root;
        }

        /// <summary>Each module assembly's ModuleInit classes are built in the root work item and loaded.</summary>
        static void LoadModules(WorkItem root, string catalog)
        {
            XmlDocument doc = new XmlDocument();
            // A missing or unreadable catalog throws out of Start, and nothing here catches it.
            doc.Load(catalog);
            foreach (XmlElement module in doc.SelectNodes("/SolutionProfile/Modules/ModuleInfo"))
            {
                // AssemblyFile is resolved relative to the catalog's folder, not the working
                // directory.
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(catalog), module.GetAttribute("AssemblyFile")));
                foreach (Type type in assembly.GetTypes().Where(t => typeof(ModuleInit).IsAssignableFrom(t) && !t.IsAbstract))
                    ((ModuleInit)root.Items.AddNew(type)).Load();
            }
        }

        /// <summary>mono JalvoVan.Std.Admin.Console.exe [user [password]]: the console on the PLM stand-in's demo database.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // args[0] is the user and args[1] the password. The defaults are "admin" and an empty
            // password.
            JalvoVanServices services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, args.Length > 0 ? args[0] : "admin", args.Length > 1 ? args[1] : "");
            if (!services.Login())
            {
                System.Console.Error.WriteLine("Login failed");
                // The exit code is 1 for a failed login and 0 once the main window has closed.
                return 1;
            }
            WorkItem root = Start(services, AppDomain.CurrentDomain.BaseDirectory);
            System.Windows.Forms.Application.Run(new AdminConsoleForm(root));
            services.Logout();
            return 0;
        }
    }

    /// <summary>The main window: the applets on the left, the selected applet's view in the workspace on the right.</summary>
    public class AdminConsoleForm : Form
    {
        public readonly ListView AppletList = new ListView { Dock = DockStyle.Left, Width = 220, View = View.List, MultiSelect = false, HideSelection = false };
        public readonly Workspace Workspace = new Workspace { Dock = DockStyle.Fill };
        readonly IAdminApplets applets;

        public AdminConsoleForm(WorkItem root)
        {
            applets = root.Services.Get<IAdminApplets>();
            // NLS is set only by a successful Login, so the form must be built after one. A null
            // caption falls back to the fixed text.
            NLSValues texts = root.Services.Get<IJalvoVanServices>().NLS.Translate<NLSValues>();
            Text = texts.MainFormCaption ?? "Admin Console";
            Size = new System.Drawing.Size(800, 500);
            // The docked controls are added fill-first, so the list takes the left edge and the
            // workspace fills the rest.
            Controls.Add(Workspace);
            Controls.Add(AppletList);
            AdminApplets all = applets as AdminApplets;
            foreach (IAdminApplet applet in applets)
            {
                ListViewItem item = AppletList.Items.Add(applet.Name);
                item.Tag = applet;
                // Disabled applets stay listed, greyed out, and selecting one shows nothing.
                if (all != null && all.Disabled.Contains(applet)) item.ForeColor = System.Drawing.SystemColors.GrayText;
            }
            AppletList.SelectedIndexChanged += delegate
            {
                // Deselecting also raises this event. Then nothing is selected and the workspace
                // is left as it was.
                IAdminApplet selected = AppletList.SelectedItems.Count == 1 ? (IAdminApplet)AppletList.SelectedItems[0].Tag : null;
                if (selected != null && (all == null || !all.Disabled.Contains(selected))) selected.Show(Workspace);
            };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any applet that refuses to close cancels the closing of the whole window.
            if (!applets.CloseAllApplets(true))
            {
                e.Cancel = true;
                MessageBox.Show(this, "Close the running tools first.", Text);
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Shows one smart part at a time, titled from its ISmartPartInfoProvider.</summary>
    public class Workspace : Panel, IWorkspace
    {
        public readonly Label Title = new Label { Dock = DockStyle.Top, Height = 24, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 11f) };
        public object ActiveSmartPart { get; private set; }

        public Workspace() { Controls.Add(Title); }

        public void Show(object smartPart)
        {
            // Show casts the smart part to Control, so a non-Control object throws. Only one part
            // is shown at a time.
            if (ActiveSmartPart != null) Controls.Remove((Control)ActiveSmartPart);
            ActiveSmartPart = smartPart;
            Control control = (Control)smartPart;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            // Bringing the part to the front lets the Top-docked title be laid out first, so the
            // part fills only the space below it.
            control.BringToFront();
            ISmartPartInfoProvider info = smartPart as ISmartPartInfoProvider;
            Title.Text = info == null ? "" : info.GetSmartPartInfo(typeof(SmartPartInfo)).Title;
        }

        public void Close(object smartPart)
        {
            // Closing a part that is not the active one does nothing.
            if (ActiveSmartPart != smartPart) return;
            Controls.Remove((Control)smartPart);
            ActiveSmartPart = null;
            Title.Text = "";
        }
    }
}
