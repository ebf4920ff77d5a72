/*
 * Round-trips a mapping storage through the XML manager and checks the result with the mapping
 * verifier. Write serializes a storage to a string. Read parses that string back and picks out the
 * mapping named "Parts to documents". Verify runs the verifier with the copy-mapper strategy as
 * its only strategy. The tests chain these helpers and sometimes edit the XML text between writing
 * and reading, so every test depends on the sample storage and XML manager built by the Part322
 * helper.
 */
using System.IO;
using System.Linq;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Strategy;
using Xunit;

namespace Enterprise.Tests.Part048
{
    /// <summary>Mapping XML written and read by the XML manager, and the verifier's report on what it read.</summary>
    public class MappingXmlTests
    {
        /// <summary>
        /// Borrowed from another test class to build the sample storage and the XML manager that
        /// the reader needs.
        /// </summary>
        private readonly Part322.MappingStorageTests plm = new Part322.MappingStorageTests();

        private string Write(IMappingStorage storage)
        {
            StringWriter text = new StringWriter();
            XMLWriter writer = new XMLWriter(text);
            new XMLManager(storage).Write(writer);
            writer.Close();
            return text.ToString();
        }

        private IMapping Read(string xml)
        {
            return new LocalMappingStorageReader(new StringReader(xml), plm.NewXmlManager()).ReadMappingsStorage()["Parts to documents"];
        }

        private bool Verify(IMapping mapping, out INotValidMapping report)
        {
            MappingVerifier verifier = new MappingVerifier();
            // The copy-mapper strategy is the only one added, which is why the invalid mapper in
            // the report can be cast to ICopyMapper.
            verifier.AddMapperValidationStrategy(new CopyMapperValidationStrategy());
            return verifier.IsMappingValid(mapping, out report);
        }

        [Fact]
        public void AWrittenMappingReadsBackValid()
        {
            string xml = Write(plm.NewStorage());
            Assert.Contains("<Mappings>", xml);

            INotValidMapping report;
            Assert.True(Verify(Read(xml), out report));
            Assert.Null(report);
        }

        [Fact]
        public void AMapperOfAnAttributeTheTypeLacksIsReported()
        {
            // Swapping the source attribute name in the raw XML for one the source type lacks
            // leaves SourceAttribute unresolved (null), while the target NAME is still found.
            IMapping mapping = Read(Write(plm.NewStorage()).Replace("<Source>NAME</Source>", "<Source>WEIGHT</Source>"));

            INotValidMapping report;
            Assert.False(Verify(mapping, out report));
            INotValidNodeMapping invalid = report.NotValidNodeMappingList.Single();
            ICopyMapper mapper = (ICopyMapper)invalid.NotValidMappers.Single();
            Assert.Null(mapper.SourceAttribute);
            Assert.Equal("NAME", mapper.TargetAttribute.Name);
        }

        [Fact]
        public void ADefaultValueWithAnAmpersandAndBracketsReadsBackAsWritten()
        {
            IMappingStorage storage = plm.NewStorage();
            // Mappers[1] of the single node mapping is used as the default-value mapper. Its value
            // mixes an ampersand and angle brackets, so the round trip shows that the XML escaping
            // added on writing is undone on reading.
            INodeMapping written = storage["Parts to documents"].Cast<INodeMapping>().Single();
            ((IDefaultValueMapper)written.Mappers[1]).DefaultValue = "Nuts & <bolts>";

            INodeMapping read = Read(Write(storage)).Cast<INodeMapping>().Single();
            Assert.Equal("Nuts & <bolts>", ((IDefaultValueMapper)read.Mappers[1]).DefaultValue);
        }
    }
}
