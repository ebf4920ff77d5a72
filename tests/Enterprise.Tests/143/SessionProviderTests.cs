/*
 * Checks that SmSessionProvider.GetInstance, given the USID of a logged-in session, returns a
 * separate session logged on as the same user and reading the same database, and returns null for
 * an unknown USID. The INI file that the engine and the session are initialised from is written
 * into the application base folder and deleted in finally.
 */
using System;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Web.Viewers.Markup.Server;
using Xunit;

namespace Enterprise.Tests.Part143
{
    public class SessionProviderTests
    {
        [Fact]
        public void ThePagesSessionWorksAsTheUserLoggedOnUnderTheUsid()
        {
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMTEAM32.INI");
            // Init, CreateSession and OpenDatabaseConnection below are given this file's name and
            // the database section it defines.
            File.WriteAllText(ini, "[Database PLM]\nPassword=pw\nReplicaIdentifier=R1\n");
            try
            {
                // The portal's user session, logged on to the same database.
                SmEngineClass engine = new SmEngineClass();
                engine.Init("SMTEAM32.INI");
                SmSessionClass portal = (SmSessionClass)engine.CreateSession("portal", "SMTEAM32.INI");
                portal.OpenDatabaseConnection("PLM", "pw", false);
                portal.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 3, Login = "bob", Password = "x" });
                Assert.True(portal.UserLogin("bob", "x"));
                portal.MetaInfoObject.DefineClass(10, "Document", "DOC", ClassTypeEnum.ClassType_SubClass).AddAttribute("FILE_NAME", SmDataTypesEnum.SM_DT_STRING, 80);
                ISmObject document = portal.ObjectStore.NewObject(10);
                document.set_Value("FILE_NAME", "part.3dxml");
                // The object is inserted through the first session, so reading it through the
                // provider's session shows that both use one database.
                document.InsertEx(null);

                ISmSession web = SmSessionProvider.GetInstance(portal.USID);

                // A different object, yet it has the same logon and data.
                Assert.NotSame(portal, web);
                Assert.True(web.UserLoggedOn);
                Assert.Equal("bob", web.UserMetaInfo.UserLogin);
                Assert.Equal("part.3dxml", web.ObjectStore.RetrieveObject(10, document.ObjectId).get_Value("FILE_NAME"));
                Assert.Null(SmSessionProvider.GetInstance("USID-of-nobody"));
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
