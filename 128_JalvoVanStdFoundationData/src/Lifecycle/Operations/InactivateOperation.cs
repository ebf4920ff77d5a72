/*
 * The inactivate lifecycle operation, described entirely by fixed values: its code, a
 * part-operation direction, no file management, and a set of related operation codes.
 */
namespace JalvoVan.Std.Foundation.Data.Lifecycle.Operations
{
	public class InactivateOperation : ILifecycleOperation
	{
        #region ILifecycleOperation Members

        public ILifecycleOperationCollection GetRelatedOperations()
        {
            // A new collection is built on each call, so a caller's changes never reach later
            // calls; it holds this operation's own code plus NoOperation.
            ILifecycleOperationCollection coll = new LifecycleOperationCollection();
            coll.Add(LifecycleOperationCode.Inactivate);
            coll.Add(LifecycleOperationCode.NoOperation);
            return coll;
        }

        public LifecycleOperationCode Code
        {
            get { return LifecycleOperationCode.Inactivate; }
        }

        public LifecycleOperationDirection Direction
        {
            get { return LifecycleOperationDirection.PartOperation; }
        }

        public bool FileManaged
        {
            get { return false; }
        }
        #endregion
    }
}
