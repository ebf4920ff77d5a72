/*
 * Runs the migration tool under Mono on a configuration tree built in a temp folder, then inspects
 * the files it leaves. The constructor writes a base schema and data file for one configuration,
 * plus two update sets, Update1 and Update2, each with its own schema and data. Run passes the
 * source, backup root and log paths. The tests then check the merged files, the backup copy, the
 * log, or the restore after a failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Enterprise.Tests.Part137
{
    public class MigrationToolTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own root, which holds the source tree, the backup folders
        /// the tool creates beside it, and the log.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "migration-" + Guid.NewGuid().ToString("N"));
        private string Source { get { return Path.Combine(root, "ConfigurationSettings"); } }
        private string Log { get { return Path.Combine(root, "migration.log"); } }

        private const string Xs = "xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"";

        public MigrationToolTests()
        {
            // The base schema uses namespace version 0.9 with a string Host. Update1 adds an int
            // Port and a named simple type Mode under 1.0, and Update2 retypes Host as anyURI
            // under 1.1.
            Write("Schemas/a.config.xsd", "<xs:schema targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/0.9\" " + Xs + "><xs:element name=\"configuration\"><xs:complexType><xs:sequence>"
                + "<xs:element name=\"Host\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            Write("Schemas/Update1/a.config.xsd", "<xs:schema targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/1.0\" " + Xs + "><xs:element name=\"configuration\"><xs:complexType><xs:sequence>"
                + "<xs:element name=\"Port\" type=\"xs:int\"/></xs:sequence></xs:complexType></xs:element><xs:simpleType name=\"Mode\"><xs:restriction base=\"xs:string\"/></xs:simpleType></xs:schema>");
            Write("Schemas/Update2/a.config.xsd", "<xs:schema targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/1.1\" " + Xs + "><xs:element name=\"configuration\"><xs:complexType><xs:sequence>"
                + "<xs:element name=\"Host\" type=\"xs:anyURI\"/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            // The base data has Host "old" and a Keep element that no update mentions. Update1's
            // data has no namespace, and Update2's data replaces Host.
            Write("Data/Default/a.config.xml", "<configuration xmlns=\"http://www.jalvovan.com/dev/ns/config/a/0.9\"><Host>old</Host><Keep>k</Keep></configuration>");
            Write("Data/Default/Update1/a.config.xml", "<configuration><Port>80</Port></configuration>");
            Write("Data/Default/Update2/a.config.xml", "<configuration xmlns=\"http://www.jalvovan.com/dev/ns/config/a/1.1\"><Host>new</Host></configuration>");
        }

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private void Write(string relativePath, string text)
        {
            string file = Path.Combine(Source, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        private static string Run(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvoVan.Std.SystemConfiguration.MigrationTool.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe buffer
                // cannot block the child. Exit code 0 is asserted even for failing migrations,
                // which the failure test expects to be reported in the output.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// The backup root is the test root, so the backup lands in ConfigurationSettings.backup
        /// next to the source.
        /// </summary>
        private string Arguments { get { return "/S:\"" + Source + "\" /B:\"" + root + "\" /L:\"" + Log + "\""; } }

        [Fact]
        public void MigrationMergesBothUpdateSetsIntoSchemaAndDataAndKeepsABackup()
        {
            string output = Run(Arguments);

            Assert.Contains("Migration finished successfully.", output);
            string schema = File.ReadAllText(Path.Combine(Source, "Schemas/a.config.xsd"));
            // The merged schema takes Update1's 1.0 namespace, not Update2's 1.1, yet it holds
            // both Port and the retyped Host. The " />" spacing is that of the tool's rewritten
            // XML, not of the input.
            Assert.Contains("targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/1.0\"", schema);
            Assert.Contains("<xs:element name=\"Port\" type=\"xs:int\" />", schema);
            Assert.Contains("<xs:element name=\"Host\" type=\"xs:anyURI\" />", schema);
            // Checks that the string-typed Host was replaced and not left in front of Port.
            Assert.DoesNotContain("xs:string\" />\n        <xs:element name=\"Port", schema);
            Assert.Contains("<xs:simpleType name=\"Mode\">", schema);
            string data = File.ReadAllText(Path.Combine(Source, "Data/Default/a.config.xml"));
            Assert.Contains("xmlns=\"http://www.jalvovan.com/dev/ns/config/a/1.0\"", data);
            Assert.Contains("<Keep>k</Keep>", data);
            Assert.Contains("<Port>80</Port>", data);
            Assert.Contains("<Host>new</Host>", data);
            // The absence of "old" shows Host was replaced, not duplicated, while the untouched
            // Keep stays.
            Assert.DoesNotContain("old", data);
            Assert.Contains("<Host>old</Host>", File.ReadAllText(Path.Combine(root, "ConfigurationSettings.backup/Data/Default/a.config.xml")));
            Assert.Contains("Migration finished successfully.", File.ReadAllText(Log));
        }

        [Fact]
        public void CommentsAndElementsOfNamedTypesAreMerged()
        {
            // The base schema now also has a named complex type Pool with a documentation
            // annotation. Update1 redefines Pool with Size as long, and its data puts a comment
            // before Port.
            Write("Schemas/a.config.xsd", "<xs:schema targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/0.9\" " + Xs + "><xs:element name=\"configuration\"><xs:complexType><xs:sequence>"
                + "<xs:element name=\"Host\" type=\"xs:string\"/></xs:sequence></xs:complexType></xs:element><xs:complexType name=\"Pool\">"
                + "<xs:annotation><xs:documentation>Connection pool</xs:documentation></xs:annotation><xs:sequence><xs:element name=\"Size\" type=\"xs:int\"/></xs:sequence></xs:complexType></xs:schema>");
            Write("Schemas/Update1/a.config.xsd", "<xs:schema targetNamespace=\"http://www.jalvovan.com/dev/ns/config/a/1.0\" " + Xs + "><xs:complexType name=\"Pool\"><xs:sequence>"
                + "<xs:element name=\"Size\" type=\"xs:long\"/></xs:sequence></xs:complexType></xs:schema>");
            Write("Data/Default/Update1/a.config.xml", "<configuration><!-- the service port --><Port>80</Port></configuration>");

            Assert.Contains("Migration finished successfully.", Run(Arguments));
            XmlDocument schema = new XmlDocument();
            schema.Load(Path.Combine(Source, "Schemas/a.config.xsd"));
            XmlNamespaceManager ns = new XmlNamespaceManager(schema.NameTable);
            ns.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
            XmlNodeList size = schema.SelectNodes("//xs:element[@name='Size']", ns);
            // Size must appear once, with the update's long type and still inside a sequence, so
            // the named type was merged by name rather than appended.
            Assert.Equal(1, size.Count);
            Assert.Equal("xs:long", ((XmlElement)size[0]).GetAttribute("type"));
            Assert.Equal("sequence", size[0].ParentNode.LocalName);
            Assert.Contains("<Port>80</Port>", File.ReadAllText(Path.Combine(Source, "Data/Default/a.config.xml")));
        }

        [Fact]
        public void FailedMigrationIsRestoredFromTheBackup()
        {
            // The Host element is never closed, so this data file cannot be parsed and the run
            // fails partway.
            Write("Data/Default/Update2/a.config.xml", "<configuration><Host>broken</configuration>");

            string output = Run(Arguments);

            Assert.Contains("[Migration Error]", output);
            Assert.Contains("Configuration restored from backup.", output);
            // Data and schema show the original 0.9 content again, and the marker file next to the
            // backup is gone once the restore is done.
            Assert.Contains("0.9\"><Host>old</Host>", File.ReadAllText(Path.Combine(Source, "Data/Default/a.config.xml")));
            Assert.Contains("a/0.9", File.ReadAllText(Path.Combine(Source, "Schemas/a.config.xsd")));
            Assert.False(File.Exists(Path.Combine(root, "ConfigurationSettings.backup.migrating")));
        }

        [Fact]
        public void AnUnfinishedEarlierMigrationIsRecoveredBeforeTheNewBackup()
        {
            Run(Arguments);
            // An earlier run that stopped midway: its mark is left and the folder half migrated.
            File.WriteAllText(Path.Combine(root, "ConfigurationSettings.backup.migrating"), Source);
            // The first run's backup still holds the original data. The expected Host "new"
            // therefore shows the source was restored from that backup and migrated again, not
            // backed up in its half state.
            Write("Data/Default/a.config.xml", "<configuration>half</configuration>");

            string output = Run(Arguments);

            Assert.Contains("Previous migration was not finished.", output);
            Assert.Contains("<Host>new</Host>", File.ReadAllText(Path.Combine(Source, "Data/Default/a.config.xml")));
        }

        [Fact]
        public void MissingSourceGivesTheHelpText()
        {
            string output = Run("/L:\"" + Log + "\"");

            Assert.Contains("The source folder (/S) is not specified", output);
            Assert.Contains("/S:source [/B:backup] [/L:logfile]", output);
            // Without /S the tool stops before any backup step, so nothing naming a backup is
            // printed, and the usage text also goes to the log.
            Assert.DoesNotContain("Backup", output);
            Assert.Contains("Usage:", File.ReadAllText(Log));
        }
    }
}
