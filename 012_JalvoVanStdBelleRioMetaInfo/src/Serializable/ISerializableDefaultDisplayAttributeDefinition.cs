using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableDefaultDisplayAttributeDefinition interface.
	/// </summary>
	public interface ISerializableDefaultDisplayAttributeDefinition
	{
		/// <summary>
		/// Names an attribute shown by default.
		/// </summary>
		string Name
		{
			get;
		}
	}
}
