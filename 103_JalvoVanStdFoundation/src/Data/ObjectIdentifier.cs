namespace JalvoVan.Std.Foundation.Data
{
	using System;

	/// <summary>
	/// Identifies one PLM object by class and object id in its database and replica; it counts the
	/// ObjectIdentifierCollections that hold it.
	/// </summary>
	[Serializable]
	public class ObjectIdentifier
	{
		private int classId;
		private int objectId;
		private string databaseIdentifier = string.Empty;
		private string databaseReplicaIdentifier = string.Empty;
		private int collectionCounter;

		public ObjectIdentifier()
		{
		}

		public ObjectIdentifier(int classId,int objectId,string databaseIdentifier,string databaseReplicaIdentifier)
		{
			this.classId = classId;
			this.objectId = objectId;
			this.databaseIdentifier = databaseIdentifier == null ? string.Empty : databaseIdentifier;
			this.databaseReplicaIdentifier = databaseReplicaIdentifier == null ? string.Empty : databaseReplicaIdentifier;
		}

		public int ClassId
		{
			get { return classId; }
			set { classId = value; }
		}

		public int ObjectId
		{
			get { return objectId; }
			set { objectId = value; }
		}

		public string DatabaseIdentifier
		{
			get { return databaseIdentifier; }
			set { databaseIdentifier = value == null ? string.Empty : value; }
		}

		public string DatabaseReplicaIdentifier
		{
			get { return databaseReplicaIdentifier; }
			set { databaseReplicaIdentifier = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// The number of collections that now hold this identifier.
		/// </summary>
		public int CollectionCounter
		{
			get { return collectionCounter; }
		}

		internal void AddCollectionCounter()
		{
			collectionCounter++;
		}

		internal void RemoveCollectionCounter()
		{
			collectionCounter--;
		}
	}

	/// <summary>
	/// Identifies an object under file control (a document with vaulted files).
	/// </summary>
	[Serializable]
	public class FileControlObjectIdentifier : ObjectIdentifier
	{
		public FileControlObjectIdentifier()
		{
		}

		public FileControlObjectIdentifier(int classId,int objectId,string databaseIdentifier,string databaseReplicaIdentifier)
			: base(classId,objectId,databaseIdentifier,databaseReplicaIdentifier)
		{
		}
	}
}
