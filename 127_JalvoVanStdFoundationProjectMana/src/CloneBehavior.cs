using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ErrorHandling;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// This class holds the clone options for Project object.
    /// </summary>
    internal class CloneBehavior : ICloneBehavior
    {
        private CloneLinkBehaviorEnum internalTasksLinkBehavior;
        private CloneLinkBehaviorEnum externalTasksLinkBehavior;
        private CloneLinkBehaviorEnum resourcesLinkBehavior;
        private CloneLinkBehaviorEnum rolesLinkBehavior;
        private CloneLinkBehaviors attachmentsLinkBehaviors;
        private ProjectsManager projectsManager;

        /// <summary>
        /// The constructor for the CloneBehavior class.
        /// </summary>
        /// <param name="projectsManager">The main projects manager class.</param>
        public CloneBehavior(ProjectsManager projectsManager)
        {
            this.projectsManager = projectsManager;
            Init();
        }

        /// <summary>
        /// Initialize or reset behaviors.
        /// </summary>
        internal void Init()
        {
            // A new behaviors collection is created, so any per-class attachment settings and the
            // IgnoreAttachments flag made earlier are lost on reset.
            attachmentsLinkBehaviors = new CloneLinkBehaviors(projectsManager);
            internalTasksLinkBehavior = CloneLinkBehaviorEnum.None;
            externalTasksLinkBehavior = CloneLinkBehaviorEnum.None;
            resourcesLinkBehavior = CloneLinkBehaviorEnum.None;
            rolesLinkBehavior = CloneLinkBehaviorEnum.None;
        }

        /// <summary>
        /// Check for valid behaviors
        /// </summary>
        /// <param name="value">behaviors value</param>
        private void CheckLinkBehaviorForTask(CloneLinkBehaviorEnum value)
        {
            // Tasks cannot be linked without being copied; Link raises error 29332, and any other
            // value is accepted.
            if (value == CloneLinkBehaviorEnum.Link)
            {
                throw new SmException(TasksManager.ErrorCodeToString(29332), ErrorSeverity.RaiseException);
            }
        }

        #region ICloneBehavior Members

        /// <summary>
        /// Internal tasks behavior. copy, don't copy or copy and link
        /// </summary>
        public CloneLinkBehaviorEnum InternalTasksLinkBehavior
        {
            get { return internalTasksLinkBehavior; }
            set
            {
                CheckLinkBehaviorForTask(value);
                internalTasksLinkBehavior = value;
            }
        }

        /// <summary>
        /// External tasks behavior. copy, don't copy or copy and link
        /// </summary>
        public CloneLinkBehaviorEnum ExternalTasksLinkBehavior
        {
            get { return externalTasksLinkBehavior; }
            set
            {
                CheckLinkBehaviorForTask(value);
                externalTasksLinkBehavior = value;
            }
        }

        /// <summary>
        /// Resource (users) behavior. copy, don't copy or copy and link
        /// </summary>
        public CloneLinkBehaviorEnum ResourcesLinkBehavior
        {
            get { return resourcesLinkBehavior; }
            set
            {
                // Resources can be linked or copied, but not both; CopyAndLink raises error 29338
                // and leaves the old value in place.
                if (value == CloneLinkBehaviorEnum.CopyAndLink)
                {
                    throw new SmException(TasksManager.ErrorCodeToString(29338), ErrorSeverity.RaiseException);
                }
                resourcesLinkBehavior = value;
            }
        }

        /// <summary>
        /// Role behavior. copy, don't copy or copy and link
        /// </summary>
        public CloneLinkBehaviorEnum RolesLinkBehavior
        {
            get { return rolesLinkBehavior; }
            set
            {
                // As with resources, CopyAndLink is rejected for roles, here with error 29345, and
                // the previous value is kept.
                if (value == CloneLinkBehaviorEnum.CopyAndLink)
                {
                    throw new SmException(TasksManager.ErrorCodeToString(29345), ErrorSeverity.RaiseException);
                }
                rolesLinkBehavior = value;
            }
        }

        /// <summary>
        /// Should we ignore the Attachment Behaviors.
        /// </summary>
        public bool IgnoreAttachments
        {
            // This is passed through to the behaviors collection, so Init resets it as well.
            get { return attachmentsLinkBehaviors.IgnoreAttachments; }
            set { attachmentsLinkBehaviors.IgnoreAttachments = value; }
        }

        /// <summary>
        /// The attachment class behavior.
        /// </summary>
        public ICloneLinkBehaviors AttachmentsLinkBehaviorsForClasses
        {
            get { return attachmentsLinkBehaviors; }
        }

        #endregion
    }
}
