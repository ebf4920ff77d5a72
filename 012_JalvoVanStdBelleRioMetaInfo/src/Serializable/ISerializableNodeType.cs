/*
 * Read-only view of one node type in serializable form. Its attributes, supported behaviors and
 * default display attributes are exposed as arrays of the concrete serializable classes.
 */
using System;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the ISerializableNodeType interface.
	/// </summary>
	public interface ISerializableNodeType
	{
		string Name
		{
			get;
		}

		string DisplayName
		{
			get;
		}

		short Id
		{
			get;
		}

		short ParentId
		{
			get;
		}

		int Type
		{
			get;
		}

		SerializableAttributeDefinition[] AttributeDefinitions
		{
			get;
		}

		SerializableBehavior[] SupportedBehaviors
		{
			get;
		}

		SerializableDefaultDisplayAttributeDefinition[] DefaultDisplayAttributeDefinitions
		{
			get;
		}
	}
}
