using System.IO;
using JalvoVan.Std.Bom.Maps.Strategy;

namespace JalvoVan.Std.Bom.Maps
{
  /// <summary>
  /// Reads a mappings xml file for store reprsentation in database.
  /// </summary>
  public class LocalMappingStorageReader : BaseMappingStorageReader
  {
    public LocalMappingStorageReader(TextReader textReader, IXMLManager xmlManager)
      : base(textReader, xmlManager)
    { }
    
    /// <summary>
    /// Read time stamp and return it in long format.
    /// Time stamp in local file is worthless, use the minimal value.
    /// </summary>
    /// <returns>time stamp.</returns>
    public override long ReadTimeStamp()
    {
      // A local file carries no meaningful time stamp. MinValue makes it compare as older than any
      // stored time stamp.
      return long.MinValue;
    }
  }
}
