using System;
using System.ComponentModel;
using System.Collections;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>
	/// Collection of object identifier. The class provide a context environment for using of multy object identifiers
	/// idealy as "Select in" or unn query.
	/// </summary>
	[Serializable]
	public class ObjectIdentifierCollection : CollectionBase
	{
		private const string MultipleDatabaseException ="Collection contain objects from multi databases, cann't change to single database.";

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public ObjectIdentifierCollection()
		{
			// A new collection starts in single-database mode with nothing cached; the database is
			// learned from the first items added.
			allowMultipleDatabases = false;
			databaseIdentifier = null;
			databaseReplicaIdentifier = null;
		}

		/// <summary>
		/// Initialize collection with another collection
		/// </summary>
		/// <param name="value"></param>
		public ObjectIdentifierCollection(ObjectIdentifierCollection value) : this()
		{
			// The copy takes the source's mode before its items go through Add, so a source that
			// allows multiple databases is copied whole.
			allowMultipleDatabases = value.allowMultipleDatabases;
			AddRange(value);
		}

		/// <summary>
		/// Initialize collection with identifiers array
		/// </summary>
		/// <param name="value"></param>
		public ObjectIdentifierCollection(ObjectIdentifier[] value) : this()
		{
			AddRange(value);
		}
		#endregion

		#region Methods
		//Same as the Addrange but define as method instaed of a property
		//in order to allow the designer to add values to the collection
		public void AddRange(ObjectIdentifier[] value)
		{
			// A null array throws here; each element is validated by Add in turn.
			for (int i = 0; i < (value.Length); i++) 
			{
				this.Add(value[i]);
			}
		}

		public void AddRange(ObjectIdentifierCollection value)
		{
			for (int i = 0; i < (value.Count); i++) 
			{
				this.Add(value[i]);
			}
		}
	
		public void CopyTo(ObjectIdentifier[] array, int index)
		{
			List.CopyTo(array, index);
		}
	
		public new ObjectIdentifier this[int index] 
		{
			get 
			{
				return ((ObjectIdentifier)(List[index]));
			}
			set 
			{
                // The replacement is checked against the collection's database before being
                // stored; a mismatch throws and leaves the slot unchanged.
                if (!CheckNewObject(value)) 
                {
                    throw new System.ArgumentException(MultipleDatabaseException, "this");
                }

				List[index] = value;
			}
		}
	
		public void Add(ObjectIdentifier value)
		{
            if (!CheckNewObject(value)) 
            {
                throw new System.ArgumentException(MultipleDatabaseException, "value");
            }
			// Validation happens before the store, so a rejected value is never added and its
			// count is never changed.
			List.Add(value);
		}
	
		public bool Contains(ObjectIdentifier value)
		{
			return List.Contains(value);
		}
	
		public int IndexOf(ObjectIdentifier value)
		{
			return List.IndexOf(value);
		}
	
		public void Insert(int index, ObjectIdentifier value)
		{
            if (!CheckNewObject(value)) 
            {
                throw new System.ArgumentException(MultipleDatabaseException, "value");
            }
			// Same check as Add, so both paths keep the collection on one database.
			List.Insert(index, value);
		}
		#endregion
	
		#region Properties
		/// <summary>
		/// DatabaseIdentifier for all objects in collection
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string DatabaseIdentifier
		{
			get
			{
				// The database is cached once an item carrying it has been found, so this keeps
				// scanning on each read until then.
				if (databaseIdentifier == null)
				{
					if (this.Count > 0)
					{
						if (!InitDatabaseInfo() && databaseIdentifier == null)
						{
							return string.Empty;
						}
					}
					else
					{
						return string.Empty;
					}
				}
				return databaseIdentifier;
			}
		}
		
		/// <summary>
		/// DatabaseReplicaIdentifier for all objects in collection
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string DatabaseReplicaIdentifier
		{
			get
			{
				if (databaseReplicaIdentifier == null)
				{
					if (this.Count > 0)
					{
						if (!InitDatabaseInfo())
						{
							return string.Empty;
						}
					}
					else
					{
						return string.Empty;
					}
				}
				return databaseReplicaIdentifier;
			}
		}

		/// <summary>
		/// Sepcifictae rather same collection cantains object from more that one database. Default is false
		/// if cann't switch from AllowMultipleDatabases=true to single database,  InvalidOperationException will raised
		/// And the flag never changed.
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
					// Switching back to single-database mode is only allowed if the current items
					// already agree; otherwise the flag stays true.
					if (!value && !IsValide())
					{
						throw new InvalidOperationException(MultipleDatabaseException);
					}
					allowMultipleDatabases = value;
				}
			}
		}

		#endregion

		/// <summary>
		/// Validator for new object
		/// </summary>
		/// <param name="newObject"></param>
		/// <returns></returns>
		private bool CheckNewObject(ObjectIdentifier newObject)
		{
			if (AllowMultipleDatabases)
			{
				return true;
			}

			// An empty identifier on either side never conflicts, so an item with no database is
			// accepted, and any item is accepted while the collection has no database yet.
			if (newObject.DatabaseIdentifier != DatabaseIdentifier &&
				newObject.DatabaseIdentifier != string.Empty && 
				DatabaseIdentifier != string.Empty)
			{
				return false;
			}

			// The replica is checked the same way and on its own, so the same database with a
			// different replica is also rejected.
			if (newObject.DatabaseReplicaIdentifier != DatabaseReplicaIdentifier &&
				newObject.DatabaseReplicaIdentifier != string.Empty && 
				DatabaseReplicaIdentifier != string.Empty)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Check if all identifiers are from the same database
		/// </summary>
		private bool IsValide()
		{
			// Empty means nothing seen yet, so items with an empty database or replica are skipped
			// until a first value is set, and after that they do not match it and make the check
			// fail.
			string databaseIdentifier = string.Empty;
			string databaseReplicaIdentifier = string.Empty;
			bool isValide = true;

			foreach(ObjectIdentifier objectIdentifier in this)
			{
				if (objectIdentifier.DatabaseIdentifier != databaseIdentifier)
				{
					if (databaseIdentifier == string.Empty)
					{
						databaseIdentifier = objectIdentifier.DatabaseIdentifier; 
					}
					isValide = (objectIdentifier.DatabaseIdentifier == databaseIdentifier);
				}
				if (!isValide)
				{
					return false;
				}
		
				if (objectIdentifier.DatabaseReplicaIdentifier != databaseReplicaIdentifier)
				{
					if (databaseReplicaIdentifier == string.Empty)
					{
						databaseReplicaIdentifier = objectIdentifier.DatabaseReplicaIdentifier; 
					}
					isValide = (objectIdentifier.DatabaseReplicaIdentifier == databaseReplicaIdentifier);
				}
				if (!isValide)
				{
					return false;
				}
			}
			return true;
		}

		#region Information Management
		//Information Management
		// The database information while initialize the collection
		// For AllowMultipleDatabases = false, this is the whole collection databaseIdentifier
		string databaseIdentifier;
		string databaseReplicaIdentifier;
		bool allowMultipleDatabases;

		public ObjectIdentifierEnumerator GetEnumerator()
		{
			return new ObjectIdentifierEnumerator(this);
		}

		//Base override methods

		public void Remove(ObjectIdentifier value)
		{
			// A value not in the collection is ignored and no counter changes.
			List.Remove(value);
		}

		/// <summary>
		/// Keeps each identifier's collection count in step with membership: the new value gains
		/// one and the replaced value loses one.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			((ObjectIdentifier)newValue).AddCollectionCounter();
			((ObjectIdentifier)oldValue).RemoveCollectionCounter();
		}

		/// <summary>
		/// Every insert through List, including Add and Insert, increments the identifier's
		/// collection count.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			((ObjectIdentifier)value).AddCollectionCounter();
		}

		/// <summary>
		/// Remove and RemoveAt both decrement the count, so every insert is balanced by a remove.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			((ObjectIdentifier)value).RemoveCollectionCounter();
			if (this.Count == 0)
			{
				databaseIdentifier = null;
				databaseReplicaIdentifier = null;
			}
		}

		/// <summary>
		/// Clear decrements the count of every identifier it drops.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();
			foreach (ObjectIdentifier objectIdentifier in InnerList)
			{
				objectIdentifier.RemoveCollectionCounter();
			}
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			databaseIdentifier = null;
			databaseReplicaIdentifier = null;
		}

		/// <summary>
		/// Initialize database information from the first object identifiers that carry it
		/// </summary>
		private bool InitDatabaseInfo()
		{
			// Scans in order and takes the first non-empty database and the first non-empty
			// replica, which may come from different items. Example: items (D1, "") then ("", R1)
			// cache D1 and R1 at the second item.
			string databaseIdentifier = string.Empty;
			string databaseReplicaIdentifier = string.Empty;
			foreach(ObjectIdentifier objectIdentifier in this)
			{
				if (objectIdentifier.DatabaseIdentifier != databaseIdentifier)
				{
					if ((databaseIdentifier == string.Empty) && (objectIdentifier.DatabaseIdentifier != string.Empty))
					{
						databaseIdentifier = objectIdentifier.DatabaseIdentifier; 
					}
				}
				if (objectIdentifier.DatabaseReplicaIdentifier != databaseReplicaIdentifier)
				{
					if ((databaseReplicaIdentifier == string.Empty) && (objectIdentifier.DatabaseReplicaIdentifier != string.Empty))
					{
						databaseReplicaIdentifier = objectIdentifier.DatabaseReplicaIdentifier; 
					}
				}
				// Returns true only when both parts are known; if no item carries both, only a
				// database found is cached and false is returned.
				if ((databaseIdentifier != string.Empty) && (databaseReplicaIdentifier != string.Empty))
				{
					this.databaseIdentifier = databaseIdentifier;
					this.databaseReplicaIdentifier = databaseReplicaIdentifier;
					return true;
				}
			}
			if (databaseIdentifier != string.Empty)
			{
				this.databaseIdentifier = databaseIdentifier;
			}
			return false;

		}
		#endregion
		#region CollectionEnumerator
		/// <summary>
		/// Typed wrapper over the base enumerator so foreach yields ObjectIdentifier directly.
		/// </summary>
		public class ObjectIdentifierEnumerator: IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			
			public ObjectIdentifierEnumerator(ObjectIdentifierCollection mappings)
			{
				temp = mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}
			
			public ObjectIdentifier Current
			{
				get
				{
					return (ObjectIdentifier)(baseEnumerator.Current);
				}
			}
			
			object IEnumerator.Current
			{
				get
				{
					return baseEnumerator.Current;
				}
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
		#endregion
	}
}
