/*
 * COM-visible configuration contract that exposes the configuration as an XML document, a
 * name-keyed indexer for reading and writing values, and a read-only display string.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace JalvoVan.Std.Gateway.Interfaces
{
    /// <summary>
    /// Config Object should be exposed outside
    /// </summary>
    [Guid("25F07AD4-896C-475b-BE86-A676126CDB3E")]
    [ComVisible(true)]
    public interface IConfigProperties
	{
		[DispId(1)] XmlDocument ConfigXml { get; }
		[DispId(2)] object this[string name] { get; set; }
		[DispId(3)] string DisplayProperty{ get; }
	}
}
