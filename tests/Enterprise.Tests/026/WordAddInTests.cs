using System;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;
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
        readonly PlmClient plm = new PlmClient();
        readonly ApplicationClass word = new ApplicationClass();

        public WordAddInTests()
        {
            STGlobalVars.goSmartApp = plm;
            STGlobalVars.goSmSes = STGlobalVars.goSmCADInt = STGlobalVars.goSmEng = null;
            STGlobalVars.gST_IntegrationActive = STGlobalVars.gInLFC = false;
            STGlobalFunc.gIgnoreCheckInOnClose = STGlobalFunc.gIgnoreCloseOnCheckIn = false;
            STActivate.X = null;
            Array custom = null;
            new Connect().OnConnection(word, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
        }

        public void Dispose() { System.IO.Directory.Delete(plm.Folder, true); }

        CommandBarControl Control(string tag) { return word.CommandBars.FindControl(Type: null, Tag: tag); }
        void Click(string tag) { Control(tag).Execute(); }
        static string Prop(Document doc, string name) { return (string)((DocumentProperties)doc.CustomDocumentProperties)[name].get_Value(); }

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
            Assert.Equal(12, menu.Controls.Count);
            Assert.Equal("mniAboutST", ((CommandBarPopup)word.CommandBars.ActiveMenuBar.Controls[word.CommandBars.ActiveMenuBar.Controls.Count]).Controls[2].Tag);
            Assert.True(Control("mniActivate").Enabled);
            Assert.False(Control("mniDeactivate").Visible);
            Assert.False(Control("mniLifeCycle").Visible);
            Assert.False(word.CommandBars["JalvoVanToolbar"].Visible);
            Assert.True(word.NormalTemplate.Saved);
        }

        [Fact]
        public void OpeningADocumentLoadsItsVaultProperties()
        {
            string file = plm.NewFile("Spec.doc");
            plm.Store(file, 1).Props["Material"] = "Steel";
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
            Assert.Equal(0, plm.Vault[doc.FullName].State);
            Assert.Equal("ACME", plm.Vault[doc.FullName].Props["Customer"]);
            Assert.True(doc.Saved);
        }

        [Fact]
        public void CheckInSavesAndChecksTheDocumentIn()
        {
            Click("mniActivate");
            Document doc = Open("Draft.doc", 0);
            Click("mniCheckIn");
            Assert.Equal(new[] { "Save Draft.doc", "CheckIn Draft.doc" }, plm.Calls.GetRange(1, 2));
            Assert.Equal(1, plm.Vault[doc.FullName].State);
        }

        [Fact]
        public void CheckOutReopensTheDocumentWithItsProperties()
        {
            Click("mniActivate");
            Document doc = Open("Manual.doc", 1);
            plm.Vault[doc.FullName].Props["Revision"] = "B";
            Click("mniCheckOut");
            Assert.Equal(2, plm.Vault[doc.FullName].State);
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
            Assert.Equal(2, plm.Vault[doc.FullName].State);
            Assert.Equal(doc.FullName, word.ActiveDocument.FullName);
        }

        [Fact]
        public void ReleaseSavesAndApprovesTheDocument()
        {
            Click("mniActivate");
            Document doc = Open("Plan.doc", 2);
            Click("mniRelease");
            Assert.Equal(3, plm.Vault[doc.FullName].State);
            Assert.Same(doc, word.ActiveDocument);
        }

        [Fact]
        public void FindRunsEachSearchAndOpensWhatIsPicked()
        {
            string file = plm.NewFile("Found.doc");
            plm.Store(file, 1);
            Click("mniActivate");
            Click("mniFindObject");
            Click("mniFindByAttributes");
            Click("mniFindByExample");
            Assert.Equal(new[] { "FindObjects QEditor", "FindObjects QBA", "FindObjects QBE" }, plm.Calls.GetRange(1, 3));
            Assert.Equal(file, word.ActiveDocument.FullName);
        }

        [Fact]
        public void ClosingChecksInOnlyWhenTheSettingSaysYes()
        {
            Click("mniActivate");
            Document kept = Open("Kept.doc", 2);
            kept.Close();
            Assert.Equal(2, plm.Vault[kept.FullName].State);

            plm.Config["$Local\\Microsoft Word\\CheckInOnClose"] = "yes";
            Document doc = Open("Closed.doc", 2);
            doc.Close();
            Assert.Equal(1, plm.Vault[doc.FullName].State);
        }
    }
}
