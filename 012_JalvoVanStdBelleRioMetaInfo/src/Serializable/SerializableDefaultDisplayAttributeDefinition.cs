/*
 * Serializable form of a default display attribute, written as the XML type
 * DefaultDisplayAttributeDefinition, which carries only the attribute's name. XmlSerializer needs
 * its parameterless constructor and setter.
 */
using System;



using System.Xml.Serialization;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the class SerializableDefaultDisplayAttributeDefinition.
	/// </summary>
	[XmlType("DefaultDisplayAttributeDefinition")]
	public class SerializableDefaultDisplayAttributeDefinition : ISerializableDefaultDisplayAttributeDefinition
	{
		private string name;

		public SerializableDefaultDisplayAttributeDefinition()
		{
		}

		#region ISerializableDefaultDisplayAttributeDefinition members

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

		#endregion

	}
}
