/*
 * Records errors found during project and task operations as ErrorItem values and collects them in
 * an ErrorsList. ErrorsList.Add builds each ErrorItem from the caller's category, type, objects,
 * code and message. It passes along its TasksManager so that an empty message can be replaced by
 * translated text for the error code. Items are kept in the order they were added, and the list
 * exposes only a count and a read-only indexer.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.SystemConfiguration;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// Fixed after construction: every field is set once in Init and exposed only through getters.
    /// </summary>
    internal class ErrorItem : IErrorItem
    {
        private JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory;
        private ISmObject problemObject;
        private ISmObject objectCausedProblem;
        private int errorCode;
        private string errorMessage;
        private ErrorTypeEnumTemporary errorType;

        internal ErrorItem(TasksManager tasksManager, JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory, ErrorTypeEnumTemporary errorType, ISmObject problemObject, ISmObject objectCausedProblem, int errorCode, string errorMessage, params object[] arguments)
        {
            Init(tasksManager, errorCategory, errorType, problemObject, objectCausedProblem, errorCode, errorMessage, arguments);
        }

        internal ErrorItem(TasksManager tasksManager, JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory, ErrorTypeEnumTemporary errorType, ISmObject problemObject, int errorCode, string errorMessage, params object[] arguments)
        {
            // Overload for errors with no separate causing object, so ObjectCausedProblem is null.
            Init(tasksManager, errorCategory, errorType, problemObject, null, errorCode, errorMessage, arguments);
        }

        private void Init(TasksManager tasksManager, JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory, ErrorTypeEnumTemporary errorType, ISmObject problemObject, ISmObject objectCausedProblem, int errorCode, string errorMessage, params object[] arguments)
        {
            this.errorCategory = errorCategory;
            this.errorType = errorType;
            this.problemObject = problemObject;
            this.objectCausedProblem = objectCausedProblem;
            this.errorCode = errorCode;
            // An empty message means the text comes from the error code, via the string form of
            // the code and the arguments passed to TranslateErrorMessage. errorMessage must not be
            // null, since Equals is called on it.
            if (errorMessage.Equals(""))
            {
                this.errorMessage = tasksManager.TranslateErrorMessage(TasksManager.ErrorCodeToString(errorCode), arguments);
            }
            else
            {
                // A non-empty message is kept as given, and the arguments are then not used.
                this.errorMessage = errorMessage;
            }
        }
        #region IErrorItem Members

        public JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum ErrorCategory
        {
            get { return errorCategory; }
        }

        public ErrorTypeEnumTemporary ErrorType
        {
            get { return errorType; }
        }

        public ISmObject ProblemObject
        {
            get { return problemObject; }
        }

        public ISmObject ObjectCausedProblem
        {
            get { return objectCausedProblem; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        #endregion
    }

    internal class ErrorsList : IErrorsList
    {
        private System.Collections.ArrayList errorsList;
        private TasksManager tasksManager;

        public ErrorsList(TasksManager tasksManager)
        {
            errorsList = new System.Collections.ArrayList();
            this.tasksManager = tasksManager;
        }

        #region IErrorsList Members

        public int Count
        {
            get { return errorsList.Count; }
        }

        public IErrorItem this[int index]
        {
            // An index outside 0 to Count-1 throws from ArrayList. The as cast cannot yield null
            // here because Add only stores ErrorItem instances.
            get { return errorsList[index] as IErrorItem; }
        }
        #endregion
        #region internals
        internal int Add(JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory, ErrorTypeEnumTemporary errorType, ISmObject problemObject, int errorCode, string errorMessage, params object[] arguments)
        {
            // Forwards with a null causing object, matching the shorter ErrorItem constructor.
            return Add(errorCategory, errorType, problemObject, null, errorCode, errorMessage, arguments);
        }

        internal int Add(JalvoVan.Std.Interop.JalvoVan.SmartInternal.ErrorCategoryEnum errorCategory, ErrorTypeEnumTemporary errorType, ISmObject problemObject, ISmObject objectCausedProblem, int errorCode, string errorMessage, params object[] arguments)
        {
            ErrorItem newErrorItem = new ErrorItem(tasksManager, errorCategory, errorType, problemObject, objectCausedProblem, errorCode, errorMessage, arguments);
            // Returns the zero-based position of the new item, which equals Count before the call;
            // for example, the third error added returns 2.
            return errorsList.Add(newErrorItem);
        }
        #endregion

    }
}
