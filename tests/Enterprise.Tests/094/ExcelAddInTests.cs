using System;
using System.IO;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using STExcelX;
using Xunit;

namespace Enterprise.Tests.Part094
{
    /// <summary>Excel's part is played here: its stand-in loads the add-in as Office would and the tests click its menu.</summary>
    public class ExcelAddInTests : IDisposable
    {
        readonly PlmHost plm = new PlmHost();
        readonly ApplicationClass excel = new ApplicationClass();

        public ExcelAddInTests()
        {
            // These are static fields of the add-in, so without this reset one test's session or
            // activation would carry into the next.
            STGlobalVars.goSmartApp = plm.App;
            STGlobalVars.goSmSes = STGlobalVars.goSmCADInt = STGlobalVars.goSmEng = null;
            STGlobalVars.gST_IntegrationActive = STGlobalVars.gInLFC = false;
            STActivate.X = null;
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\Excel\Addins\STExcel.Connect", false); // no Always Activate of a run before
            Array custom = null;
            // The custom array is passed by ref and starts null.
            new Connect().OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
        }

        /// <summary>
        /// NewFile writes every workbook under the host folder, so deleting it removes all files
        /// the test created.
        /// </summary>
        public void Dispose() { System.IO.Directory.Delete(plm.Folder, true); }

        /// <summary>
        /// Controls are looked up by tag on every call, so each assertion sees the state left by
        /// the last click.
        /// </summary>
        CommandBarControl Control(string tag) { return excel.CommandBars.FindControl(Type: null, Tag: tag); }
        void Click(string tag) { Control(tag).Execute(); }

        [Fact]
        public void BeforeActivateNoVaultCommandCanBeClicked()
        {
            // Before activation, vault commands such as check-in are hidden, not only disabled.
            Assert.True(Control("mniActivate").Enabled);
            Assert.False(Control("mniCheckIn").Visible);
        }

        [Fact]
        public void MenuAndToolbarAreEnabledFromTheStateAndTheUsersRights()
        {
            string book = plm.NewFile("Parts.xls");
            plm.Store(book, 1);
            // Operation 7 is added to the user's denied operations, and the assertions below
            // expect Release disabled for this user.
            plm.User.DeniedOperations.Add(7);
            excel.Workbooks.Open(book);
            Click("mniActivate");

            // Activation fills the JalvoVan menu with 12 items and shows the toolbar.
            Assert.Equal(12, ((CommandBarPopup)Control("mniJalvoVan")).Controls.Count);
            Assert.True(excel.CommandBars["JalvoVanToolbar"].Visible);
            Assert.False(Control("mniActivate").Enabled);
            Assert.True(Control("mniDeactivate").Visible);
            // Checked in: check-out as the rights allow, release is refused to this user, no save or check-in.
            Assert.True(Control("mniCheckOut").Enabled);
            Assert.False(Control("mniRelease").Enabled);
            Assert.False(Control("mniCheckIn").Enabled);
            Assert.False(Control("mniSave").Enabled);
            Assert.True(Control("mniLocate").Enabled);
        }

        [Fact]
        public void ActivateOpensTheSessionAndDeactivateClosesIt()
        {
            // Activation with no workbook open still registers Excel as the CAD application.
            Click("mniActivate");
            Assert.Equal("Microsoft Excel", plm.Cad.ApplicationName);
            Assert.True(Control("mniLifeCycle").Visible);

            Click("mniDeactivate");
            Assert.Null(plm.Cad.ApplicationName);
            Assert.False(plm.Session.UserLoggedOn);
            Assert.False(STGlobalVars.gST_IntegrationActive);
            Assert.True(Control("mniActivate").Enabled);
            Assert.False(Control("mniLifeCycle").Visible);
            Assert.False(excel.CommandBars["JalvoVanToolbar"].Visible);
        }

        [Fact]
        public void LocateAndWhereUsedShowTheWorkbooksObject()
        {
            string book = plm.NewFile("Bom.xls");
            plm.Store(book, 0);
            excel.Workbooks.Open(book);
            Click("mniActivate");
            Click("mniLocate");
            Click("mniWhereUsed");
            // Each click opens one view window, captioned with the command and workbook name, in
            // click order.
            Assert.Equal(new[] { "Locate Bom.xls", "Where Used Bom.xls" }, plm.Gui.SmViewWindows.ConvertAll(w => ((SmViewClass)w).Caption));
        }

        /// <summary>
        /// Reads a custom document property as a string; the cast fails for a property of another
        /// type.
        /// </summary>
        static string Prop(Workbook book, string name) { return (string)((DocumentProperties)book.CustomDocumentProperties)[name].get_Value(); }

        [Fact]
        public void SaveHandsTheWorkbookWithItsPropertiesToTheVault()
        {
            Click("mniActivate");
            // Here activation comes first and the workbook has no vault object yet; Save inserts
            // one in state 0 with the custom property as an attribute.
            Workbook book = excel.Workbooks.Open(plm.NewFile("Offer.xls"));
            ((DocumentProperties)book.CustomDocumentProperties).Add("Customer", false, MsoDocProperties.msoPropertyTypeString, "ACME");
            Click("mniSave");
            Assert.Equal(0, plm.State(book.FullName));
            Assert.Equal("ACME", plm.Stored(book.FullName).get_Value("Customer"));
        }

