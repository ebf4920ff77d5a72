/*
 * Keeps a list of resource entries, each pairing a resource object with a link object, and gives
 * every added entry the collection's tasks manager and, when set, its main object before storing
 * it. The two-argument Setup stores the link class name that both Retrieve overloads pass on, so
 * it must run before Retrieve. Executors and LinkToOtherMainObject both walk the entries in index
 * order, reading each one's resource object.
 */
using JalvoVan.Std.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    internal class Resources : LinkedObjects, IResources, IExecutors, ISmObjectsForGUI
    {
        /// <summary>
        /// Starts empty and is replaced only by the two-argument Setup.
        /// </summary>
        private string linkClassName = "";
        public Resources()
        {
        }
        /// <summary>
        /// Hides the base indexer so callers get IResource; the cast throws if a stored element is
        /// not an IResource.
        /// </summary>
        new public IResource this[int index]
        {
            get { return (IResource)fLinkedObjects[index]; }
        }

        public void Setup(TasksManager tasksManager, string linkClassName)
        {
            this.Setup(tasksManager);
            this.linkClassName = linkClassName;
        }

        internal int Add(IResource resource)
        {
            // The cast throws InvalidCastException for an IResource that is not a Resource.
            Resource newRes = (Resource)resource;
            newRes.Setup(tasksManager);
            // With no main object on the collection, the resource keeps its own.
            if (mainObject != null)
                newRes.mainObject = mainObject;
            return fLinkedObjects.Add(resource);
        }

        internal override int Add(ISmObject resourceObject, ISmObject linkObject)
        {
            Resource newRes = new Resource(mainObject, resourceObject, linkObject);
            newRes.Setup(tasksManager);
            return Add(newRes);
        }
        internal void Retrieve(ISmClass resourceClass, ISmBehavior behavior)
        {
            Retrieve(resourceClass, linkClassName, false, behavior);
        }
        internal void Retrieve(ISmClass resourceClass, ISmMultiCompositeObjects AllTasksResources)
        {
            Retrieve(resourceClass, linkClassName, false, AllTasksResources);
        }
        internal void LinkToOtherMainObject(WBSObject otherMainObject, SecurityMakeFrom security)
        {
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                IResource res = this[index];
                // Attaches the resource to the other main object together with its existing link
                // data.
                otherMainObject.AttachResource(res.ResourceObject, (res as Resource).LinkObject.Data);
                security.SetDestinationSecurity(res.ResourceObject, res.ResourceObject);
            }
        }

        #region IExecutors Members

        public ISmObjects Executors
        {
            get
            {
                // Builds a new set on each read, so changing the returned set leaves this
                // collection unchanged.
                ISmObjects executors = session.ObjectStore.NewObjects();
                int count = this.Count;
                for (int index = 0; index < count; index++)
                {
                    executors.Add(this[index].ResourceObject);
                }
                return executors;
            }
        }

        #endregion
    }
}
