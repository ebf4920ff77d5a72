// Example host program: the PLM client's part for the Copy Tool Mapping Utility, on the PLM stand-in (stubs/PLMClient).
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Nls;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Applications.Bom.Maps.Host
{
    /// <summary>
    /// A PLM database with Part and Document classes (NAME text, QTY integer, CREATED date) and a Uses link, an
    /// administrator who logs in, the System Configuration (its folder from JALVOVAN_CONFIGURATION_FOLDER) and the
    /// NLS translator, for the sessions the utility opens; then the utility's Main.
    /// </summary>
    public static class MappingUtilityHost
    {
        public static readonly SmDatabaseClass Database = new SmDatabaseClass { Alias = "PLM", Name = "PLM", Password = "pw", Content = DefineModel };

        public static void Install(string homeDirectory)
        {
            lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Add(Database);
            SmEngineClass.HostSession = delegate(SmSessionClass s)
            {
                s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "admin", Password = "pw", Admin = true });
                SmGUIServicesClass gui = new SmGUIServicesClass { Session = s };
                gui.Store.UserName = "admin";
                gui.Store.Password = "pw";
                s.Services["SmGUISrv.SmGUIServices"] = gui;
                s.ConfigObject.SystemConfiguration = Configuration.Create();
                s.ConfigObject.HomeDirectory = homeDirectory;
                Translator nls = new Translator();
                nls.Init("en");
                s.NLS_Translator = nls;
            };
        }

        public static void Uninstall()
        {
            SmEngineClass.HostSession = null;
            lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Remove(Database);
        }

        public static void DefineModel(SmSessionClass s)
        {
            foreach (short id in new short[] { 12, 14 })
            {
                SmClassClass c = s.MetaInfoObject.DefineClass(id, id == 12 ? "Part" : "Document", "T" + id, ClassTypeEnum.ClassType_SuperClass);
                c.Specific.Add(new SmClassAttributeClass { Name = "NAME", ExternalName = "Name", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
                c.Specific.Add(new SmClassAttributeClass { Name = "QTY", ExternalName = "Quantity", AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER });
                c.Specific.Add(new SmClassAttributeClass { Name = "CREATED", ExternalName = "Created", AttributeType = SmDataTypesEnum.smAttTypeDate });
                c.PrimaryAttributeNames.Add("NAME");
            }
            SmClassClass link = s.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            link.FromClassId = 12;
            link.ToClassId = 12;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            Install(AppDomain.CurrentDomain.BaseDirectory);
            return Program.Main(args);
        }
    }
}
