using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// A base context action class.
    /// </summary>
    public abstract class BaseContextAction : IContextAction
    {
        #region Instance members
        /// <summary>
        /// Every read of Selection asks this manager again, so each access can see a different
        /// selection if it changes between reads.
        /// </summary>
        private readonly ISelectionManager selectionManager;
        #endregion

        #region Public members

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public abstract string ID { get; }

        /// <summary>
        /// Activates the command action.
        /// </summary>
        public abstract void Execute();

        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="BaseContextAction"/> instance.
        /// </summary>
        /// <param name="selectionManager">The selection manager.</param>
        public BaseContextAction(ISelectionManager selectionManager)
        {
            this.selectionManager = selectionManager;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Returns the nodes that are currently selected in the tree.
        /// </summary>
        public INode[] Selection
        {
            get
            {
                // Not cached: callers that need a consistent view copy the result into a local
                // first, as AllowOperation does.
                return selectionManager.GetSelection();
            }
        }

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public virtual bool AllowOperation()
        {
            var selection = Selection;
            // A null or empty selection disables every action that relies on this base check.
            return selection != null && selection.Length > 0;
        }

        #endregion
    }
}
