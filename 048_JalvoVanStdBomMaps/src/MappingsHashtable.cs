/*
 * Extends the positional hashtable of mappings with a key rename that keeps each mapping's Name
 * equal to its key.
 */
#region Using

using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data;

#endregion

namespace JalvoVan.Std.Bom.Maps
{
	public class MappingsHashtable : PositionalHashtable
	{
		/// <summary>The keys in the order the mappings were added.</summary>
		public System.Collections.ICollection PositionedKeys { get { return Keys; } }

		/// <summary>
		/// Refuses when the new key is taken or the old one is missing, so ChangeKey("a", "a")
		/// returns false.
		/// </summary>
		public bool ChangeKey ( string oldKey , string newKey )
		{
			if ( this.ContainsKey ( newKey ) ||
				 this.ContainsKey( oldKey ) == false )
			{
				return false;
			}

			IMapping mapping = (IMapping)this[ oldKey ];
			this.Remove ( oldKey );
			mapping.Name = newKey;
			this.Add( newKey , mapping );

			return true;
		}
	}
}
