using System;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;

namespace JalvoVan.Std.Applications.WebEditor.Data
{
	/// <summary>
	/// The object the user leads with in the WebEditor (the one the desktop is opened on), kept for the
	/// user's session by PLM session; with none set its identifier has class and object id 0.
	/// </summary>
	[Serializable]
	public class LeadingObject
	{
		private const string StorageKey = "JalvoVan.Std.Applications.WebEditor.Data.LeadingObject.";

		private ObjectIdentifier identifier = new ObjectIdentifier();

		public ObjectIdentifier Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}

		public static LeadingObject Load(ISmSession smSession)
		{
			LeadingObject leadingObject = ObjectStorage.Retrieve(StorageKey + smSession.USID) as LeadingObject;
			return leadingObject == null ? new LeadingObject() : leadingObject;
		}

		public void Save(ISmSession smSession)
		{
			ObjectStorage.Store(StorageKey + smSession.USID, this);
		}
	}
}
