/*
 * Checks ConvMapXMLReader, which looks up converter DLL names in a ConverterMappings.xml file
 * found in the folder it is given, either by CAD document type or by file extension. The first
 * test uses the mapping file placed beside the reader's assembly. The second writes its own files
 * into a temporary folder to cover a missing file, an extension whose CAD type has no converter
 * entry, and a converter entry with an empty type.
 */
using System;
using System.IO;
using Jalvovan.Std.xCAD.RepCalcProxy.Interfaces;
using Jalvovan.Std.xCAD.RepCalcProxy.XmlMapper;
using Xunit;

namespace Enterprise.Tests.Part144
{
    public class ConvMapXMLReaderTests
    {
        private static ConvMapXMLReader Reader(string folder)
        {
            ConvMapXMLReader reader = new ConvMapXMLReader();
            // The folder is handed over with a trailing separator, and the second test builds a
            // new reader after each rewrite of the file.
            reader.SetXMLPath(folder + Path.DirectorySeparatorChar);
            return reader;
        }

        [Fact]
        public void FindsConverterByCadTypeAndByFileExtension()
        {
            // The part's ConverterMappings.xml, copied beside its assembly.
            IConvMapXMLReader reader = Reader(Path.GetDirectoryName(typeof(ConvMapXMLReader).Assembly.Location));
            string dll = null;
            Assert.True(reader.GetConverterByCAD(DocumentType.SE, ref dll));
            Assert.Equal("jalvovan.std.xcad.converter.solidedge.dll", dll);
            Assert.True(reader.GetConverterByFileExt(".IPT", ref dll));
            Assert.Equal("jalvovan.std.xcad.converter.inventor.dll", dll);
            // A failed lookup sets dll to an empty string instead of leaving the previous value.
            Assert.False(reader.GetConverterByFileExt(".sldprt", ref dll));
            Assert.Equal(string.Empty, dll);
        }

        [Fact]
        public void ExtensionOfACadWithoutConverterAndBrokenFilesFindNothing()
        {
            string dir = Path.Combine(Path.GetTempPath(), "convmap-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string dll = null;
                // The folder is still empty, so with no mapping file the lookup fails.
                Assert.False(Reader(dir).GetConverterByCAD(DocumentType.INV, ref dll));

                File.WriteAllText(Path.Combine(dir, "ConverterMappings.xml"),
                    "<ConverterMappings><DllPathes><Converter type='Inventor'>inv.dll</Converter></DllPathes>" +
                    "<FileExstentions><FileExstention name='.par'>SolidEdge</FileExstention></FileExstentions></ConverterMappings>");
                IConvMapXMLReader reader = Reader(dir);
                // The extension maps to a CAD type that has no Converter entry, so this lookup
                // fails while the lookup by type INV succeeds.
                Assert.False(reader.GetConverterByFileExt(".par", ref dll));
                Assert.True(reader.GetConverterByCAD(DocumentType.INV, ref dll));
                Assert.Equal("inv.dll", dll);

                File.WriteAllText(Path.Combine(dir, "ConverterMappings.xml"),
                    "<ConverterMappings><DllPathes><Converter type=''>x.dll</Converter></DllPathes></ConverterMappings>");
                // A Converter entry whose type is empty matches no document type.
                Assert.False(Reader(dir).GetConverterByCAD(DocumentType.INV, ref dll));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
