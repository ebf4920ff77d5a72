/*
 * Tests the Word add-in's menu commands against an ApplicationClass and a PlmHost vault from the
 * Part094 tests. The constructor resets the static STGlobalVars, the STGlobalFunc flags and
 * STActivate.X before connecting; because these are static, one test's values would otherwise
 * carry into the next. Each test then clicks menu controls found by tag and reads back, through
 * PlmHost, the vault state number and the stored values. Tests that work on documents click
 * mniActivate first.
 */
using System;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Enterprise.Tests.Part094;
using STWord;
using Xunit;

namespace Enterprise.Tests.Part026
{
    /// <summary>Word's part is played here: its stand-in loads the add-in as Office would, opens documents and the tests click its menu.</summary>
    public class WordAddInTests : IDisposable
    {
        readonly PlmHost plm = new PlmHost();
        readonly ApplicationClass word = new ApplicationClass();

        public WordAddInTests()
        {
            STGlobalVars.goSmartApp = plm.App;
            STGlobalVars.goSmSes = STGlobalVars.goSmCADInt = STGlobalVars.goSmEng = null;
            STGlobalVars.gST_IntegrationActive = STGlobalVars.gInLFC = false;
            STGlobalFunc.gIgnoreCheckInOnClose = STGlobalFunc.gIgnoreCloseOnCheckIn = false;
            STActivate.X = null;
            Array custom = null;
            // Connects in after-startup mode, which builds the JalvoVan menu and toolbar; custom
            // is passed by ref, as the interface signature requires.
            new Connect().OnConnection(word, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
        }

        /// <summary>
        /// Deletes the PlmHost folder together with all files the test created.
        /// </summary>
        public void Dispose() { System.IO.Directory.Delete(plm.Folder, true); }

        /// <summary>
        /// FindControl returns the first control carrying the tag, searching all command bars.
        /// </summary>
        CommandBarControl Control(string tag) { return word.CommandBars.FindControl(Type: null, Tag: tag); }
        void Click(string tag) { Control(tag).Execute(); }
        /// <summary>
        /// Casts the value to string, so this helper suits text properties only.
        /// </summary>
        static string Prop(Document doc, string name) { return (string)((DocumentProperties)doc.CustomDocumentProperties)[name].get_Value(); }

        /// <summary>
        /// Creates a file through PlmHost. For a state of 0 or more it stores the file in the vault
        /// with that state before opening it; -1 opens a file that was never stored.
        /// </summary>
        Document Open(string name, short state)
        {
            string file = plm.NewFile(name);
            if (state >= 0) plm.Store(file, state);
            return word.Documents.Open(file);
        }

        [Fact]
        public void ConnectBuildsTheMenuShowingOnlyActivationWhileInactive()
        {
            CommandBarPopup menu = (CommandBarPopup)Control("mniJalvoVan");
            // The popup holds twelve controls, and About is the second control of the last menu on
            // the active menu bar.
            Assert.Equal(12, menu.Controls.Count);
            Assert.Equal("mniAboutST", ((CommandBarPopup)word.CommandBars.ActiveMenuBar.Controls[word.CommandBars.ActiveMenuBar.Controls.Count]).Controls[2].Tag);
            Assert.True(Control("mniActivate").Enabled);
            Assert.False(Control("mniDeactivate").Visible);
            Assert.False(Control("mniLifeCycle").Visible);
            Assert.False(word.CommandBars["JalvoVanToolbar"].Visible);
            // Connecting must leave the Normal template in its saved state.
            Assert.True(word.NormalTemplate.Saved);
        }

        [Fact]
        public void OpeningADocumentLoadsItsVaultProperties()
        {
            string file = plm.NewFile("Spec.doc");
            // The stored object carries Material = Steel; opening the file after activation copies
            // this into a custom document property.
            plm.Store(file, 1, "Material", "Steel");
            Click("mniActivate");
            Document doc = word.Documents.Open(file);
            Assert.Equal("Steel", Prop(doc, "Material"));
        }

        [Fact]
        public void SaveHandsTheDocumentWithItsPropertiesToTheVault()
        {
            Click("mniActivate");
            Document doc = Open("Offer.doc", -1);
            ((DocumentProperties)doc.CustomDocumentProperties).Add("Customer", false, MsoDocProperties.msoPropertyTypeString, "ACME");
            doc.Saved = false;
            Click("mniSave");
            // A document that was not stored before ends up in state 0 with the added property.
            Assert.Equal(0, plm.State(doc.FullName));
            Assert.Equal("ACME", plm.Stored(doc.FullName).get_Value("Customer"));
            Assert.True(doc.Saved);
        }

        [Fact]
        public void SaveAsHandsTheDocumentToTheVaultUnderTheNameTheUserEnters()
        {
            Click("mniActivate");
            Document doc = Open("Quote.doc", -1);
            string file = doc.FullName;
            // With no file name entered in the dialog, Save As stores nothing.
            Click("mniSaveAs");
            Assert.Null(plm.Stored(file));

            string renamed = System.IO.Path.Combine(plm.Folder, "Quote2.doc");
            // Presetting the dialog's file name answers it. The document is renamed and stored
            // under the new path, and the old path stays unstored.
            word.Dialogs[WdWordDialog.wdDialogFileSaveAs].FileNameToEnter = renamed;
            Click("mniSaveAs");
            Assert.Equal(renamed, doc.FullName);
            Assert.Equal(0, plm.State(renamed));
            Assert.Null(plm.Stored(file));
        }

        [Fact]
        public void CheckInSavesAndChecksTheDocumentIn()
        {
            Click("mniActivate");
            Document doc = Open("Draft.doc", 0);
            Click("mniCheckIn");
            // Check-in moves the state from 0 to 1.
            Assert.Equal(1, plm.State(doc.FullName));
        }

        [Fact]
        public void CheckOutReopensTheDocumentWithItsProperties()
        {
            Click("mniActivate");
            Document doc = Open("Manual.doc", 1);
            ISmObject stored = plm.Stored(doc.FullName);
            // Revision is changed only in the vault, so the reopened document shows whether its
            // properties were reloaded.
            stored.set_Value("Revision", "B");
            stored.UpdateEx(plm.Session.ObjectStore.DefaultBehavior);
            Click("mniCheckOut");
            Assert.Equal(2, plm.State(doc.FullName));
            // Check-out replaces the open document: there is still one document, but it is a
            // different object, and the state is now 2.
            Assert.Equal(1, word.Documents.Count);
            Assert.NotSame(doc, word.ActiveDocument);
            Assert.Equal("B", Prop(word.ActiveDocument, "Revision"));
        }

        [Fact]
        public void NewReleaseChecksOutANewRevisionOfAReleasedDocument()
        {
            Click("mniActivate");
            Document doc = Open("Norm.doc", 3);
            Click("mniNewRelease");
            // The state goes from 3 to 2, and the same path stays active.
            Assert.Equal(2, plm.State(doc.FullName));
            Assert.Equal(doc.FullName, word.ActiveDocument.FullName);
        }

        [Fact]
        public void ReleaseSavesAndApprovesTheDocument()
        {
            Click("mniActivate");
            Document doc = Open("Plan.doc", 2);
            Click("mniRelease");
            Assert.Equal(3, plm.State(doc.FullName));
            // Release moves the state from 2 to 3 and keeps the same document object active.
            Assert.Same(doc, word.ActiveDocument);
        }

        [Fact]
        public void FindRunsEachSearchAndOpensWhatIsPicked()
        {
            string file = plm.NewFile("Found.doc");
            // Only one stored object is queued in Cad.Picked, yet each of the three searches opens
            // that file.
            plm.Cad.Picked.Add(plm.Store(file, 1));
            Click("mniActivate");
            foreach (string search in new[] { "mniFindObject", "mniFindByAttributes", "mniFindByExample" })
            {
                Click(search);
                Assert.Equal(file, word.ActiveDocument.FullName);
                // The file is closed so that the next search has to open it again on its own.
                word.ActiveDocument.Close();
            }
        }

        [Fact]
        public void ClosingChecksInOnlyWhenTheSettingSaysYes()
        {
            Click("mniActivate");
            Document kept = Open("Kept.doc", 2);
            kept.Close();
            // Without the setting, closing leaves the state at 2.
            Assert.Equal(2, plm.State(kept.FullName));

            // With the local configuration key set to yes, closing checks the document in, so
            // state 2 becomes 1.
            plm.Session.ConfigObject.Values["$Local\\Microsoft Word\\CheckInOnClose"] = "yes";
            Document doc = Open("Closed.doc", 2);
            doc.Close();
            Assert.Equal(1, plm.State(doc.FullName));
        }
    }
}
