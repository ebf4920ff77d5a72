// Does the PLM client installation's part for the NLS translation tool (132) on the PLM client stand-in: the
// database its engine offers (user admin, empty password) and the GUI services the client gives every session,
// logging in with the user and password of the command line; then starts the tool.
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Nls.TranslationTool.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string user = args.Length > 0 ? args[0] : "admin", password = args.Length > 1 ? args[1] : "";
            SmEngineClass.HostDatabases.Add(new SmDatabaseClass { Alias = "PLM", Name = "PLM", Password = "",
                Content = s => s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "admin", Password = "", Admin = true }) });
            SmEngineClass.HostSession = s =>
            {
                SmGUIServicesClass gui = new SmGUIServicesClass { Session = s };
                gui.Store.UserName = user;
                gui.Store.Password = password;
                s.Services["SmGUISrv.SmGUIServices"] = gui;
            };
            typeof(TranslationTool.Program).Assembly.EntryPoint.Invoke(null, null);
        }
    }
}
