/*
 * Copies the destination project's authorization context onto objects that were secured by the
 * source project. The constructor takes the session and security service from the source project
 * and resolves the destination context once. Each SetDestinationSecurity call then checks the
 * source object and assigns that context only when the check passes.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// Summary description for SecurityMakeFrom.
    /// </summary>
    internal class SecurityMakeFrom
    {
        private ISmAuthorizationContext destinationAuthorizationContext;
        private ISmObject sourceProjectObject;
        private ISmSession session;
        private ISmSecurity security;

        internal SecurityMakeFrom(TasksManager tasksManager, Project sourceProject, Project destinationProject)
        {
            session = sourceProject.SmObject.ObjectStore.Session;
            security = session.SmSecurity;
            sourceProjectObject = sourceProject.SmObject;
            destinationAuthorizationContext = security.AuthorizationContextFromSmObject(destinationProject.SmObject);
        }

        private bool IsSourceAuthorized(ISmObject sourceObject)
        {
            bool isAuthorized = false;
            short nMech = session.MetaInfo.get_MechanismId("TDM_SECURED_BY");

            // Objects whose class is not managed by the TDM_SECURED_BY mechanism are never treated
            // as authorized.
            if ( sourceObject.SmClass.MechanismManaged(nMech) )
            {
                ISmAuthorizationContexts authorizationContexts = security.GetAuthorizationContextsOfSmObject(sourceObject);

                if ( authorizationContexts != null && authorizationContexts.Count > 0)
                {
                    int i = authorizationContexts.IndexOfById(sourceProjectObject.ClassId, sourceProjectObject.ObjectId);
                    // Authorized only when one of the object's contexts matches the source
                    // project's class id and object id.
                    isAuthorized = i >= 0;
                }
            }
            return isAuthorized;
        }

        internal bool SetDestinationSecurity(ISmObject sourceObject, ISmObject destinationObject)
        {
            ISmBehavior behavior = session.ObjectStore.DefaultBehavior.Clone();
            bool isAuthorized = false;

            // Warnings from the assignment are ignored on a clone, which leaves the store's
            // default behavior unchanged.
            behavior.ConfirmOperations = ConfirmOperationEnum.smmConfirmIgnoreWarnings;

            if (IsSourceAuthorized(sourceObject))
            {
                security.AssignAuthorizationContextEx(destinationObject, destinationAuthorizationContext, behavior);
                isAuthorized = true;
            }
            return isAuthorized;
        }
    }
}
