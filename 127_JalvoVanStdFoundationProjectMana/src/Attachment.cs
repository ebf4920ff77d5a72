/*
 * Wraps an object attached to a task or project together with the link object that ties it to that
 * parent. Construction stores the parent, clones the attached object, and then either checks a
 * supplied link against the class computed by LinkClassId or creates a new link of that class in
 * the attached object's store. LinkClassId chooses the class from the parent: subclasses of the
 * task class use one fixed link class, while project-managed classes search the link classes
 * leading to the attached object's class.
 */
namespace JalvoVan.Std.Foundation.ProjectManagement
{
    using System;
    using JalvoVan.Std.ErrorHandling;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;

    internal class Attachment : LinkedObject, IAttachment, ISmObjectForGUI
    {
        /// <summary>
        /// The parent is assigned and the clone stored before any link class is computed, because
        /// LinkClassId reads both fields. A null parent keeps the field's current value, and
        /// LinkClassId throws if that value is null.
        /// </summary>
        private void CreateAttachment(ISmObject mainObject, ISmObject attachmentObject, ISmObject linkObject)
        {
            if (mainObject != null)
            {
                this.mainObject = mainObject;
            }

            if (attachmentObject != null)
            {
                basicObject = attachmentObject.Clone();

                if (linkObject != null)
                {
                    // A supplied link is accepted only when its class equals the computed link
                    // class, and the stored link is a clone of it.
                    if (linkObject.ClassId != LinkClassId())
                    {
                        throw new SmException(TasksManager.ErrorCodeToString((int)ProjectManagementErrorCodes.ECInvalidLinkType), new String[] { linkObject.SmClass.ExternalName });
                    }
                    else
                    {
                        intLinkObject = linkObject.Clone();
                    }
                }
                else
                {
                    short linkClassId = LinkClassId();
                    ISmClass linkSmClass = session.MetaInfo.get_SmClass(linkClassId);

                    int mechID = session.MetaInfo.get_ClassMechanismByName("TDM_ATTACHED_OBJECT").Id;
                    int mechIDPointer = session.MetaInfo.get_ClassMechanismByName("TDM_PT_TASK_ATTCH_LNK").Id;
                    // A new link is created only if the computed class manages the attached-object
                    // mechanism or the task attachment link mechanism.
                    if (linkSmClass.MechanismManaged(mechID) || linkSmClass.MechanismManaged(mechIDPointer))
                    {
                        intLinkObject = attachmentObject.ObjectStore.NewObject(linkClassId);
                    }
                    else
                    {
                        throw new SmException(TasksManager.ErrorCodeToString((int)ProjectManagementErrorCodes.ECInvalidLinkType), new String[] { linkSmClass.ExternalName });
                    }
                }
            }
            else
            {
                // With no attached object, both fields are cleared and no link class is looked up,
                // so the parameterless constructor does not throw.
                basicObject = null;
                intLinkObject = null;
            }
        }

        public Attachment()
        {
            this.CreateAttachment(null, null, null);
        }

        internal Attachment(ISmObject mainObject, ISmObject attachmentObject, ISmObject linkObject)
        {
            this.CreateAttachment(mainObject, attachmentObject, linkObject);
        }

        internal Attachment(ISmObject mainObject, ISmObject attachmentObject)
        {
            this.CreateAttachment(mainObject, attachmentObject, null);
        }

        protected override short LinkClassId()
        {
            // This is a sentinel meaning no link class was found, and it is checked at the end to
            // raise ECNoAttachmentLinkFound.
            short linkClassId = -32767;

            if (mainObject == null)
            {
                throw new SmException(TasksManager.ErrorCodeToString((int)ProjectManagementErrorCodes.ECNoParentLink));
            }

            ISmClass mainObjectClass = mainObject.SmClass;

            // First, check whether this attached to activity or parent project
            if (mainObjectClass.SuperClassId == session.MetaInfo.GetInternalSmClass("TDM_PT_TASK").ClassId)
            {
                linkClassId = session.MetaInfo.GetInternalSmClass("TDM_PT_TASK_ATTCH_LNK").ClassId;
            }
            else
            {
                // Main object is project so we find the right link class ID.
                int projectMechID = session.MetaInfo.get_MechanismId("TDM_PT_PROJECT");
                int attachmentMechID = session.MetaInfo.get_MechanismId("TDM_ATTACHED_OBJECT");
                if (mainObjectClass.MechanismManaged(projectMechID))
                {
                    // Only link classes between the parent's class and the attached object's class
                    // are considered. The loop stops once a positive id is found, so with
                    // candidates [A, B] where only B manages the mechanism, B's class id is
                    // returned.
                    ISmClasses attachmentLinks = mainObject.SmClass.GeneralLinks.GetLinkClasses(basicObject.ClassId);

                    for (int i = 0; (i < attachmentLinks.Count) && (linkClassId <= 0); i++)
                    {
                        if (attachmentLinks[i].MechanismManaged(attachmentMechID))
                        {
                            linkClassId = attachmentLinks[i].ClassId;
                        }
                    }
                }
            }

            if (linkClassId == -32767)
            {
                throw new SmException(TasksManager.ErrorCodeToString((int)ProjectManagementErrorCodes.ECNoAttachmentLinkFound),
                    new String[] { mainObjectClass.ExternalName, basicObject.SmClass.ExternalName });
            }

            return linkClassId;
        }

        protected override short LinkToProjectClassId(ISmObject projectObject)
        {
            // This takes the first link class between the project's class and the attached
            // object's class, without checking any mechanism.
            return projectObject.SmClass.GeneralLinks.GetLinkClasses(basicObject.ClassId)[0].ClassId;
        }

        public ISmObject AttachedObject
        {
            get
            {
                // Returns the clone made at construction, or null when the object was built
                // without an attached object.
                return basicObject;
            }
        }
    }
}
