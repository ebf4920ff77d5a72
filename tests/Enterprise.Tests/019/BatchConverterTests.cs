/*
 * Runs the batch converter window with its logic and manager wired together, adds files, presses
 * Convert, and reads each file's state from the second column of the list. State looks items up by
 * full path, which is the key the list uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.XCAD.BatchConverter.Common;
using JalvoVan.Std.XCAD.BatchConverter.UI;
using JalvoVan.Std.XCAD.BatchConverter.UILogic;
using Xunit;

namespace Enterprise.Tests.Part019
{
    public class BatchConverterTests
    {
        static string State(BatchConverterUI ui, string file) { return ui.FileList.Items[Path.GetFullPath(file)].SubItems[1].Text; }

        [Fact]
        public void ABatchIsListedAndConvertedByTheNamedConverterWithItsErrors()
        {
            string folder = Path.Combine(Path.GetTempPath(), "batch" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string good = Path.Combine(folder, "a.dwg"), missing = Path.Combine(folder, "c.dwg");
            File.WriteAllText(good, "AC1015");

            // Main's wiring, on the AutoCAD stand-in the settings name by default.
            using (var ui = new BatchConverterUI())
            {
                var logic = new BatchConverterUILogic(ui, new BatchConverterManager());
                Assert.True(logic.Init());
                ui.Show();
                ui.AddFiles(new[] { good, missing });
                // Adding a path that is already listed is ignored, so the list keeps two entries.
                ui.AddFiles(new[] { good });
                Assert.Equal(2, ui.FileList.Items.Count);
                Assert.Equal("Waiting", State(ui, good));

                ui.ConvertButton.PerformClick();
                Assert.Equal("Converted", State(ui, good));
                // A missing file does not stop the batch: its row carries the open error while the
                // other file still converts.
                Assert.Equal("Error: Error opening " + Path.GetFullPath(missing), State(ui, missing));
            }
        }

        [Fact]
        public void AConverterThatCannotBeStartedStopsTheStart()
        {
            // A converter type name that cannot be resolved makes Init return false rather than
            // throw.
            var manager = new BatchConverterManager("NoSuchCad.Application, NoSuchCad");
            Assert.False(manager.Init());
        }
    }
}
