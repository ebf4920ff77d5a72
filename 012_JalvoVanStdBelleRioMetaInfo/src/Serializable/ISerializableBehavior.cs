using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableBehavior interface.
	/// </summary>
	public interface ISerializableBehavior
	{
		string Name
		{
			get;
		}

		int Id
		{
			get;
		}

		/// <summary>
		/// Id of the node type tied to this behaviour.
		/// </summary>
		int SatelliteNodeTypeId
		{
			get;
		}
	}
}
