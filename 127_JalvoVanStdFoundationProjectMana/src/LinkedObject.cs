using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// An object linked to a WBS object (project or task): the object (basicObject), the link
    /// object and the main object the link starts from. Save stores the link.
    /// </summary>
    public abstract class LinkedObject : ISmObjectForGUI
    {
        internal ISmObject basicObject;
        internal ISmObject intLinkObject;
        internal ISmObject mainObject;
        internal TasksManager tasksManager;
        internal InformationForUpdate informationForUpdate = new InformationForUpdate();

        /// <summary>The session of the tasks manager, else of the main or the linked object.</summary>
        internal ISmSession session
        {
            get
            {
                if (tasksManager != null)
                    return tasksManager.Session;
                return (mainObject != null ? mainObject : basicObject).ObjectStore.Session;
            }
        }

        internal void Setup(TasksManager tasksManager)
        {
            this.tasksManager = tasksManager;
            informationForUpdate.Setup(tasksManager.Session);
            informationForUpdate.Setup(intLinkObject);
        }

        /// <summary>The class of the link from the main object to this object.</summary>
        protected abstract short LinkClassId();

        /// <summary>The class of the link from a project to this object.</summary>
        protected virtual short LinkToProjectClassId(ISmObject projectObject)
        {
            return LinkClassId();
        }

        /// <summary>
        /// Copies the given link attributes (other than the ids of the link and its ends) into the
        /// link object.
        /// </summary>
        protected virtual void SetDefaultValues(ISmRecord linkAttributes)
        {
            for (int i = 0; i < linkAttributes.Headers.Count; i++)
            {
                string name = linkAttributes.Headers.ItemByIndex(i).Name;
                if (name == "CLASS_ID" || name == "OBJECT_ID" || name.StartsWith("CLASS_ID") || name.StartsWith("OBJECT_ID"))
                    continue;
                intLinkObject.set_Value(name, linkAttributes.get_Value(name));
            }
        }

        internal void SetLinkAttributes(ISmRecord linkAttributes)
        {
            SetDefaultValues(linkAttributes);
        }

        public ISmObject LinkObject
        {
            get { return intLinkObject; }
        }

        public ISmObject SmObject
        {
            get { return basicObject; }
        }

        /// <summary>
        /// Stores the link from the main object to the object; a link without an id is inserted.
        /// </summary>
        internal void Save()
        {
            if (mainObject == null)
                throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), ErrorSeverity.RaiseException);
            intLinkObject.set_Value("CLASS_ID1", mainObject.ClassId);
            intLinkObject.set_Value("OBJECT_ID1", mainObject.ObjectId);
            intLinkObject.set_Value("CLASS_ID2", basicObject.ClassId);
            intLinkObject.set_Value("OBJECT_ID2", basicObject.ObjectId);
            ISmBehavior behavior = informationForUpdate.intBehavior(intLinkObject.ObjectStore);
            if (intLinkObject.ObjectId <= 0)
                intLinkObject.InsertEx(behavior);
            else
                intLinkObject.UpdateEx(behavior);
        }

        public ISmCompositeObject LinkedObjectForGUI
        {
            get
            {
                SmCompositeObjectClass composite = new SmCompositeObjectClass();
                composite.AddObject(basicObject);
                if (intLinkObject != null)
                    composite.AddObject(intLinkObject);
                return composite;
            }
        }
    }

    /// <summary>
    /// The objects linked to one main object through one kind of link, as LinkedObject items.
    /// </summary>
    public abstract class LinkedObjects : ISmObjectsForGUI
    {
        internal ArrayList fLinkedObjects = new ArrayList();
        internal ISmObject mainObject;
        internal TasksManager tasksManager;

        internal ISmSession session
        {
            get { return tasksManager.Session; }
        }

        internal void Setup(TasksManager tasksManager)
        {
            this.tasksManager = tasksManager;
        }

        internal void Setup(TasksManager tasksManager, ISmObject mainObject)
        {
            this.tasksManager = tasksManager;
            this.mainObject = mainObject;
        }

        public int Count
        {
            get { return fLinkedObjects.Count; }
        }

        public void RemoveAt(int index)
        {
            fLinkedObjects.RemoveAt(index);
        }

        /// <summary>The position of the item holding that object (by class and id), else -1.</summary>
        public int IndexOf(ISmObject smObject)
        {
            for (int i = 0; i < fLinkedObjects.Count; i++)
            {
                ISmObject o = ((LinkedObject)fLinkedObjects[i]).basicObject;
                if (o.ClassId == smObject.ClassId && o.ObjectId == smObject.ObjectId)
                    return i;
            }
            return -1;
        }

        internal abstract int Add(ISmObject smObject, ISmObject linkObject);

        internal ISmBehavior intBehavior()
        {
            return informationForUpdateBehavior(session.ObjectStore);
        }

        private static ISmBehavior informationForUpdateBehavior(ISmObjectStore store)
        {
            return new InformationForUpdate().intBehavior(store);
        }

        /// <summary>Adds the objects linked to the main object by the named link class.</summary>
        internal void Retrieve(ISmClass itemClass, string linkClassName, bool onlyLatestRevision, ISmBehavior behavior)
        {
            if (mainObject == null)
                throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), ErrorSeverity.RaiseException);
            RetrieveObjectsFromOneLinkedClass(session.MetaInfo.GetInternalSmClass(linkClassName), itemClass, onlyLatestRevision, behavior);
        }

        /// <summary>
        /// Adds, from the objects and links already read for several main objects (one composite
        /// list by link class name), those that belong to this main object.
        /// </summary>
        internal void Retrieve(ISmClass itemClass, string linkClassName, bool onlyLatestRevision, ISmMultiCompositeObjects allLinkedObjects)
        {
            if (mainObject == null)
                throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), ErrorSeverity.RaiseException);
            if (allLinkedObjects == null)
                return;
            short linkClassId = session.MetaInfo.GetInternalSmClass(linkClassName).ClassId;
            for (int i = 0; i < allLinkedObjects.Count; i++)
            {
                ISmCompositeObjects composites = allLinkedObjects[i];
                for (int j = 0; j < composites.Count; j++)
                {
                    ISmObject link = composites[j].ItemByClassId(linkClassId);
                    if (link == null || System.Convert.ToInt32(link.get_Value("OBJECT_ID1")) != mainObject.ObjectId || System.Convert.ToInt16(link.get_Value("CLASS_ID1")) != mainObject.ClassId)
                        continue;
                    AddLinked(composites[j].ItemByRole("S"), link, itemClass, onlyLatestRevision);
                }
            }
        }

        /// <summary>Adds the objects (of itemClass, when given) that the links of that class lead to.</summary>
        internal void RetrieveObjectsFromOneLinkedClass(ISmClass linkClass, ISmClass itemClass, bool onlyLatestRevision, ISmBehavior behavior)
        {
            ISmQueryDefinition queryDefinition = session.ObjectStore.NewQueryDefinition();
            queryDefinition.Select.Add("*", "L");
            queryDefinition.Select.Add("*", "S");
            queryDefinition.Roles.Add(linkClass.ClassId, "L");
            if (itemClass != null)
                queryDefinition.Roles.Add(itemClass.ClassId, "S");
            ISmCompositeObjects objects = mainObject.RetrieveRelationsAndLinks(queryDefinition);
            for (int i = 0; i < objects.Count; i++)
                AddLinked(objects[i].ItemByRole("S"), objects[i].ItemByRole("L"), itemClass, onlyLatestRevision);
        }

        private void AddLinked(ISmObject item, ISmObject link, ISmClass itemClass, bool onlyLatestRevision)
        {
            if (item == null || (itemClass != null && item.ClassId != itemClass.ClassId && !item.SmClass.ChildOf(itemClass.ClassId)))
                return;
            if (onlyLatestRevision)
                item = item.RetrieveLastRevisionObject(RevisionFilterEnum.smAllRevisions);
            Add(item, link);
        }

        public ISmMultiObjects GetObjectsForGUI()
        {
            ISmMultiObjects multiObjects = session.ObjectStore.NewMultiObjects();
            for (int i = 0; i < Count; i++)
            {
                ISmObject o = ((LinkedObject)fLinkedObjects[i]).basicObject;
                multiObjects.AddObject(o.ClassId.ToString(), o);
            }
            return multiObjects;
        }

        public ISmMultiCompositeObjects GetLinkedObjectsForGUI()
        {
            ISmMultiCompositeObjects multiCompo = session.ObjectStore.NewMultiCompositeObjects();
            for (int i = 0; i < Count; i++)
            {
                LinkedObject item = (LinkedObject)fLinkedObjects[i];
                multiCompo.AddCompositeObject(item.basicObject.ClassId.ToString(), item.LinkedObjectForGUI);
            }
            return multiCompo;
        }
    }
}
