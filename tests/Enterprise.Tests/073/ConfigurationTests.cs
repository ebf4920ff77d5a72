/*
 * Checks the System Configuration client against files laid out by ConfigurationFolder. A value
 * set at a higher level overrides the Default file until rolled back, and SaveChanges writes that
 * level's file so a freshly created Configuration sees it. Missing sets and keys read as null, and
 * dynamic items are keyed by an attribute. Each test builds its own folder.
 */
using System.IO;
using System.Xml;
using JalvoVan.Std.SystemConfiguration.Service;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part073
{
    public class ConfigurationTests
    {
        private const string Uri = "jalvovan.std.preferences.config";

        [Fact]
        public void ValueIsOverriddenAtAHigherLevelSavedAndRolledBack()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                folder.SetData("Default", Uri, "<pageSize>20</pageSize><theme>blue</theme>");
                // The schema types pageSize as xs:int, so it reads back as the integer 20. theme
                // is absent from the schema and reads as the string blue.
                folder.Write("Schemas/" + Uri + ".xsd", "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"pageSize\" type=\"xs:int\"/></xs:schema>");
                IConfiguration configuration = Configuration.Create("usid");
                Assert.Equal(20, configuration[Uri, "pageSize"]);

                ((IRawConfiguration)configuration).SetDataByLevel(Uri, "pageSize", ConfigurationOverrideLevel.MachineCategory, 50);
                Assert.Equal(50, configuration[Uri, "pageSize"]);
                // Capping the read at Common skips the MachineCategory override and returns the
                // Default value.
                Assert.Equal(20, ((IRawConfiguration)configuration).GetDataByMaxLevel(Uri, "pageSize", ConfigurationOverrideLevel.Common));
                configuration.SaveChanges();
                // The MachineCategory level is saved under Data/Machine, and a new instance
                // created without usid reads it.
                Assert.True(File.Exists(Path.Combine(folder.Root, "Data", "Machine", Uri + ".xml")));
                Assert.Equal(50, Configuration.Create()[Uri, "pageSize"]);

                configuration[Uri, "theme"] = "red";
                Assert.Equal("red", configuration[Uri, "theme"]);
                // Discarding the unsaved change brings back the file's blue; red was never saved,
                // so a new instance also reads blue.
                configuration.ClearUnsavedChanges();
                Assert.Equal("blue", configuration[Uri, "theme"]);
                Assert.Equal("blue", Configuration.Create()[Uri, "theme"]);
            }
        }

        [Fact]
        public void MissingSetsAndKeysGiveNullAndStructuredValuesTheirNode()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                folder.SetData("System", Uri, "<authorizedUsers><user><id>7</id></user></authorizedUsers>");
                IConfiguration configuration = Configuration.Create();
                Assert.Null(configuration["jalvovan.std.none.config", "key"]);
                // Neither an unknown set nor an unknown key throws; both give null.
                Assert.Null(configuration[Uri, "none"]);
                XmlNode users = (XmlNode)configuration[Uri, "authorizedUsers"];
                Assert.Equal("7", users.SelectSingleNode("*/*").InnerText);
            }
        }
    
        [Fact]
        public void DynamicValuesAreKeptAsItemsAndSavedWithAChangeNotice()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                const string Legacy = "jalvovan.std.legacyPreferences.config";
                folder.SetData("Default", Legacy, "<dynamicItems><item runTimeKey=\"GRID.width\" value=\"100\"/></dynamicItems>");
                Configuration configuration = (Configuration)Configuration.Create("usid");
                int notices = 0;
                configuration.ConfigurationSetChanged += delegate { notices++; };
                // Items are looked up by their runTimeKey attribute and read from their value
                // attribute; a key with no item gives null.
                Assert.Equal("100", configuration.GetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "GRID.width", "value"));
                Assert.Null(configuration.GetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "GRID.height", "value"));

                // The argument order differs from GetDynamicValue: both attribute names come
                // first, then the key and the value.
                configuration.SetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "value", "GRID.height", "40");
                configuration.SetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "value", "GRID.width", "120");
                configuration.SaveChanges();
                // Two changes to one set produce a single ConfigurationSetChanged notice on one
                // SaveChanges.
                Assert.Equal(1, notices);

                IRawConfiguration reread = (IRawConfiguration)Configuration.Create("usid");
                Assert.Equal("40", reread.GetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "GRID.height", "value"));
                Assert.Equal("120", reread.GetDynamicValue(Legacy, Configuration.DynamicItemsNodeName, "runTimeKey", "GRID.width", "value"));
                // The Default-level item still holds 100, so the saved 120 lives at a level above
                // Common and not in the Default file.
                Assert.Equal("100", ((XmlElement)reread.GetDataByMaxLevel(Legacy, Configuration.DynamicItemsNodeName, ConfigurationOverrideLevel.Common)).FirstChild.Attributes["value"].Value);
            }
        }
    }
}
