using System;
using System.Collections;
using System.ComponentModel;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>
	/// Summary description for FileControlObjectIdentifierCollection.
	/// </summary>
	[Serializable]
	public class FileControlObjectIdentifierCollection : CollectionBase
	{
		/// <summary>
		/// By default every identifier must come from one database and replica; an empty identifier
		/// on either side matches anything.
		/// </summary>
		private const string MultipleDatabaseException = "Collection contain objects from multi databases, cannot change to single database.";

		private bool allowMultipleDatabases;
		private string databaseIdentifier;
		private string databaseReplicaIdentifier;

		public FileControlObjectIdentifierCollection()
		{
			allowMultipleDatabases = false;
			databaseIdentifier = null;
			databaseReplicaIdentifier = null;
		}

		public FileControlObjectIdentifierCollection(FileControlObjectIdentifierCollection value):this()
		{
			allowMultipleDatabases = value.allowMultipleDatabases;
			AddRange(value);
		}

		public FileControlObjectIdentifierCollection(FileControlObjectIdentifier[] value):this()
		{
			AddRange(value);
		}

		public FileControlObjectIdentifier this[int index] 
		{
			get 
			{
				return (FileControlObjectIdentifier) List[index];
			}
			set 
			{
				// Replacing an item goes through the same database check as Add and Insert.
				if (!CheckNewObject(value))
					throw new ArgumentException(MultipleDatabaseException, "this");
				List[index] = value;
			}
		}

		public void CopyTo(FileControlObjectIdentifier[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		public void AddRange(FileControlObjectIdentifierCollection value) 
		{
			// Items are added one at a time, so a mismatch throws partway and leaves the earlier
			// items in the collection.
			for (int i = 0; i < value.Count; i++)
				Add(value[i]);
		}

		public void AddRange(FileControlObjectIdentifier[] value) 
		{
			for (int i = 0; i < value.Length; i++)
				Add(value[i]);
		}
        
		public void Add(FileControlObjectIdentifier value) 
		{
			if (!CheckNewObject(value))
				throw new ArgumentException(MultipleDatabaseException, "value");
			List.Add(value);
		}

		public bool Contains(FileControlObjectIdentifier value) 
		{
			return List.Contains(value);
		}

		public int IndexOf(FileControlObjectIdentifier value) 
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, FileControlObjectIdentifier value) 
		{
			if (!CheckNewObject(value))
				throw new ArgumentException(MultipleDatabaseException, "value");
			List.Insert(index, value);
		}

		/// <summary>
		/// Return unique Database that in all collection objects
		/// In case that all the objects are not from same database return an empty String.
		/// </summary>
		[Browsable(false)]
		public string DatabaseIdentifier
		{
			get 
			{
				// The identifiers are cached on first successful read and kept after that, even
				// when items are later removed or replaced, until the collection is empty.
				if (this.Count == 0)
					databaseIdentifier = databaseReplicaIdentifier = null;
				if (databaseIdentifier == null)
				{
					if (this.Count > 0)
					{                           
						// Returns empty while no item has both a database and a replica
						// identifier, and tries again on the next read.
						if (!InitDatabaseInfo())
							return string.Empty;
					}
					else return string.Empty;
				}

				return databaseIdentifier;
			}
		}

		/// <summary>
		/// Return unique DatabaseReplica in all collection objects.
		/// In case that all the objects are not from same database Replica return an empty String.
		/// </summary>
		[Browsable(false)]
		public string DatabaseReplicaIdentifier
		{
			get 
			{
				if (this.Count == 0)
					databaseIdentifier = databaseReplicaIdentifier = null;
				if (databaseReplicaIdentifier == null)
				{
					if (this.Count > 0)
					{                           
						if (!InitDatabaseInfo())
							return string.Empty;
					}
					else return string.Empty;
				}

				return databaseReplicaIdentifier;
			}
		}
		/// <summary>
		///		When false not allow to contain object from different database/databaseReplica 
		/// </summary>
		public bool AllowMultipleDatabases
		{
			get
			{
				return allowMultipleDatabases;
			}
			set
			{
				if (allowMultipleDatabases != value)
				{
					// Going back to a single database is refused while the items already span more
					// than one.
					if (!value && !IsValid())
                        throw new InvalidOperationException(MultipleDatabaseException);
					allowMultipleDatabases = value;
				}
			}
		}

		private bool CheckNewObject(FileControlObjectIdentifier newObject)
		{
			// The new object is compared with the cached identifiers, so an empty value on either
			// side lets the object through.
			if (AllowMultipleDatabases)
				return true;
			//Else - we must have the same database/databasereplica.
			if ((newObject.DatabaseIdentifier != this.DatabaseIdentifier) && newObject.DatabaseIdentifier != string.Empty && this.DatabaseIdentifier != string.Empty)
				return false;

			if ((newObject.DatabaseReplicaIdentifier != this.DatabaseReplicaIdentifier) && newObject.DatabaseReplicaIdentifier != string.Empty && this.DatabaseReplicaIdentifier != string.Empty)
				return false;

			return true;
		}

		private bool IsValid()
		{
			// Check if all the objects have the same database:
			string database = string.Empty;
			string databaseReplica = string.Empty;
			bool validFlag = true;
            
			// Example: databases "", "A", "B" fail on "B"; "", "A", "" pass, because an empty
			// identifier differs from "A" and is compared after "A" is taken.
			foreach(FileControlObjectIdentifier element in this)
			{
				if (element.DatabaseIdentifier != database)
				{
					if (database == string.Empty)
						database = element.DatabaseIdentifier;
					validFlag = (element.DatabaseIdentifier == database);
				}

				if (!validFlag)
					break;

				if (element.DatabaseReplicaIdentifier != databaseReplica)
				{
					if (databaseReplica == string.Empty)
						databaseReplica = element.DatabaseReplicaIdentifier;
					validFlag = (element.DatabaseReplicaIdentifier == databaseReplica);
				}

				if (!validFlag)
					break;
			}
			return validFlag;
		}

		/// <summary>
		/// Typed wrapper over the base enumerator, so foreach over the collection yields
		/// FileControlObjectIdentifier items.
		/// </summary>
		public class ObjectIdentifierEnumerator : IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;

			public ObjectIdentifierEnumerator(FileControlObjectIdentifierCollection mappings)
			{
				this.temp = mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}

			public FileControlObjectIdentifier Current
			{
				get{ return ((FileControlObjectIdentifier)(baseEnumerator.Current));}
			}

			object IEnumerator.Current
			{
				get{ return baseEnumerator.Current;}
			}

			public bool MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			bool IEnumerator.MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				baseEnumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}
		}


		public FileControlObjectIdentifierCollection.ObjectIdentifierEnumerator GetEnumerator()
		{
			return new FileControlObjectIdentifierCollection.ObjectIdentifierEnumerator(this);
		}

		public void Remove( FileControlObjectIdentifier value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// For each new object added to the collection increase the collection counter.
		/// This counter is part of the FileControlObjectIdentifier
		/// </summary>
		/// <param name="index"></param>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			// Each identifier tracks how many collections hold it. On replace, the new item is
			// counted before the old one is released.
			base.OnSetComplete (index, oldValue, newValue);

			((FileControlObjectIdentifier)(newValue)).AddCollectionCounter();
			((FileControlObjectIdentifier)(oldValue)).RemoveCollectionCounter();
				
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			((FileControlObjectIdentifier)(value)).AddCollectionCounter();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			((FileControlObjectIdentifier)(value)).RemoveCollectionCounter();
		}

		/// <summary>
		/// If all the objects are from same DB/DBReplica fill the information 
		/// </summary>
		/// <returns></returns>
		private bool InitDatabaseInfo()
		{
			// Check if all the objects have the same database:
			string database = string.Empty;
			string databaseReplica = string.Empty;
            
			foreach(FileControlObjectIdentifier element in this)
			{
				// Takes the first non-empty database and the first non-empty replica, possibly
				// from different items. Caching happens only once both are found.
				if (element.DatabaseIdentifier != database && database == string.Empty)
					database = element.DatabaseIdentifier;
				
				if (element.DatabaseReplicaIdentifier != databaseReplica  && databaseReplica == string.Empty)
					databaseReplica = element.DatabaseReplicaIdentifier;

				if (database != string.Empty && databaseReplica != string.Empty)
				{
					databaseIdentifier = database;
					databaseReplicaIdentifier = databaseReplica;
					return true;
				}
			}

			return false;
		}
	}
}
