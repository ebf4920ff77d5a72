// The batch converter's work (missing from the checkout; written from 019's Main): a list of CAD files, each
// opened in the CAD system the settings name and saved there again in its current format; the files that
// fail keep their error.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using AutoCad;

namespace JalvoVan.Std.XCAD.BatchConverter.Common
{
    public class ConversionResult
    {
        public ConversionResult(string file, string error) { File = file; Error = error; }
        public string File { get; private set; }
        /// <summary>Null when the file was converted.</summary>
        public string Error { get; private set; }
    }

    public interface IBatchConverterManager
    {
        string ConverterName { get; }
        IList<string> Files { get; }
        bool Init();
        void AddFiles(IEnumerable<string> files);
        IList<ConversionResult> Convert();
    }

    public class BatchConverterManager : IBatchConverterManager
    {
        /// <summary>The appSettings key naming the CAD system's application class (assembly-qualified).</summary>
        public const string ConverterSetting = "JalvoVan.Std.XCAD.BatchConverter.Converter";
        readonly List<string> files = new List<string>();
        IAcadApplication converter;

        public BatchConverterManager() : this(ConfigurationManager.AppSettings[ConverterSetting] ?? "AutoCad.Application, AutoCad") { }
        public BatchConverterManager(string converterName) { ConverterName = converterName; }

        public string ConverterName { get; private set; }
        public IList<string> Files { get { return files; } }

        /// <summary>Starts the CAD system; false when it cannot be started.</summary>
        public bool Init()
        {
            Type type = Type.GetType(ConverterName, false);
            if (type == null) return false;
            converter = (IAcadApplication)Activator.CreateInstance(type);
            return true;
        }

        /// <summary>A file already listed is not listed twice.</summary>
        public void AddFiles(IEnumerable<string> newFiles)
        {
            foreach (string f in newFiles)
            {
                string full = Path.GetFullPath(f);
                if (!files.Contains(full)) files.Add(full);
            }
        }

        public IList<ConversionResult> Convert()
        {
            var results = new List<ConversionResult>();
            foreach (string file in files)
            {
                try
                {
                    Drawing drawing = converter.Documents.Open(file, false, null);
                    try { drawing.Save(); }
                    finally { drawing.Close(false, null); }
                    results.Add(new ConversionResult(file, null));
                }
                catch (Exception ex)
                {
                    results.Add(new ConversionResult(file, ex.Message));
                }
            }
            return results;
        }
    }
}
