// Joins the batch converter's window to its work (missing from the checkout; written from 019's Main).
using System;
using JalvoVan.Std.XCAD.BatchConverter.Common;
using JalvoVan.Std.XCAD.BatchConverter.UI;

namespace JalvoVan.Std.XCAD.BatchConverter.UILogic
{
    public class BatchConverterUILogic
    {
        readonly IBatchConverterUI ui;
        readonly IBatchConverterManager manager;

        public BatchConverterUILogic(IBatchConverterUI ui, IBatchConverterManager manager)
        {
            this.ui = ui;
            this.manager = manager;
        }

        /// <summary>False (and the user told why) when the converter cannot be started.</summary>
        public bool Init()
        {
            if (!manager.Init())
            {
                ui.ShowMessage("The converter " + manager.ConverterName + " cannot be started.");
                return false;
            }
            ui.SetConverter(manager.ConverterName);
            ui.FilesAdded += (s, e) =>
            {
                manager.AddFiles(e.Files);
                foreach (string file in manager.Files) ui.ShowFile(file, "Waiting");
            };
            ui.ConvertRequested += delegate
            {
                foreach (ConversionResult result in manager.Convert())
                    ui.ShowFile(result.File, result.Error == null ? "Converted" : "Error: " + result.Error);
            };
            return true;
        }
    }
}
