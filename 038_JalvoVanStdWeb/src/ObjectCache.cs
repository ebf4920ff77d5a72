using System.Collections;
using System.Web;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// PLM objects retrieved once per request (HttpContext.Items; without a request every call
	/// retrieves), by session, class id and object id.
	/// </summary>
	public class ObjectCache
	{
		private const string ItemsKey = "JalvoVan.Std.Web.ObjectCache";

		private static Hashtable Objects
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context == null) return null;
				Hashtable objects = (Hashtable)context.Items[ItemsKey];
				if (objects == null) context.Items[ItemsKey] = objects = new Hashtable();
				return objects;
			}
		}

		private static string Key(ISmSession session, int classId, int objectId)
		{
			return session.USID + "|" + classId + "|" + objectId;
		}

		/// <summary>The object, or null when the ids name none (a negative id never does).</summary>
		public static ISmObject GetObject(ISmSession session, int classId, int objectId)
		{
			if (classId < 0 || objectId < 0) return null;
			Hashtable objects = Objects;
			string key = Key(session, classId, objectId);
			ISmObject smObject = objects == null ? null : (ISmObject)objects[key];
			if (smObject == null)
			{
				smObject = session.ObjectStore.RetrieveObject((short)classId, objectId);
				if (objects != null && smObject != null) objects[key] = smObject;
			}
			return smObject;
		}

		public static ISmObject GetObject(ISmSession session, JalvoVan.Std.Foundation.Data.ObjectIdentifier identifier)
		{
			return GetObject(session, identifier.ClassId, identifier.ObjectId);
		}

		/// <summary>Drops the object so the next GetObject retrieves it again (after it changed).</summary>
		public static void RemoveObject(ISmSession session, int classId, int objectId)
		{
			Hashtable objects = Objects;
			if (objects != null) objects.Remove(Key(session, classId, objectId));
		}
	}
}
