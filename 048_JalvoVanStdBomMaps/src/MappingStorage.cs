/*
 * Keeps mappings in a MappingsHashtable keyed by mapping name and tracks one of them as current by
 * name. A mapping added to an empty store becomes current, and Rename changes the current
 * mapping's key and name together. Any change of CurrentMappingName raises
 * onCurrentMappingChanged, and enumeration yields the stored mappings.
 */
namespace JalvoVan.Std.Bom.Maps
{
	#region Using

	using System;
	using System.Collections;

	using global::JalvoVan.Std.Bom.Maps.Interfaces;

	#endregion

	public class MappingStorage : IMappingStorage, IEnumerable
	{
		#region MemberVariables

		private MappingsHashtable mappings = new MappingsHashtable();
		private string currentMappingName;
		private string replicaIdentifier;

		#endregion

		#region IMappingStorage Members

		public string ReplicaIdentifier
		{
			get
			{
				return replicaIdentifier;
			}
			set
			{
				replicaIdentifier = value;
			}
		}

		#endregion

		#region IEnumerable Members

		public IMapping this[ string index ]
		{
			get
			{
				return (IMapping)mappings[ index ];
			}
		}

		public IEnumerator GetEnumerator()
		{
			ICollection values = mappings.Values;
			return values.GetEnumerator();
		}

		#endregion

		#region IMappings Members

		public bool Add ( IMapping mapping )
		{
			// Returns true when the name was already taken and nothing was added, and false after
			// a successful add; adding a mapping named "A" twice returns false and then true.
			bool nameAlreadyExists = mappings.ContainsKey ( mapping.Name );
			if ( nameAlreadyExists == false )
			{
				mappings.Add( mapping.Name , mapping );
				if ( mappings.Count == 1 )
				{
					CurrentMappingName = mapping.Name;
				}
			}
			return nameAlreadyExists;
		}

		/// <summary>
		/// Delete does not touch CurrentMappingName, even when the removed key is the current one.
		/// </summary>
		public void Delete ( string key )
		{
			if ( mappings.ContainsKey( key ) )
			{
				mappings.Remove ( key );
			}
		}

		public IMapping CurrentMapping
		{
			get
			{
				return (IMapping)mappings[ currentMappingName ];
			}
		}

		public string[] GetNames ()
		{
			string[] names = new string[ mappings.Count ];
			mappings.Keys.CopyTo ( names , 0 );
			return names;
		}

		public IMapping[] GetMappings ()
		{
			IMapping[] mapps = new Mapping [ mappings.Count ];
			int i = 0;
			foreach ( string key in mappings.PositionedKeys )
			{
				mapps[ i++ ] = (IMapping)mappings[ key ];
			}

			return mapps;
		}


		public event CurrentMappingChanged onCurrentMappingChanged;

		public string CurrentMappingName
		{
			get
			{
				return currentMappingName;
			}
			set
			{
				// Setting the same name again raises no event.
				if ( currentMappingName != value )
				{
					currentMappingName = value;
					if ( onCurrentMappingChanged != null )
					{
						onCurrentMappingChanged();
					}
				}
			}
		}

		public int Count
		{
			get
			{
				return mappings.Count;
			}
		}

		public bool Rename ( string newKey )
		{
			// Renames only the current mapping; when ChangeKey refuses, the current name is left
			// as it was.
			bool success = mappings.ChangeKey( currentMappingName , newKey );
			if ( success )
			{
				CurrentMappingName = newKey;
			}
			return success;
		}
		#endregion
	}
}
