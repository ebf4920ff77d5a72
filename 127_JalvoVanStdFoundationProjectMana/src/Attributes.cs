using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ErrorHandling;


namespace JalvoVan.Std.Foundation.ProjectManagement
{

    /// <summary>
    /// This class is used to update 
    /// </summary>
    internal class InformationForUpdate : IAttributes
    {
        /// <summary>
        /// Names are stored in the order they were first updated, with no duplicates except in the
        /// attribute-creation branch below. UpdateObject writes them in this order.
        /// </summary>
        private System.Collections.ArrayList fUpdatedAttributesNames;
        // When the object is an attachment, we need a pointer to the main object,
        // because the main object is the one that adds the attributes to the class.
        //
        private ISmObject refToBaseObject;
        private ISmSession fSession;

        /// <summary>
        /// The constructor of the InformationForUpdate class.
        /// </summary>
        public InformationForUpdate()
        {
            fUpdatedAttributesNames = new System.Collections.ArrayList();
            refToBaseObject = null;
            fSession = null;
        }
        
        /// <summary>
        /// Setups the attributes.
        /// </summary>
        /// <param name="baseObject">The object to work on.</param>
        /// <remarks>
        /// This method is in a different interface and not declared at the TasksManager level (public),
        /// because the user should not use it.
        /// </remarks>
        public void Setup(ISmObject baseObject)
        {
            refToBaseObject = baseObject;
            // A session that is already set is kept; the object's session is used only when none
            // has been given.
            if (fSession == null && baseObject != null)
                fSession = baseObject.ObjectStore.Session;
        }

        /// <summary>
        /// Set the Smart Session
        /// </summary>
        /// <param name="session">Smart Session</param>
        public void Setup(ISmSession session)
        {
            fSession = session;
        }

        #region IAttributes Members

        /// <summary>
        /// Gets or sets the smart session for the attributes
        /// </summary>
        public ISmSession session
        {
            get
            {
                // Error 29304 is raised when no session is set. GetSession returns null in that
                // case instead.
                if (fSession == null)
                    throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.NO_SESSION), ErrorSeverity.RaiseException);

                return fSession;
            }
            set { fSession = value; }
        }
        #endregion
        #region internals
        /// <summary>
        /// get session property
        /// </summary>
        /// <returns>Session</returns>
        internal ISmSession GetSession()
        {
            return fSession;
        }
        #endregion
        /// <summary>
        /// Save the name of the updated attribute.
        /// </summary>
        /// <param name="attributeName">The name of the updated attribute.</param>
        public void SaveUpdatedAttributeName(string attributeName)
        {
            ISmClassAttribute classAttribute = null;
            if (refToBaseObject != null)
                classAttribute = refToBaseObject.Attributes.ItemByName(attributeName);

            // An attribute that the base object does not have yet is first added to it, and then
            // its name is recorded without a duplicate check.
            if ((refToBaseObject != null) && (classAttribute == null))
            {
                // We are going to force the adding of this attribute to the class attributes in the mainobject refrenced object
                // Sometime, user might want to add his own attributes to the class, but the attributes are created in the attachment object.
                // By using this methods he forces creation of these own attributes in the main class.
                refToBaseObject.AddAttributes(attributeName);
                fUpdatedAttributesNames.Add(attributeName);
            }
            else
            {
                if (fUpdatedAttributesNames.Contains(attributeName) == false)
                    fUpdatedAttributesNames.Add(attributeName);
            }
        }

        /// <summary>
        /// Gets the number of the updated attributes.
        /// </summary>
        public int UpdatedAttributesCount
        {
            get { return fUpdatedAttributesNames.Count; }
        }

        /// <summary>
        /// Gets the name of an updated attribute in a specific index
        /// </summary>
        public string this[int index]
        {
            get { return (string) fUpdatedAttributesNames[index]; }
        }

        /// <summary>
        /// Sets / Gets the value of a an updated attribute in a specific index
        /// </summary>
        public object this[string attributeName]
        {
            // This needs Setup(ISmObject) to have been called with a non-null object; otherwise
            // both get and set fail on a null reference.
            get { return refToBaseObject.get_Value(attributeName); }
            set
            {
                SaveUpdatedAttributeName(attributeName);
                refToBaseObject.set_Value(attributeName, value);
            }
        }

        /// <summary>
        /// Updates the given/cloned attributes(only) in the object.
        /// </summary>
        /// <param name="sourceObject">The object to update</param>
        /// <returns>The updated object.</returns>
        /// <remarks>
        /// After this method has been called, further calls are essentially no-op until one or more of <b>IAttributes</b> interface methods is called.<br/>  
        /// Okay to call this method even if there are no updated attributes.
        /// </remarks>
        public ISmObject UpdateObject(ISmObject sourceObject)
        {
            return UpdateObject(sourceObject, intBehavior(sourceObject.ObjectStore));
        }

        /// <summary>
        /// Updates the given/cloned attributes(only) in the object.
        /// </summary>
        /// <param name="sourceObject">The object to update</param>
        /// <param name="behavior">The behavior for the update.</param>
        /// <returns>The updated object.</returns>
        /// <remarks>
        /// After this method has been called, further calls are essentially no-op until one or more of <b>IAttributes</b> interface methods is called.<br/>  
        /// Okay to call this method even if there are no updated attributes.
        /// </remarks>
        public ISmObject UpdateObject(ISmObject sourceObject, ISmBehavior behavior)
        {
            // A fresh object with the same class and id carries only the recorded attributes, so
            // only those attributes are written by UpdateEx2.
            ISmObject updatedObject = sourceObject.ObjectStore.NewObject(sourceObject.ClassId); // Clone doesn't work.
            updatedObject.ObjectId = sourceObject.ObjectId;

            for (int i = 0; i < this.UpdatedAttributesCount; i++)
            {
                string attributeName = this[i]; // Get the name of the updated attribute.
                updatedObject.AddAttributes(attributeName);
                updatedObject.set_Value(attributeName, sourceObject.get_Value(attributeName));
            }
            updatedObject.UpdateEx2(behavior);
            // The source object is returned, not the partial object that was saved, and the
            // recorded names are not cleared here.
            return sourceObject;
        }

        /// <summary>
        /// Verifies that this attribute was updated.
        /// </summary>
        /// <remarks>
        /// Where updated is defined as either setting the value of the attribute or clearing it.
        /// </remarks>
        public bool IsAttributeUpdated(string attrName)
        {
            return fUpdatedAttributesNames.Contains(attrName);
        }

        /// <summary>
        /// Get a behavior object based for update or insert.
        /// </summary>
        /// <param name="ObjectStore">The relevant object store.</param>
        /// <returns>A behavior object.</returns>
        internal ISmBehavior intBehavior(ISmObjectStore ObjectStore)
        {
            // The object store's default behavior is cloned so that the warning settings below do
            // not change it for other callers.
            ISmBehavior udpatebBehavior = ObjectStore.DefaultBehavior.Clone();
            udpatebBehavior.ConfirmOperations = ConfirmOperationEnum.smmConfirmIgnoreWarnings; 
            udpatebBehavior.CheckLinksOnDelete = CheckLinksOnDeleteEnum.smConfirmIgnoreWarnings;
            return udpatebBehavior;
        }

        /// <summary>
        /// Clear all the updated attributes.
        /// </summary>
        public void ClearUpdatedAttributes()
        {
            fUpdatedAttributesNames.Clear();
        }
    }
}
