using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// This class implements the attachments methods
    /// </summary>
    internal class Attachments : LinkedObjects, 
                                    IAttachments,
                                    ISmObjectsForGUI /* For DX GUI */
    {
        /// <summary>
        /// The constructor of the Attachments class.
        /// </summary>
        public Attachments() : base() { }

        #region IAttachments Members

        /// <summary>
        /// Gets a single attachment of the attachments collection
        /// </summary>
        /// <param name="index">Index of the attachment in the attachments collection (0 based).</param>
        /// <returns>The attachment in the index location.</returns>
        public IAttachment this[int index]
        {
            // The cast assumes every item in the collection implements IAttachment; an index
            // outside the range throws from the underlying list.
            get { return (IAttachment) fLinkedObjects[index]; }
        }

        /// <summary>
        /// Adds an attachment to the attachments collection.
        /// </summary>
        /// <param name="attachment">The attachment to add.</param>
        /// <returns>The index of the added attachment in the attachments collection.</returns>
        public int Add(IAttachment attachment)
        {
            ((Attachment) attachment).Setup(tasksManager);

            // If the attachment is added before the mainObject is set, it will copy the mainObject on the first Save.
            //
            if (mainObject != null)
                ((Attachment) attachment).mainObject = mainObject;
            
            // The return value is the position of the new item, so it is equal to the item count
            // before the add.
            return fLinkedObjects.Add(attachment);
        }
        #endregion

        /// <summary>
        /// Add a new attachment to the collection
        /// </summary>
        /// <param name="attachmentObject">The attachment's object.</param>
        /// <param name="linkObject">The link object to this attachment.</param>
        /// <returns>The position of the new attachment in the collection.</returns>
        internal override int Add(ISmObject attachmentObject, ISmObject linkObject)
        {
            // Both the attachment and the collection get the tasks manager. Add then sets it
            // again, and it assigns the main object only when one is already set.
            Attachment TaskAttachment = new Attachment(mainObject, attachmentObject, linkObject);
            TaskAttachment.Setup(tasksManager);
            return Add(TaskAttachment);
        }

        /// <summary>
        /// Retrieves the task's attachment objects.
        /// </summary>
        /// <param name="attachmentClass">Only call objects of this class</param>
        /// <param name="onlyLatestRevision">Retrieve only the latest revision of attached objects.</param>
        /// <param name="AllTasksAttachments">The objects and attachments multi object.</param>
        /// <remarks>
        /// Should be called only from within ITask.DecorateForMakeSummary and ITask.DecorateForMakeDetailed
        ///</remarks>
        internal void Retrieve(ISmClass attachmentClass, bool onlyLatestRevision, ISmMultiCompositeObjects AllTasksAttachments)
        {
            // Error 29305 is raised when no main object has been set, because the link lookup
            // below needs the main object's class.
            if (mainObject == null)
                throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), ErrorSeverity.RaiseException);

            // Only subclasses of TDM_PT_TASK are read through the fixed task attachment link
            // class; for any other main object this overload does nothing.
            if (mainObject.SmClass.SuperClassId == session.MetaInfo.GetInternalSmClass("TDM_PT_TASK").ClassId)
            {
                Retrieve(attachmentClass, "TDM_PT_TASK_ATTCH_LNK", onlyLatestRevision, AllTasksAttachments);
            }
        }

        /// <summary>
        /// Retrieves attachments of the tasks
        /// </summary>
        /// <param name="attachmentClass">The class of the attachments to retrieve.</param>
        /// <param name="onlyLatestRevision">Retrieves the objects from the attachments linked of the LatestRevision</param>
        internal void Retrieve(ISmClass attachmentClass, bool onlyLatestRevision)
        {
            int attachmentMech;

            if (mainObject == null)
                throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_MAIN_OBJECT), ErrorSeverity.RaiseException);

            // Task subclasses use the single fixed link class. Every other main object is treated
            // as a project and is read through its general link classes.
            if (mainObject.SmClass.SuperClassId == session.MetaInfo.GetInternalSmClass("TDM_PT_TASK").ClassId)
            {
                Retrieve(attachmentClass, "TDM_PT_TASK_ATTCH_LNK", onlyLatestRevision, (ISmBehavior)null);
            }
            else
            {
                // The main object is not of the Project Manager task subclass, so it is a Project
                //
                attachmentMech = session.MetaInfo.get_ClassMechanismByName("TDM_ATTACHED_OBJECT").Id;
                ISmGeneralLinks generalLinks = mainObject.SmClass.GeneralLinks;
                ISmClasses classesOfLinks = generalLinks.Classes;

                if (attachmentClass != null)
                {
                    // Filter the list of link classes, to contain only the given class
                    //
                    short attachmentClassId = attachmentClass.ClassId;

                    // The loop runs backwards so that a Remove does not shift indexes that have
                    // not been checked yet.
                    for (int i = classesOfLinks.Count - 1; i >= 0; i--)
                    {
                        if (classesOfLinks[i].ClassId != attachmentClassId)
                            classesOfLinks.Remove(i);
                    }

                    // After filtering, exactly one link class must match the requested class. Zero
                    // matches, or a class listed twice, raises error 29324 with the class name.
                    if (classesOfLinks.Count != 1)
                        throw new SmException(TasksManager.ErrorCodeToString(29324), new object[] { attachmentClass.ExternalName }, ErrorSeverity.RaiseException);
                }

                // Loop on the link classes
                //
                for (int i = 0; i < classesOfLinks.Count; i++)
                {
                    ISmClass linkClass = classesOfLinks[i];
                    // Link classes that do not manage the attached-object mechanism are skipped,
                    // so non-attachment links of a project are never read as attachments.
                    if (linkClass.MechanismManaged(attachmentMech) == false)
                        continue;

                    // Only the first related class of the link is used; the code assumes that each
                    // link class relates to one item class.
                    ISmClass itemClass = generalLinks.GetRelatedClasses(linkClass.ClassId)[0];

                    RetrieveObjectsFromOneLinkedClass(linkClass, itemClass, onlyLatestRevision, null);
                }
            }
        }

        /// <summary>
        /// Links the attachments to a different project.
        /// </summary>
        /// <param name = "attachmentsLinkBehaviors">The clone behelviors.</param>
        /// <param name = "security"></param>
        internal void LinkToOtherMainObject(ICloneLinkBehaviors attachmentsLinkBehaviors, SecurityMakeFrom security)
        {
            // The loop runs backwards because RemoveAt is called inside it, and a forward loop
            // would skip the item after each removed one.
            for (int i = (Count - 1); i >= 0; i--)
            {
                Attachment attachment = (Attachment)this[i];

                ISmObject insideObject = attachment.AttachedObject;
                CloneLinkBehaviorEnum behavior = attachmentsLinkBehaviors[insideObject.SmClass];

                if (behavior == CloneLinkBehaviorEnum.Link)
                {
                    // The link object id is reset to a fixed value before Save, so the link is
                    // saved as a new link and does not overwrite the source link.
                    attachment.LinkObject.ObjectId = -2147483647;

                    ISmObject baseObject = attachment.mainObject;
                    // Only main objects whose superclass is the project class go through the
                    // where-used lookup. Other main objects are always attached.
                    bool attachIt = baseObject.SmClass.SuperClassId != tasksManager.ProjectClass.ClassId;
                    if (!attachIt)
                    {
                        // where used validation before attaching.
                        attachIt = session.ObjectStore.RetrieveOneLevelLink(attachment.LinkObject.ClassId, baseObject.ClassId, baseObject.ObjectId, insideObject.ClassId, insideObject.ObjectId) == null;
                    }
                    if (attachIt)
                        attachment.Save();
                    // The attached object is passed as both source and destination, so its own
                    // security is moved to the destination project's authorization context.
                    security.SetDestinationSecurity(insideObject, insideObject);
                }

                // Only CopyAndLink items stay in the collection after this call. Link items are
                // removed after they are saved, and items with any other behavior are dropped.
                if (behavior != CloneLinkBehaviorEnum.CopyAndLink)
                    RemoveAt(i);
            }
        }

        /// <summary>
        /// Change the attachment's mainObject only if it fits the srcObject.
        /// </summary>
        /// <param name="srcObject">The source object.</param>
        /// <param name="dstObject">The destination object.</param>
        internal void ChangeMainObjectsForItems(ISmObject srcObject, ISmObject dstObject)
        {
            int i;
            int nOldId = srcObject.ObjectId;
            short nOldClassId = srcObject.ClassId;
            int nNewId = dstObject.ObjectId;
            short nNewClassId = dstObject.ClassId;
            int cnt = this.Count;
            ISmObject attsrcObject;
            bool bFirstFind = true;

            // Items are matched on both object id and class id, because ids can repeat across
            // classes.
            for (i = 0; (i < cnt) && (bFirstFind != false); i++)
            {
                attsrcObject = ((Attachment)this[i]).mainObject;
                if ((attsrcObject.ObjectId == nOldId) && (attsrcObject.ClassId == nOldClassId))
                {
                    ((Attachment)this[i]).mainObject = dstObject;
                    // Once the first match is found, only the run of matches right after it is
                    // changed. The first item that does not match stops both loops, so later
                    // matches are left as they are.
                    for (int j = i + 1; (j < cnt) && (bFirstFind != false); j++)
                    {
                        attsrcObject = ((Attachment)this[j]).mainObject;
                        if ((attsrcObject.ObjectId == nOldId) && (attsrcObject.ClassId == nOldClassId))
                        {
                            ((Attachment)this[j]).mainObject = dstObject;
                        }
                        else
                        {
                            bFirstFind = false;
                        }
                    }
                }
            }
        }
    }
}
