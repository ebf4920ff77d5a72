/*
 * Narrows the resource collection to task human resources, adding lookup by user.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
	internal class TaskHumanResources : Resources, ITaskHumanResources
	{
        public int IndexOf(ISmUser user)
        {
            // Finds the entry through the user's underlying object.
            return base.IndexOf((user as ISmRawUser).SmObject);
        }
        new public ITaskHumanResource this[int index]
        {
            // Unlike the base indexer's cast, `as` yields null instead of throwing for a
            // non-matching element.
            get { return fLinkedObjects[index] as ITaskHumanResource; }
        }

		public TaskHumanResources()
		{
		}
	}
}
