using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableState interface.
	/// </summary>
	public interface ISerializableState
	{
		/// <summary>
		/// Key of the state lookup entry.
		/// </summary>
		int Id
		{
			get;
		}

		/// <summary>
		/// Text of the state lookup entry.
		/// </summary>
		string DisplayName
		{
			get;
		}
	}
}
