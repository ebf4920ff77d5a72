/*
 * Serializable form of one state, written as the XML type State with an id and a display name.
 */
using System;


using System.Xml.Serialization;

namespace JalvoVan.Std.BelleRio.MetaInfo.Serializable
{
	/// <summary>
	/// Represents the class SerializableState.
	/// </summary>
	[XmlType("State")]
	public class SerializableState : ISerializableState
	{
		private int id;
		private string displayName;

		/// <summary>
		/// Public parameterless constructor for XmlSerializer; MetaInfoFactory uses the internal
		/// constructor below when building state lists from a lookup.
		/// </summary>
		public SerializableState()
		{
		}

        internal SerializableState(int id, string displayName)
        {
            this.id = id;
            this.displayName = displayName;
        }

        #region ISerializableState Members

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
		
        #endregion
    }
}
