using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>Helpers on the data model of a PLM session.</summary>
	public class Utilities
	{
		/// <summary>
		/// The names of the behaviours (class mechanisms) of the classes linked to the classes of the given
		/// behaviour, in the given direction (children: the behaviour's classes are the links' parents); null when
		/// the behaviour is unknown.
		/// </summary>
		public static object GetRelatedBehaviorNames(string behaviorName, LinkQueryDirectionEnum direction, ISmSession session)
		{
			ISmMetaInfo metaInfo = session.MetaInfo;
			ISmClassMechanism behavior = metaInfo.get_ClassMechanismByName(behaviorName);
			if (behavior == null) return null;
			ISmClasses classes = behavior.SupportedClasses, all = metaInfo.SmAllClasses;
			ISmClassMechanisms behaviors = metaInfo.AllClassMechanisms;
			ArrayList names = new ArrayList();
			for (int i = 0; i < classes.Count; i++)
			{
				for (int j = 0; j < all.Count; j++)
				{
					bool linked = (direction != LinkQueryDirectionEnum.lqdRelatedToChild && Links(classes[i], all[j]))
						|| (direction != LinkQueryDirectionEnum.lqdChildren && Links(all[j], classes[i]));
					if (!linked) continue;
					for (int k = 0; k < behaviors.Count; k++)
					{
						if (all[j].MechanismManaged(behaviors[k].Id) && !names.Contains(behaviors[k].Name)) names.Add(behaviors[k].Name);
					}
				}
			}
			return names.ToArray(typeof(string));
		}

		/// <summary>Whether a link class of the two classes links the parent class to the child class (its child end).</summary>
		private static bool Links(ISmClass parent, ISmClass child)
		{
			ISmClasses links = parent.GeneralLinks.GetLinkClasses(child.ClassId);
			for (int i = 0; i < links.Count; i++)
			{
				ISmClasses children = parent.ObjectTree.GetChildClasses(links[i].ClassId);
				for (int j = 0; j < children.Count; j++)
					if (children[j].ClassId == child.ClassId) return true;
			}
			return false;
		}

		/// <summary>The object as users name it: its primary attributes.</summary>
		public static string GetObjectDescription(ISmObject smObject)
		{
			return smObject.PrimaryAttributesAsString(" ");
		}

		/// <summary>The object's description where it is shown (the context): its primary attributes in every context.</summary>
		public static string GetObjectDescription(ISmObject smObject, JalvoVan.Std.Foundation.Data.DisplayAttributes.Context context)
		{
			return GetObjectDescription(smObject);
		}

		public static ObjectIdentifier GetObjectIdentifier(int classId, int objectId)
		{
			return new ObjectIdentifier(classId, objectId, null, null);
		}

		/// <summary>The identifier of ids given as text (a page's parameters).</summary>
		public static ObjectIdentifier GetObjectIdentifier(string classId, string objectId)
		{
			return GetObjectIdentifier(int.Parse(classId), int.Parse(objectId));
		}

		/// <summary>Whether both name the same object (or both are null).</summary>
		public static bool ObjectIdentifierCompare(ObjectIdentifier first, ObjectIdentifier second)
		{
			if (first == null || second == null) return first == second;
			return first.ClassId == second.ClassId && first.ObjectId == second.ObjectId
				&& first.DatabaseIdentifier == second.DatabaseIdentifier && first.DatabaseReplicaIdentifier == second.DatabaseReplicaIdentifier;
		}

		/// <summary>The object of the user's session, or null.</summary>
		public static ISmObject GetSmObject(ObjectIdentifier identifier)
		{
			return identifier == null ? null : SessionUtility.SmSession.ObjectStore.RetrieveObject((short)identifier.ClassId, identifier.ObjectId);
		}
	}
}
