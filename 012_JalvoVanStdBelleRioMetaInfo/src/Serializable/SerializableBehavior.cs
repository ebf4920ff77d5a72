/*
 * Serializable form of a behavior, written as the XML type Behavior, holding its name, id and
 * satellite node type id. The parameterless constructor and public setters let XmlSerializer build
 * it.
 */
using System;



using System.Xml.Serialization;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the class SerializableBehavior.
	/// </summary>
	[XmlType("Behavior")]
	public class SerializableBehavior : ISerializableBehavior
	{
		private string name;
		private int id;
		private int satelliteNoteTypeId;

		public SerializableBehavior()
		{
		}

		#region ISerializableBehavior members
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
		public int Id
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
		public int SatelliteNodeTypeId
		{
			get
			{
				return this.satelliteNoteTypeId;
			}
			set
			{
				this.satelliteNoteTypeId = value;
			}
		}
		#endregion
	}
}
