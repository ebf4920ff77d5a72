/*
 * Checks three shared client helpers against a temporary configuration folder. The first reads
 * formats from configuration and session preferences, the second is the help provider's call into
 * the GUI services, and the third is the dynamic controls translator with logic registered per
 * control type. xUnit creates a new instance for each test, so each test gets its own folder and
 * disposes it. Dispose also sets the translator's default language back to "en".
 */
using System;
using System.Windows.Forms;
using Enterprise.Tests.Part073;
using JalvoVan.Std.Common.Interfaces.NLS;
using JalvoVan.Std.Common.JalvoVan;
using JalvoVan.Std.Common.JalvoVan.Help;
using JalvoVan.Std.Common.JalvoVan.NLS;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.UI.Nls;
using Xunit;

namespace Enterprise.Tests.Part007
{
    public class CommonJalvoVanTests : IDisposable
    {
        private readonly ConfigurationFolder folder = new ConfigurationFolder();

        public void Dispose()
        {
            DynamicControlsTranslator.InitializeDefaultLanguage("en");
            folder.Dispose();
        }

        [Fact]
        public void FormatsComeFromConfigurationAndTheSessionPreferences()
        {
            folder.SetData("Default", "jalvovan.std.configurationManagement.config", "<unitEffectivityPattern>999</unitEffectivityPattern>");
            SmSessionClass session = new SmSessionClass();
            // The session's date format converts to .NET patterns: "mm" becomes month "MM", "hh"
            // becomes "HH", and "nn" becomes minutes "mm". This gives dd/MM/yyyy HH:mm.
            session.ConfigObject.Values["CONVERTION FORMATS\\DATE"] = "dd/mm/yyyy hh:nn";
            SmSessionUtilClass sessionUtil = new SmSessionUtilClass();
            sessionUtil.Init(session);

            JalvoVanFormats formats = new JalvoVanFormats(Configuration.Create(), sessionUtil);
            Assert.Equal("999", formats.UnitEffectivityPattern);
            Assert.Equal("dd/MM/yyyy HH:mm", formats.DateFormat);
        }

        [Fact]
        public void HelpProviderOpensTheClientHelp()
        {
            SmSessionClass session = new SmSessionClass();
            SmGUIServicesClass gui = new SmGUIServicesClass();
            session.Services["SmGUISrv.SmGUIServices"] = gui;
            new JalvoVanHelpProvider(session).OpenHelp("bom.editor");
            // Opening help for "bom.editor" records exactly one help context, -1, in the GUI
            // services' store.
            Assert.Equal(new[] { -1 }, gui.Store.HelpContexts);
        }

        private class Badge : Label
        {
        }

        /// <summary>Logic as the BOM screens write it: the caption by the control's name.</summary>
        private class BadgeLogic : ITranslationProviderLogic
        {
            private IControlTranslator translator;
            public void Init(IControlTranslator controlTranslator) { translator = controlTranslator; }
            public void Translate(object control)
            {
                string text = translator.GetTranslatedText(((Control)control).Name);
                // The caption is kept only when a translation exists, so badge2, which has none,
                // keeps "other". For badge1 the text becomes "Insignia" + "/" + "pista".
                if (!string.IsNullOrEmpty(text)) ((Control)control).Text = text + "/" + translator.GetTranslatedHint(((Control)control).Name);
            }
            /// <summary>
            /// False, so the translator is not asked to descend into this control's children.
            /// </summary>
            public bool DrillDown { get { return false; } }
        }

        [Fact]
        public void TranslatorSearchesTheCommonAndBomNamespacesThroughRegisteredLogic()
        {
            folder.SetNls("es", "JalvoVan.Std.NLS.Controls", "Controls", "<item ID=\"MAINFORM.Caption\"><messageText>Principal</messageText></item>");
            // The form's caption lives in the common namespace and the badge's texts in the
            // SmartBOM one. The asserts show that the translator searches both.
            folder.SetNls("es", "JalvoVan.Std.NLS.Controls.SmartBOM", "Controls",
                "<item ID=\"BADGE1.Caption\"><messageText>Insignia</messageText></item><item ID=\"BADGE1.Hint\"><messageText>pista</messageText></item>");
            using (Form form = new Form { Name = "mainForm" })
            {
                Badge badge = new Badge { Name = "badge1", Text = "badge" };
                Badge other = new Badge { Name = "badge2", Text = "other" };
                form.Controls.AddRange(new Control[] { badge, other });

                JalvoVanDynamicControlsTranslator translator = new JalvoVanDynamicControlsTranslator();
                translator.InitializeDefaultLanguage("es");
                translator.RegisterTranslationProviderLogic(typeof(Badge), new BadgeLogic());
                translator.Translate(form);
                // A value that is not a control is only required not to throw.
                translator.Translate("not a control");

                Assert.Equal("Principal", form.Text);
                Assert.Equal("Insignia/pista", badge.Text);
                Assert.Equal("other", other.Text);
            }
        }
    }
}
