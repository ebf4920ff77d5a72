/*
 * Serializable form of an attribute definition, written as the XML type AttributeDefinition. Its
 * public parameterless constructor and read-write properties let XmlSerializer create and fill it.
 * CompareTo orders definitions by a priority built from the mandatory, primary key and display
 * flags.
 */
using System;


using System.Xml.Serialization;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the class SerializableAttributeDefinition.
	/// </summary>
	[XmlType("AttributeDefinition")]
	public class SerializableAttributeDefinition : ISerializableAttributeDefinition, IComparable
	{
		private string name;
		private string displayName;

		private bool isReadOnly;

		private bool isMandatory;

		private bool isPrimaryKey;

		private bool isDisplay;
        
        private bool isService;

		private short referencedNodeTypeId;

		private int type;
		
		public SerializableAttributeDefinition()
		{
		}

		#region ISerializableAttributeDefinition members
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

		public bool IsReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			set
			{
				this.isReadOnly = value;
			}
		}

		public bool IsMandatory
		{
			get
			{
				return this.isMandatory;
			}
			set
			{
				this.isMandatory = value;
			}
		}

		public bool IsPrimaryKey
		{
			get
			{
				return this.isPrimaryKey;
			}
			set
			{
				this.isPrimaryKey = value;
			}
		}

		public bool IsDisplay
		{
			get
			{
				return this.isDisplay;
			}
			set
			{
				this.isDisplay = value;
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

		public short ReferencedNodeTypeId
		{
			get
			{
				return this.referencedNodeTypeId;
			}
			set
			{
				this.referencedNodeTypeId = value;
			}
		}

		public bool IsService
		{
			get
			{
				return this.isService;
			}
			set
			{
				this.isService = value;
			}
		}

		#endregion
		#region IComparable Members

		public int CompareTo(object obj)
		{
			// A null or an object of another type throws here, so only collections of this class
			// can be sorted with it.
			SerializableAttributeDefinition attributeDefinition = (SerializableAttributeDefinition)obj;
			return this.SortPriority.CompareTo(attributeDefinition.SortPriority);
		}
		/// <summary>
		/// Weights of 4, 2 and 1 give each flag combination its own value from 0 to 7. For example,
		/// mandatory plus display gives 5 and primary key alone gives 2, so in an ascending sort
		/// the primary-key-only definition comes first.
		/// </summary>
		internal int SortPriority
		{
			get
			{
				int result = 0;
				if (this.IsMandatory)
				{
					result += 4;
				}
				if (this.IsPrimaryKey)
				{
					result += 2;
				}
				if (this.IsDisplay)
				{
					result += 1;
				}
				return result;
			}
		}
		#endregion
	}
}
