/*
 * Runs the AutoCad and SolidWorks title-block jobs end to end against an in-memory session. The
 * constructor defines three classes and registers a session utility that maps the WIP vault object
 * to a temp folder. It writes A100.dwg into that folder's dwg subfolder and creates a job that
 * points at a drawing record by class and object id, with a WORK_DIR parameter naming the work
 * folder. Each test sets the matching global application object, runs ExecuteJob, and checks that
 * the file is back in the vault with no copy left in work. Dispose restores the current directory,
 * clears both application globals and deletes the temp tree.
 */
using System;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Solutions.JobServer;
using Xunit;

namespace Enterprise.Tests.Part107
{
    /// <summary>
    /// The title-block jobs as the job loop runs them: the job names a CAD document whose file is in
    /// a work-in-progress vault (a folder); the job copies it to the work folder, opens it in the CAD
    /// stand-in, has the PLM add-in update it, saves it and moves it back to the vault.
    /// </summary>
    public class CadJobTests : IDisposable
    {
        /// <summary>
        /// These ids define the classes and also link the job to its document through
        /// VBS_ON_CLASS_ID, so DefineClass and Add must use the same values.
        /// </summary>
        private const short JobClass = 500, DocumentClass = 600, VaultClass = 700;
        /// <summary>
        /// Each test instance gets its own GUID-suffixed temp root, so repeated or parallel runs
        /// never share vault or work folders; Dispose deletes it recursively.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "jobserver-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor changes the current directory, so Dispose can put it
        /// back for other tests in the same process.
        /// </summary>
        private readonly string saved = Environment.CurrentDirectory;
        private ISmObject job;
        private SmRecordList parameters = new SmRecordListClass();

        public CadJobTests()
        {
            // The job server loads the CAD interop (AutoCad.dll, Sldworks.dll, SmDeskCommandCaller.dll) from its folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            SmSessionClass session = new SmSessionClass();
            session.MetaInfoObject.DefineClass(JobClass, "Job", "TDM_JOBS", ClassTypeEnum.SM_CLASS_NORMAL);
            session.MetaInfoObject.DefineClass(DocumentClass, "Drawing", "TDM_DRAWINGS", ClassTypeEnum.SM_CLASS_NORMAL);
            session.MetaInfoObject.DefineClass(VaultClass, "Vault", "TDM_VAULTS", ClassTypeEnum.SM_CLASS_NORMAL);
            Globals.SmGlobalSession = session;

            ISmObject vault = Add(session, VaultClass, "VAULT_NAME", "WIP");
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(session);
            // The folder is keyed by the vault object's id, and the document's DIRECTORY "dwg" is
            // expected under it, which is why the file is written to vault/dwg.
            util.VaultFolders[vault.ObjectId] = Path.Combine(root, "vault");
            util.ObjectVaults[VaultTypeEnum.VT_WIP] = vault;
            session.Services["SmUtil.SmSessionUtil"] = util;
            Directory.CreateDirectory(Path.Combine(root, "vault", "dwg"));
            Directory.CreateDirectory(Path.Combine(root, "work"));
            File.WriteAllText(Path.Combine(root, "vault", "dwg", "A100.dwg"), "drawing A100");

            ISmObject document = Add(session, DocumentClass, "CAD_REF_FILE_NAME", "A100.dwg", "FILE_NAME", "A100.dwg", "DIRECTORY", "dwg", "STATE", 1);
            // The job names its document by class id and object id, and names the executing
            // server.
            job = Add(session, JobClass, Globals.VBS_ON_CLASS_ID, DocumentClass, Globals.VBS_ON_OBJECT_ID, document.ObjectId, Globals.VBS_EXECUTING_SERVER, "jobs1");
            parameters.AddHeader("WORK_DIR", 255, SmDataTypesEnum.SM_DT_STRING);
            // AddRecord returns the new record's index, which is used here as the row that holds
            // WORK_DIR.
            parameters.set_Value("WORK_DIR", parameters.AddRecord(), Path.Combine(root, "work"));
        }

        /// <summary>
        /// namesAndValues alternates attribute name and value and must hold an even count; with an
        /// odd count, the last namesAndValues[i + 1] is out of range.
        /// </summary>
        private static ISmObject Add(ISmSession session, short classId, params object[] namesAndValues)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                o.set_Value((string)namesAndValues[i], namesAndValues[i + 1]);
            o.InsertEx(session.ObjectStore.DefaultBehavior);
            return o;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = saved;
            // Both application globals are cleared so that one test's application object does not
            // reach the next test.
            Globals.m_autoCadObject = null;
            Globals.m_solidWorksObject = null;
            Directory.Delete(root, true);
        }

        [Fact]
        public void AutoCadJobUpdatesTheTitleBlockAndReturnsTheDrawingToTheVault()
        {
            Globals.m_autoCadObject = new AutoCad.Application();
            string error;
            Assert.True(new JalvoVan.Std.Solutions.JobServer.AutoCad().ExecuteJob(job, out error, parameters), error);
            // The add-in must have been called on the work copy, not on the vault file, and
            // CommandCaller.Updated records the paths it was given.
            Assert.Contains(Path.Combine(root, "work", "A100.dwg"), SmDeskCommandCaller.CommandCaller.Updated);
            // The vault file still holds its original text, so it came back unchanged apart from
            // whatever the add-in did.
            Assert.Equal("drawing A100", File.ReadAllText(Path.Combine(root, "vault", "dwg", "A100.dwg")));
            Assert.False(File.Exists(Path.Combine(root, "work", "A100.dwg")));
        }

        [Fact]
        public void SolidWorksJobLoadsThePropertiesAndReturnsTheDrawingToTheVault()
        {
            Globals.m_solidWorksObject = new Sldworks.application();
            string error;
            Assert.True(new JalvoVan.Std.Solutions.JobServer.SolidWorks().ExecuteJob(job, out error, parameters), error);
            Assert.True(File.Exists(Path.Combine(root, "vault", "dwg", "A100.dwg")));
            Assert.False(File.Exists(Path.Combine(root, "work", "A100.dwg")));
        }
    }
}
