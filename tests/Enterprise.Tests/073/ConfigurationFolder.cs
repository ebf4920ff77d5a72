/*
 * Creates a unique temporary folder, points JALVOVAN_CONFIGURATION_FOLDER at it for the test's
 * lifetime, and writes configuration data, schema and NLS files beneath it. Dispose restores the
 * variable and deletes the folder.
 */
using System;
using System.IO;

namespace Enterprise.Tests.Part073
{
    /// <summary>
    /// A temporary configuration folder that the System Configuration client reads while the test
    /// runs (through the JALVOVAN_CONFIGURATION_FOLDER setting).
    /// </summary>
    public sealed class ConfigurationFolder : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value in force
        /// before the constructor replaces it. The variable is process-wide, so instances alive at
        /// the same time overwrite each other's setting.
        /// </summary>
        private readonly string previous = Environment.GetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER");
        public readonly string Root = Path.Combine(Path.GetTempPath(), "jvcfg-" + Guid.NewGuid().ToString("N"));

        public ConfigurationFolder()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", Root);
        }

        public string Write(string relativePath, string text)
        {
            string file = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        public void SetData(string level, string uri, string body)
        {
            // A data file goes to Data/<level>/<uri>.xml, with body placed inside the namespaced
            // configuration root.
            Write(Path.Combine("Data", level, uri + ".xml"), "<configuration xmlns=\"http://www.jalvovan.com/dev/ns/config/1.0\">" + body + "</configuration>");
        }

        /// <summary>Points the NLS repository at Root/NLS and writes one NLS file there.</summary>
        public void SetNls(string language, string nameSpace, string appendix, string items)
        {
            // Replaces any Default-level NLS configuration written earlier in the same folder.
            SetData("Default", "jalvovan.std.nls.config", "<repositoryFolder>" + Path.Combine(Root, "NLS") + "</repositoryFolder>");
            Write(Path.Combine("NLS", language, nameSpace, appendix + ".xml"),
                "<nls xmlns=\"http://www.jalvovan.com/dev/ns/NLS/1.0\"><info><language>" + language + "</language><namespace>" + nameSpace +
                "</namespace><version>1.0</version></info><items>" + items + "</items></nls>");
        }

        public void Dispose()
        {
            // A null previous value removes the variable again. The delete ignores IOException, so
            // a file still held open doesn't fail the test.
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", previous);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
