/*
 * Integration tests for the SolidWorks PLM add-in. They cover adding a toolbox part, saving an
 * open document through the queued update job, and refusing updates or saves with no usable
 * document, file or class. Each test gets a fresh temporary folder with toolbox and work
 * subfolders, a SolidWorks application object and a PLM session joined by Host.ConnectIntegration.
 * Dispose resets the shared singletons and the UseOriginalFileNameAsDefault setting that tests
 * change, then deletes the folder, so no setting carries into the next test.
 */
using System;
using System.IO;
using JalvoVan.Std.Integration.Foundation.Config;
using JalvoVan.Std.Integration.SolidWorks;
using JalvoVan.Std.Integration.SolidWorks.Jobs;
using JalvoVan.Std.Integration.SolidWorks.PLM;
using JalvoVan.Std.Integration.SolidWorks.PLM.Commands;
using JalvoVan.Std.Integration.SolidWorks.PLM.Open;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SolidWorksHost;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swdocumentmgr;
using Xunit;

namespace Enterprise.Tests.Part130
{
    public class SolidWorksIntegrationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps each test's folder apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "swint-" + Guid.NewGuid().ToString("N"));
        private readonly SldWorksClass sw = new SldWorksClass();
        private readonly SmSessionClass session = Host.CreatePlmSession();

        public SolidWorksIntegrationTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "toolbox"));
            Directory.CreateDirectory(Path.Combine(dir, "work"));
            // work is passed as the working folder that toolbox parts are copied into.
            Host.ConnectIntegration(sw, session, Path.Combine(dir, "work"));
        }

        public void Dispose()
        {
            // These are process-wide singletons and a static setting, so they are reset before the
            // next test builds its own.
            SWApplicationManager.Instance.Dispose();
            AddToolboxDocumentCommand.Instance = null;
            SysConfig.UseOriginalFileNameAsDefault = false;
            Directory.Delete(dir, true);
        }

        private string NewFile(string folder, string name)
        {
            string path = Path.Combine(dir, folder, name);
            // Writes short text so the file exists on disk.
            File.WriteAllText(path, "part");
            return path;
        }

        private IOpenDocument Open(string path)
        {
            int errors = 0, warnings = 0;
            // Opens the file in SolidWorks and wraps the model as a PLM document; the error and
            // warning counts are ignored.
            return (IOpenDocument)new PLMDocumentFactory().GetDocument(sw.OpenDoc6(path, 1, 0, "", ref errors, ref warnings));
        }

        [Fact]
        public void ToolboxPartIsCopiedToTheWorkingFolderAndSavedAsStandardPart()
        {
            // With the default setting the part is copied into work and saved as object 1 of the
            // part class, with STANDARD_PART 1 and work as DIRECTORY; the copy is not left open.
            string bolt = NewFile("toolbox", "bolt.sldprt");
            AddToolboxDocumentCommand.Instance.Target = bolt;
            Assert.True(AddToolboxDocumentCommand.Instance.Execute());

            Assert.True(File.Exists(Path.Combine(dir, "work", "bolt.sldprt")));
            ISmObject saved = session.ObjectStore.RetrieveObject(Host.PartClassId, 1);
            Assert.Equal("bolt.sldprt", saved.get_Value("CAD_REF_FILE_NAME"));
            Assert.Equal(Path.Combine(dir, "work"), saved.get_Value("DIRECTORY"));
            Assert.Equal(1, saved.get_Value("STANDARD_PART"));
            Assert.Null(sw.GetOpenDocumentByName(Path.Combine(dir, "work", "bolt.sldprt")));
        }

        [Fact]
        public void WithOriginalFileNamesTheToolboxPartStaysWhereItIs()
        {
            // With original file names the part is saved in place: no copy in work, and DIRECTORY
            // is the toolbox folder.
            SysConfig.UseOriginalFileNameAsDefault = true;
            string bolt = NewFile("toolbox", "bolt.sldprt");
            AddToolboxDocumentCommand.Instance.Target = bolt;
            Assert.True(AddToolboxDocumentCommand.Instance.Execute());
            Assert.False(File.Exists(Path.Combine(dir, "work", "bolt.sldprt")));
            Assert.Equal(Path.Combine(dir, "toolbox"), session.ObjectStore.RetrieveObject(Host.PartClassId, 1).get_Value("DIRECTORY"));
        }

        [Fact]
        public void AToolboxPartThatDoesNotOpenIsRefused()
        {
            SysConfig.UseOriginalFileNameAsDefault = true;
            AddToolboxDocumentCommand.Instance.Target = Path.Combine(dir, "toolbox", "missing.sldprt");
            // A missing file makes Execute return false; new part windows are visible again
            // afterwards, even though the command failed.
            Assert.False(AddToolboxDocumentCommand.Instance.Execute());
            Assert.True(((IModelDoc2)sw.NewDocument("", 0, 0, 0)).Visible); // part windows show again
        }

        [Fact]
        public void SavingAnOpenDocumentQueuesItsUpdate()
        {
            IOpenDocument doc = Open(NewFile("work", "plate.sldprt"));
            object tree = doc.CADData;
            bool? refreshed = null;
            // The handler records RefreshSubTree and stays null until the job queue runs, showing
            // that the save only queues the update.
            doc.DocumentUpdated += (sender, e) => refreshed = e.RefreshSubTree;

            Assert.True(SaveCommandFactory.Instance.GetNewSaveCommand(doc).Execute());
            Assert.Null(refreshed);
            SWApplicationManager.Instance.AppJobQueue.Execute();
            Assert.True(refreshed);
            // Running the queue rebuilds CADData, so the tree read before the save is replaced.
            Assert.NotSame(tree, doc.CADData);
            Assert.Equal("plate.sldprt", session.ObjectStore.RetrieveObject(Host.PartClassId, 1).get_Value("CAD_REF_FILE_NAME"));
        }

        [Fact]
        public void UpdateOfADocumentNotOpenAndSavesWithoutFileOrClassFail()
        {
            // A document made from a template and never saved has no file, so both the update job
            // and the save command refuse it.
            IOpenDocument doc = new OpenDocument((IModelDoc2)sw.NewDocument("part.prtdot", 0, 0, 0));
            Assert.False(new JobUpdateDocumentAndRefreshSubtree(doc).Execute());
            Assert.False(new SaveCommand(doc).Execute());
            // Saving by path fails for a drawing and for a missing file, but with the last
            // argument true a path with no file is accepted.
            Assert.False(SaveCommandFactory.Instance.GetNewSaveCommand(NewFile("work", "a.slddrw"), SwDmDocumentType.swDmDocumentDrawing, false).Execute());
            Assert.False(SaveCommandFactory.Instance.GetNewSaveCommand(Path.Combine(dir, "gone.sldprt"), SwDmDocumentType.swDmDocumentPart, false).Execute());
            Assert.True(SaveCommandFactory.Instance.GetNewSaveCommand(Path.Combine(dir, "virtual.sldprt"), SwDmDocumentType.swDmDocumentPart, true).Execute());
        }
    }
}
