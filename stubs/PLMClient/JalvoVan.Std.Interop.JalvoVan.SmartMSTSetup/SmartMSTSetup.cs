// Stand-in for the PLM client (SmartMSTSetup type library): the image formats a flowchart is exported in.
namespace JalvoVan.Std.Interop.JalvoVan.SmartMSTSetup
{
    public enum FileFormat { BMP = 0, JPG = 1, PNG = 2 }
}
