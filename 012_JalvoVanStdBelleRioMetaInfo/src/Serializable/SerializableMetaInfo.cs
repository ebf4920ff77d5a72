/*
 * Root of the serializable metainfo, written as the XML type MetaInfo and holding the node type
 * array. The array stays null until a caller assigns it.
 */
using System;



using System.Xml.Serialization;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the class SerializableMetaInfo.
	/// </summary>
	[XmlType("MetaInfo")]
	public class SerializableMetaInfo : ISerializableMetaInfo
	{
		private SerializableNodeType[] nodeTypes;

		public SerializableMetaInfo()
		{
		}

		#region ISerializableMetaInfo members
		public SerializableNodeType[] NodeTypes
		{
			get
			{
				return this.nodeTypes;
			}
			set
			{
				this.nodeTypes = value;
			}
		}
		#endregion
	}
}
