/*
 * Host builds a PLM session that defines a part class with attributes and two ZENREBEX
 * property-group types. It loads the ZENREBEX add-in into a SolidWorks application and hands it
 * that session by reflection, registers the PLM integration's services and answers input dialogs
 * from a timer. Main runs one scenario in this order: session, add-in, a new part and a drawing
 * view of it, then the integration wiring, the toolbox command, a save and the job queue, and
 * finally disconnect. The session must exist before either connect call, and the services are
 * registered before the commands that follow them run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JalvoVan.Solutions.ZENREBEX.SolidWorks;
using JalvoVan.Std.Integration.Framework;
using JalvoVan.Std.Integration.Framework.Services;
using JalvoVan.Std.Integration.SolidWorks;
using JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Commands;
using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using JalvoVan.Std.Integration.SolidWorks.Services;
using JalvoVan.Std.Interop.JalvoVan.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.SolidWorksHost
{
    /// <summary>
    /// Does SolidWorks' part for the add-ins 024 (ZENREBEX) and 130 (PLM integration) on the
    /// SolidWorks and PLM stand-ins: a running PLM client with a part class and the ZENREBEX
    /// property mappings, and SolidWorks loading the add-ins, creating documents and views.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Parts are defined under this class id; ConnectIntegration maps part documents to it, and
        /// Main reads its object 1.
        /// </summary>
        public const short PartClassId = 20;

        /// <summary>The running PLM client: a session with the part class and the integration store.</summary>
        public static SmSessionClass CreatePlmSession()
        {
            SmSessionClass session = new SmSessionClass();
            session.DefaultLanguage = "ENG";
            SmClassClass part = session.MetaInfoObject.DefineClass(PartClassId, "Part", "TN_PART", ClassTypeEnum.SM_CLASS_NORMAL);
            // CAD_REF_FILE_NAME is the attribute Main prints after the toolbox command.
            foreach (string name in new[] { "CAD_REF_FILE_NAME", "DIRECTORY", "TDM_DESCRIPTION", "TDM_MATERIAL", "TDM_WEIGHT" })
                part.AddAttribute(name, SmDataTypesEnum.SM_DT_STRING, 255);
            part.AddAttribute("STANDARD_PART", SmDataTypesEnum.smTypeInteger, 2);

            SmPropertyGroupTypesClass types = new SmPropertyGroupTypesClass();
            // These triples give two groups: "Description" maps the property Description to
            // TDM_DESCRIPTION, and "Material" maps MAT to TDM_MATERIAL.
            types.Add(GroupType(part, "ZENREBEX Custom", "Description", "Description", "TDM_DESCRIPTION", "Material", "MAT", "TDM_MATERIAL"));
            // This group type is configuration-specific; Main sets WEIGHT on configuration
            // "Default" and reads it back on the drawing as Weight.
            types.Add(GroupType(part, "ZENREBEX Configuration Specific", "Weight", "WEIGHT", "TDM_WEIGHT"));
            SmIntegrationStoreClass store = new SmIntegrationStoreClass();
            // The property-group types are stored under the application name "SolidWorks".
            store.Applications["SolidWorks"] = types;
            // The store is registered in the session's Services under this name.
            session.Services["SmIntegrationTool.SmIntegrationStore"] = store;
            return session;
        }

        /// <summary>A group type of groups given as (group, property, attribute) triples.</summary>
        private static SmPropertyGroupTypeClass GroupType(SmClassClass cls, string name, params string[] groups)
        {
            SmPropertyGroupTypeClass type = new SmPropertyGroupTypeClass { Name = name };
            // groups is read three entries at a time, so its length must be a multiple of three or
            // groups[i + 1] or groups[i + 2] runs out of range; for example, ("Weight", "WEIGHT",
            // "TDM_WEIGHT") yields one group.
            for (int i = 0; i < groups.Length; i += 3)
            {
                SmPropertyGroupClass group = new SmPropertyGroupClass { Name = groups[i] };
                // The property gets one mapping to the class id and to the attribute found by
                // name, so the attribute must already be defined on cls.
                group.AddProperty(groups[i + 1]).MappingList.Add(new SmClassMappingClass { ClassId = cls.ClassId, Attribute = cls.Attributes.ItemByName(groups[i + 2]) });
                type.GroupList.Add(group);
            }
            return type;
        }

        /// <summary>
        /// Loads the ZENREBEX add-in as SolidWorks does. The add-in finds the running PLM client in
        /// the running-object table, which Mono lacks: the host hands over the client's session.
        /// </summary>
        public static ZENREBEXSolidWorks ConnectZenrebex(SldWorksClass sw, SmSessionClass session, int cookie)
        {
            SmApplicationClass client = new SmApplicationClass();
            // The next statement reads the session back through client.Engine.Sessions at the same
            // index.
            client.SessionList[SmSessionEnum.siConstSession] = session;
            // This writes the add-in's private static field mSmSession by reflection, so renaming
            // that type or field makes this line throw instead of connecting.
            typeof(ZENREBEXSolidWorks).Assembly.GetType("JalvoVan.Solutions.ZENREBEX.SolidWorks.ZENREBEXJalvoVanUtil")
                .GetField("mSmSession", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, client.Engine.Sessions[SmSessionEnum.siConstSession]);
            ZENREBEXSolidWorks addin = new ZENREBEXSolidWorks();
            // cookie is passed as SolidWorks passes an add-in's cookie; Main uses 1.
            addin.ConnectToSW(sw, cookie);
            return addin;
        }

        /// <summary>
        /// The PLM integration's wiring at connect: SolidWorks, the PLM service (parts saved as
        /// objects of the part class into workingDir) and the standard-part operation.
        /// </summary>
        public static void ConnectIntegration(SldWorksClass sw, SmSessionClass session, string workingDir)
        {
            SWServices.SwApplic = sw;
            // The cast requires the framework's provider to be a ServiceProvider, which
            // IntegrationFramework creates.
            ServiceProvider services = (ServiceProvider)IntegrationFramework.Instance.ServiceProvider;
            services.Register<IPLMService>(new PLMService(session, workingDir,
                new Dictionary<SwDmDocumentType, short> { { SwDmDocumentType.swDmDocumentPart, PartClassId } }));
            // Registering the same type again replaces the earlier service, because
            // ServiceProvider stores services by type in a dictionary.
            services.Register<ISaveStandardPartOperation>(new SaveStandardPartOperation());
        }

        /// <summary>Answers the next short-description dialogs with the given texts, as the user would.</summary>
        public static void AnswerInputBox(params string[] answers)
        {
            // Answers are used in the given order, one per dialog.
            Queue<string> queue = new Queue<string>(answers);
            // A Windows Forms timer ticks on the UI thread whenever a message loop runs, including
            // the loop of a modal dialog, here every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is InputBox && form.Visible)
                    {
                        // If no answers were given, Dequeue throws on the empty queue.
                        form.Controls["tbInput"].Text = queue.Dequeue();
                        // The timer stops as soon as the last answer is taken, so no later tick
                        // dequeues from an empty queue.
                        if (queue.Count == 0)
                            timer.Stop();
                        ((Button)form.Controls["btnOk"]).PerformClick();
                        // At most one dialog is answered per tick.
                        return;
                    }
                }
            };
            timer.Start();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Windows Forms dialogs and COM calls need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The first argument, or else "Bracket", becomes the part's short description.
            string description = args.Length > 0 ? args[0] : "Bracket";
            // CreateDirectory also succeeds when the folders already exist from an earlier run.
            string dir = Path.Combine(Path.GetTempPath(), "SolidWorksHost");
            Directory.CreateDirectory(Path.Combine(dir, "toolbox"));
            Directory.CreateDirectory(Path.Combine(dir, "work"));

            SmSessionClass session = Host.CreatePlmSession();
            SldWorksClass sw = new SldWorksClass();
            ZENREBEXSolidWorks addin = Host.ConnectZenrebex(sw, session, 1);
            Console.WriteLine("add-in connected, menus: " + string.Join(", ", sw.Menus.ToArray()));

            // The timer starts before NewDocument, and the line after it reads the answer back as
            // the Description property.
            Host.AnswerInputBox(description);
            IModelDoc2 part = (IModelDoc2)sw.NewDocument("part.prtdot", 0, 0, 0);
            Console.WriteLine("new part: title '" + part.GetTitle() + "', Description '" + part.get_CustomInfo2("", "Description") + "'");
            // MAT goes into the document-wide properties (empty configuration name) and WEIGHT
            // into configuration "Default", matching the two group types of CreatePlmSession.
            part.AddCustomInfo3("", "MAT", 30, "Steel");
            part.AddCustomInfo3("Default", "WEIGHT", 30, "1.2 kg");

            IModelDoc2 drawing = (IModelDoc2)sw.NewDocument("drawing.drwdot", 0, 0, 0);
            ((IDrawingDoc)drawing).CreateDrawViewFromModelView3(part.GetTitle(), "*Front", 0, 0, 0);
            // Description, Material and Weight are the group names from CreatePlmSession, read on
            // the drawing after its view of the part was placed.
            Console.WriteLine("drawing view placed: Description '" + drawing.get_CustomInfo2("", "Description") + "', Material '"
                + drawing.get_CustomInfo2("", "Material") + "', Weight '" + drawing.get_CustomInfo2("", "Weight") + "'");

            // The integration is wired only here, before the commands below that use its services.
            Host.ConnectIntegration(sw, session, Path.Combine(dir, "work"));
            string bolt = Path.Combine(dir, "toolbox", "hex-bolt.sldprt");
            // The file gets placeholder text so that it exists on disk for the command.
            File.WriteAllText(bolt, "toolbox part");
            // Target must be set before Execute.
            AddToolboxDocumentCommand.Instance.Target = bolt;
            // C# evaluates the operands from left to right, so Execute runs before object 1 of the
            // part class is read.
            Console.WriteLine("toolbox document command: " + AddToolboxDocumentCommand.Instance.Execute()
                + ", PLM object 1: " + session.ObjectStore.RetrieveObject(Host.PartClassId, 1).get_Value("CAD_REF_FILE_NAME"));

            string plate = Path.Combine(dir, "work", "plate.sldprt");
            File.WriteAllText(plate, "part");
            int errors = 0, warnings = 0;
            IOpenDocument doc = (IOpenDocument)new PLMDocumentFactory().GetDocument(sw.OpenDoc6(plate, 1, 0, "", ref errors, ref warnings));
            // The handler is subscribed before the save and the job queue run, so updates raised
            // by either are printed.
            doc.DocumentUpdated += (sender, e) => Console.WriteLine("document updated: " + ((IOpenDocument)sender).FileName + ", refresh subtree " + e.RefreshSubTree);
            Console.WriteLine("save command: " + SaveCommandFactory.Instance.GetNewSaveCommand(doc).Execute());
            // The application job queue is run after the save command.
            SWApplicationManager.Instance.AppJobQueue.Execute();

            // The disconnect happens after all the steps above.
            addin.DisconnectFromSW();
            Console.WriteLine("add-in disconnected, menus: " + sw.Menus.Count);
            return 0;
        }
    }
}
