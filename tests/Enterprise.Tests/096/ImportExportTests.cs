/*
 * Stores a card for class 10 through Storage in a temporary PROFILE_CARDS_DIR, then exports
 * classes 10 and 20 to one file. The export is validated, inspected and imported, and its status
 * is checked again. Finally the file is overwritten with an unrelated document, which validation
 * rejects with a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using JalvoVan.Std.Admin.Console;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part096
{
    public class ImportExportTests
    {
        [Fact]
        public void ExportedCardsImportByClassNameAndTheFileIsMarkedImported()
        {
            string folder = Path.Combine(Path.GetTempPath(), "profilecards" + Guid.NewGuid().ToString("N"));
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, "admin", "");
            Assert.True(services.Login());
            var session = (SmSessionClass)services.GetNewSession("FormDesigner");
            session.ConfigObject.Values[@"$Admin\Directory Structure\PROFILE_CARDS_DIR"] = folder;
            var storage = new Storage(session);
            var card = new XmlDocument();
            card.LoadXml("<profileCard id='10' xmlns='http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0'><tabs /></profileCard>");
            storage.SaveProfileCard(10, card);

            var util = new ImportExportUtil(session);
            string file = Path.Combine(folder, "ExportProfileCards.xml");
            // Export still succeeds, and the file holds only class 10's card.
            Assert.True(util.Export(new List<short> { 10, 20 }, file));   // 20 has no card and is left out
            XmlDocument exported = util.GetValidatedXmlToImport(file);
            Assert.Null(util.ValidationErrorMessage);
            DateTime when;
            Assert.Equal(ImportStatus.NotImported, util.GetImportStatus(exported, out when));
            // The exported card is matched to its class by name: class 10 is "Documents".
            Assert.Equal(new[] { "Documents" }, new[] { util.GetClassesToImport(exported)[0].Name });
            // Only class 10 already has a stored card, so only "Documents" is reported as
            // existing.
            Assert.Equal(new List<string> { "Documents" }, util.GetExistingClasses(new List<short> { 10, 20 }));

            Assert.True(util.Import(file, exported, new List<short> { 10 }));
            // After the import, reading the file back reports it as already imported.
            Assert.Equal(ImportStatus.AlreadyImported, util.GetImportStatus(util.GetValidatedXmlToImport(file), out when));

            File.WriteAllText(file, "<cards />");
            // Validation returns null for a file without the expected structure and sets a message
            // instead of throwing.
            Assert.Null(util.GetValidatedXmlToImport(file));
            Assert.NotEmpty(util.ValidationErrorMessage);
        }
    }
}
