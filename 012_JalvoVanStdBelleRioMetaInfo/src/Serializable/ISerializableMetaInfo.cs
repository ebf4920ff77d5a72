using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableMetaInfo interface.
	/// </summary>
	public interface ISerializableMetaInfo
	{
		/// <summary>
		/// Settable so an authorized subset can replace the list.
		/// </summary>
		SerializableNodeType[] NodeTypes
		{
			get;
			set;
		}
	}
}
