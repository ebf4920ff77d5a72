/*
 * Supplies mapping identifiers as the string form of a new random GUID, so each call returns a
 * different value.
 */
namespace JalvoVan.Std.Bom.Maps
{
	#region Using

	using System;

	using global::JalvoVan.Std.Bom.Maps.Interfaces;

	#endregion

	public class MappingIdentifier : IMappingIdentifier
	{
		#region IMappingIdentifier Members

		public string GetIdentifier()
		{
			return Guid.NewGuid().ToString();
		}

		#endregion
	}
}
