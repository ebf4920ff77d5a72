/*
 * Serializable form of a node type, written as the XML type NodeType. It holds names, short ids,
 * an integer type, and arrays of attribute definitions, supported behaviors and default display
 * attributes. Every property is a plain read-write wrapper over a field, so XmlSerializer can
 * rebuild it, and the arrays are null until assigned. MetaInfo's authorization step keeps or drops
 * whole instances, which remain shared with the cached snapshot.
 */
using System;



using System.Xml.Serialization;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Title: SerializableNodeType class
	/// Description: Represents a node type as a class for xml serialization
	/// </summary>
	[XmlType("NodeType")]
	public class SerializableNodeType : ISerializableNodeType
	{
		private string name;
		private string displayName;
		
		/// <summary>
		/// Array setters store the array given, so instances that share an array also share its
		/// contents.
		/// </summary>
		private SerializableAttributeDefinition[] attributeDefinitions;
		private SerializableBehavior[] supportedBehaviors;

		private short parentId;
		private int type;
		private short id;
		private SerializableDefaultDisplayAttributeDefinition[] defaultDisplayAttributeDefinitions;

		public SerializableNodeType()
		{
		}

		#region ISerializableNodeType members
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		public string DisplayName
		{
			get
			{
				return this.displayName;
			}
			set
			{
				this.displayName = value;
			}
		}
		public short Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}
		public short ParentId
		{
			get
			{
				return this.parentId;
			}
			set
			{
				this.parentId = value;
			}
		}

		public int Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		public SerializableAttributeDefinition[] AttributeDefinitions
		{
			get
			{
				return this.attributeDefinitions;
			}
			set
			{
				this.attributeDefinitions = value;
			}
		}
		public SerializableBehavior[] SupportedBehaviors
		{
			get
			{
				return this.supportedBehaviors;
			}
			set
			{
				this.supportedBehaviors = value;
			}
		}
		public SerializableDefaultDisplayAttributeDefinition[] DefaultDisplayAttributeDefinitions
		{
			get
			{
				return this.defaultDisplayAttributeDefinitions;
			}
			set
			{
				this.defaultDisplayAttributeDefinitions = value;
			}
		}
		#endregion

	}
}
