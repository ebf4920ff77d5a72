using System;
using System.IO;
using System.Windows.Forms;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace Enterprise.Tests.Part104
{
    /// <summary>
    /// Does the PLM client's part for the report add-in: a session on the stand-in holding a small
    /// product structure (T > U > A, T > A, A > B, S; B > S2; S, S2 standard parts), the report
    /// templates in its home directory, the admin settings of the reports, and a dialog that is
    /// answered with Run.
    /// </summary>
    public class ReportsHost : IDisposable
    {
        public const short Item = 100, Part = 101, StdPart = 102, Bom = 110, Process = 800, State = 900;
        public readonly SmSessionClass Session = new SmSessionClass();
        public readonly SmGUIServicesClass Gui = new SmGUIServicesClass();
        public readonly string Home = Path.Combine(Path.GetTempPath(), "reports-home-" + Guid.NewGuid().ToString("N"));

        public ReportsHost()
        {
            SmMetaInfoClass meta = Session.MetaInfoObject;
            SmClassClass item = meta.DefineClass(Item, "Item", "TDMX_ITEMS", ClassTypeEnum.CTE_ABSTRACT);
            item.DefaultHierachicalClassId = Bom;
            foreach (string a in new[] { "TDMX_ID", "TDM_NAME", "TDM_DESCRIPTION", "REVISION", "STATE", "TDMX_LONG_LEAD_ITEM", "TDMX_TOP_ITEM" })
                item.Specific.Add(new SmClassAttributeClass { Name = a, ExternalName = a, AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING });
            meta.DefineClass(Part, "Part", "TDMX_PART", ClassTypeEnum.SM_CLASS_NORMAL, Item);
            meta.DefineClass(StdPart, "Std Part", "TDMX_STD_PART", ClassTypeEnum.SM_CLASS_NORMAL, Item);
            SmClassClass bom = meta.DefineClass(Bom, "BOM", "TDM_BOM", ClassTypeEnum.ClassType_HierarchicalLink);
            bom.FromClassId = Item; bom.ToClassId = Item;
            foreach (string a in new[] { "TDM_QUANTITY", "TDM_PROD_VIEW_CNTXT" })
                bom.Specific.Add(new SmClassAttributeClass { Name = a, ExternalName = a, AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING });
            meta.DefineClass(State, "States", "TDM_STATES", ClassTypeEnum.ClassType_InternalLookUp);
            meta.DefineClass(Process, "Process", "TDM_SF_PROCESS", ClassTypeEnum.SM_CLASS_NORMAL);
            meta.ClassStates[Item] = new System.Collections.Generic.List<ISmObject> { Object(State, 1, "Released"), Object(State, 2, "In Work") };

            Gui.Session = Session;
            Gui.ActiveViewWindow = new SmViewClass { ProductViewId = 1 };
            Session.Services["SmGUISrv.SmGUIServices"] = Gui;
            Session.ConfigObject.HomeDirectory = Home;
            foreach (string d in new[] { "LocalConfig\\Reports", "Icons" })
                foreach (string dir in new[] { Home + Path.DirectorySeparatorChar + d, Path.Combine(Home, d.Replace('\\', Path.DirectorySeparatorChar)) })
                {
                    Directory.CreateDirectory(dir);
                    foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, d.Replace('\\', Path.DirectorySeparatorChar))))
                        File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
                }
        }

        /// <summary>
        /// The PLM client's UI thread (one for the process, as WinForms wants): it answers each
        /// report dialog with Run.
        /// </summary>
        static readonly Control s_oUI = StartUIThread();

        static Control StartUIThread()
        {
            Control ui = null;
            System.Threading.ManualResetEvent ready = new System.Threading.ManualResetEvent(false);
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                Timer run = new Timer { Interval = 100 };
                run.Tick += (s, e) => { foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) if (f is SolutionsForm && f.Modal) f.DialogResult = DialogResult.OK; };
                run.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        /// <summary>Calls the entry class's method on the UI thread, as the PLM client does.</summary>
        public T OnUIThread<T>(Func<T> call)
        {
            return (T)s_oUI.Invoke(call);
        }

        /// <summary>Puts an object of the class into the store.</summary>
        public ISmObject Object(short classId, int objectId, string name, params object[] values)
        {
            ISmObject o = Session.ObjectStore.NewObject(classId);
            o.set_Value("OBJECT_ID", objectId);
            o.set_Value("TDM_NAME", name);
            for (int i = 0; i < values.Length; i += 2) o.set_Value((string)values[i], values[i + 1]);
            o.InsertEx(null);
            return o;
        }

        public void Link(ISmObject parent, ISmObject child, int productView = 1)
        {
            Object(Bom, 0, null, "CLASS_ID1", parent.ClassId, "OBJECT_ID1", parent.ObjectId, "CLASS_ID2", child.ClassId, "OBJECT_ID2", child.ObjectId,
                "TDM_QUANTITY", "1", "TDM_PROD_VIEW_CNTXT", productView);
        }

        /// <summary>An admin (user -1) or user setting record of the subject: its long value and values 1, 2 ...</summary>
        public void Setting(string section, string subject, bool admin, string longValue, params string[] values)
        {
            SettingsFunctions settings = new SettingsFunctions(Session);
            SmRecordList record = settings.GetEmptySettingData(admin);
            record.set_ValueAsString(JalvoVan.Solutions.Infrastructure.Globals.VBS_LONG_VALUE, 0, longValue);
            for (int i = 0; i < values.Length; i++) record.set_ValueAsString("VALUE_" + (i + 1), 0, values[i]);
            settings.SetSettingValues(section, subject, admin, Session.UserMetaInfo.UserId, record);
        }

        /// <summary>The records of the objects the user selected.</summary>
        public static ISmRecordList Selection(params ISmObject[] selected)
        {
            SmRecordList list = new SmRecordListClass();
            list.AddHeader("CLASS_ID", 0, SmDataTypesEnum.smTypeInteger);
            list.AddHeader("OBJECT_ID", 0, SmDataTypesEnum.smTypeLargeInt);
            foreach (ISmObject o in selected)
            {
                int r = list.AddRecord();
                list.set_Value("CLASS_ID", r, o.ClassId);
                list.set_Value("OBJECT_ID", r, o.ObjectId);
            }
            return list;
        }

        /// <summary>Where the report of the item (by its TDMX_ID) and section is written.</summary>
        public static string ReportFile(string id, string section, string extension)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "JalvoVan\\Reports"
                + Path.DirectorySeparatorChar + id + " - " + section + extension;
        }

        public void Dispose()
        {
            Directory.Delete(Home, true);
        }
    }
}
