// The PLM database the console logs in to when run on the PLM client stand-in (the real client keeps it on
// its database server): the users and the classes the tools work on.
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Admin.Console
{
    public static class PlmDatabase
    {
        public const string Alias = "PLM";

        public static SmEngineClass CreateEngine()
        {
            SmEngineClass engine = new SmEngineClass();
            engine.Init("");
            // The engine has one database, under Alias. Fill is handed over as the database's
            // content.
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = Alias, Name = "PLM Demo", Password = "", DatabaseType = 1, Content = Fill });
            return engine;
        }

        static void Fill(SmSessionClass session)
        {
            session.DefaultLanguage = "en";
            session.Services["SmGUISrv.SmCommonGUI"] = new JalvoVan.Std.Interop.JalvoVan.SmGUISrv.SmCommonGUIClass();
            // There are two users, both with empty passwords. The Admin flag is what
            // IsAdministrator later reports.
            session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "admin", Password = "", Admin = true });
            session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 2, Login = "user", Password = "", Admin = false });
            SmMetaInfoClass meta = session.MetaInfoObject;
            // Objects is defined before the two classes that pass its id 1.
            meta.DefineClass(1, "Objects", "TN_OBJECTS", ClassTypeEnum.SM_CLASS_TYPE_PARENT).AddAttribute("TDM_DESCRIPTION", SmDataTypesEnum.SM_DT_STRING, 80);
            foreach (var c in new[] { new { Id = (short)10, Name = "Documents", Table = "TN_DOCUMENTS" }, new { Id = (short)20, Name = "Items", Table = "TN_ITEMS" } })
            {
                SmClassClass cls = meta.DefineClass(c.Id, c.Name, c.Table, ClassTypeEnum.SM_CLASS_NORMAL, 1);
                cls.AddAttribute("CN_ID", SmDataTypesEnum.SM_DT_STRING, 40);
                cls.AddAttribute("REVISION", SmDataTypesEnum.SM_DT_STRING, 10);
            }
        }
    }
}
