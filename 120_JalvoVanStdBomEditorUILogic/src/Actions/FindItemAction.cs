using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The find item action class.
    /// </summary>
    public class FindItemAction : IAction
    {
        #region Class members
        private const string FindItemCommand = "stdFindItem";
        #endregion

        #region Instance members
        /// <summary>
        /// All find behaviour lives in this object; the action only starts it.
        /// </summary>
        private readonly IFindItemLogic findItemLogic;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="FindItemAction" /> instance.
        /// </summary>
        /// <param name="findItemLogic">The find item logic object.</param>
        public FindItemAction(IFindItemLogic findItemLogic)
        {
            this.findItemLogic = findItemLogic;
        }
        #endregion

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>The action id.</returns>
        public static string GetActionID()
        {
            return FindItemCommand;
        }

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public string ID
        {
            get { return GetActionID(); }
        }
        #endregion

        #region IAction Members

        /// <summary>
        /// Activates the command action.
        /// </summary>
        public void Execute()
        {
            findItemLogic.Activate();
        }

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public bool AllowOperation()
        {
            // Finding needs no selection, so the action is always enabled.
            return true;
        }

        #endregion
    }
}
