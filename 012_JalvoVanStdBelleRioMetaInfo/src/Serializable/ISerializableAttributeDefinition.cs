/*
 * Read-only view of one attribute definition in serializable form, implemented by
 * SerializableAttributeDefinition, which adds setters.
 */
using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableAttributeDefinition interface.
	/// </summary>
	public interface ISerializableAttributeDefinition
	{
		string Name
		{
			get;
		}
		string DisplayName
		{
			get;
		}

		bool IsReadOnly
		{
			get;
		}

		bool IsMandatory
		{
			get;
		}

		bool IsPrimaryKey
		{
			get;
		}

		bool IsDisplay
		{
			get;
		}

		int Type
		{
			get;
		}

		short ReferencedNodeTypeId
		{
			get;
		}

		bool IsService
		{
			get;
		}

	}
}
