/*
 * A string-to-string cache that serializes to and from a stream and reports a hash key.
 */
using System.Collections.Generic;
using System.IO;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    public interface ICacheDictionary
    {
        Dictionary<string, string> CacheItems { get;set;}
        void SerializeTo(Stream stream); 
        void SetFrom(Stream stream);
        string GetHashKey();
    }
}