        [Fact]
        public void TheLifeCycleCarriesTheWorkbooksPropertiesBothWays()
        {
            string file = plm.NewFile("Costs.xls");
            // State trace for this test: stored in 0, check-in moves it to 1, check-out to 2,
            // release to 3, and new release back to 2.
            plm.Store(file, 0);
            Workbook book = excel.Workbooks.Open(file);
            ((DocumentProperties)book.CustomDocumentProperties).Add("Customer", false, MsoDocProperties.msoPropertyTypeString, "ACME");
            Click("mniActivate");
            Click("mniCheckIn");
            Assert.Equal(1, plm.State(file));
            ISmObject stored = plm.Stored(file);
            Assert.Equal("ACME", stored.get_Value("Customer"));

            // Revision is changed in the vault between check-in and check-out, so the check-out
            // must bring the vault's value into the workbook.
            stored.set_Value("Revision", "B");
            stored.UpdateEx(plm.Session.ObjectStore.DefaultBehavior);
            Click("mniCheckOut");
            Assert.Equal(2, plm.State(file));
            // Check-out replaces the open workbook: still one workbook, but a new object carrying
            // both the vault's and the earlier properties.
            Assert.Equal(1, excel.Workbooks.Count);
            Workbook reopened = excel.ActiveWorkbook;
            Assert.NotSame(book, reopened);
            Assert.Equal("B", Prop(reopened, "Revision"));
            Assert.Equal("ACME", Prop(reopened, "Customer"));

            Click("mniRelease");
            Assert.Equal(3, plm.State(file));
            // Release keeps the same workbook object open.
            Assert.Same(reopened, excel.ActiveWorkbook);

            Click("mniNewRelease");
            Assert.Equal(2, plm.State(file));
            // New release leaves a workbook open at the same path with the vault's Revision.
            Assert.Equal(file, excel.ActiveWorkbook.FullName);
            Assert.Equal("B", Prop(excel.ActiveWorkbook, "Revision"));
        }

        [Fact]
        public void ACheckInTheVaultFailsDoesNotBlockTheNextCheckIn()
        {
            string file = plm.NewFile("Plan.xls");
            plm.Store(file, 0);
            excel.Workbooks.Open(file);
            Click("mniActivate");
            // Swaps in a CAD interface whose CheckIn throws, sharing the real interface's
            // temporary folder, and puts the real one back before the second check-in.
            STGlobalVars.goSmCADInt = new VaultDown(plm.Session) { TemporaryFolder = plm.Cad.TemporaryFolder };
            Assert.ThrowsAny<Exception>(() => Click("mniCheckIn"));
            STGlobalVars.goSmCADInt = plm.Cad;
            // The second check-in succeeding shows the failed one left nothing that blocks it.
            Click("mniCheckIn");
            Assert.Equal(1, plm.State(file));
        }

        /// <summary>The CAD interface while the vault server cannot be reached: its check-in fails.</summary>
        public class VaultDown : SmCadInterfaceServer.SmCADInterfaceServer
        {
            /// <summary>
            /// Built on the host's session and Document class, like the interface PlmHost
            /// registers.
            /// </summary>
            public VaultDown(SmSession session) : base(session, PlmHost.Document) { }
            public new short CheckIn(object RecList) { throw new System.Runtime.InteropServices.COMException("The vault server is not available."); }
        }

        [Fact]
        public void LoadPropertiesCopiesTheVaultsAttributesIntoTheWorkbook()
        {
            string file = plm.NewFile("Prices.xls");
            // Stored in state 2 with Revision C, so loading properties writes C into the open
            // workbook.
            plm.Store(file, 2, "Revision", "C");
            Workbook book = excel.Workbooks.Open(file);
            Click("mniActivate");
            Click("mniLoadProperties");
            Assert.Equal("C", Prop(book, "Revision"));
        }

        [Fact]
        public void ObsoleteLeavesTheWorkbookClosed()
        {
            string book = plm.NewFile("Old.xls");
            plm.Store(book, 3);
            excel.Workbooks.Open(book);
            Click("mniActivate");
            Click("mniObsolete");
            // Obsolete moves state 3 to 4 and closes the workbook, leaving none open.
            Assert.Equal(4, plm.State(book));
            Assert.Equal(0, excel.Workbooks.Count);
        }

        [Fact]
        public void AWorkbookNotInTheVaultIsRefusedItsCommands()
        {
            string book = plm.NewFile("Loose.xls");
            excel.Workbooks.Open(book);
            Click("mniActivate");
            Assert.False(Control("mniLocate").Enabled);
            Assert.False(Control("mniWhereUsed").Enabled);
            Assert.False(Control("mniCheckOut").Enabled);
            Assert.False(Control("mniLoadProperties").Enabled);
            Assert.True(Control("mniSave").Enabled);

            // Check-out on a workbook with no vault object creates nothing and leaves the workbook
            // open.
            Click("mniCheckOut");
            Assert.Null(plm.Stored(book));
            Assert.Equal(book, excel.ActiveWorkbook.FullName);
        }

        [Fact]
        public void AWorkbookInTheTemporaryFolderGetsNoVaultCommands()
        {
            // The file sits in the CAD interface's TemporaryFolder. Although it is stored, it gets
            // Locate but no save, check-in, release or property loading.
            string book = Path.Combine(plm.Folder, "temp", "Viewed.xls");
            File.WriteAllText(book, "x");
            plm.Store(book, 0);
            excel.Workbooks.Open(book);
            Click("mniActivate");
            Assert.True(Control("mniLocate").Enabled);
            Assert.False(Control("mniSave").Enabled);
            Assert.False(Control("mniCheckIn").Enabled);
            Assert.False(Control("mniRelease").Enabled);
            Assert.False(Control("mniLoadProperties").Enabled);
        }
    }
}
