using System.Collections;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The copy action class.
    /// </summary>
    public class CopyAction : BaseContextAction
    {
        #region Class members
        private const string CopyCommand = "mniCopy";
        #endregion

        #region Instance members
        private readonly IClipboard clipboard;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="CopyAction" /> instance.
        /// </summary>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="clipboard">The clipboard.</param>
        public CopyAction(ISelectionManager selectionManager, IClipboard clipboard)
            : base(selectionManager)
        {
            this.clipboard = clipboard;
        }
        #endregion

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>the action id.</returns>
        public static string GetActionID()
        {
            return CopyCommand;
        }

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(); }
        }
        #endregion

        #region Public members

        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            var selection = Selection;
            var copyNodes = new ArrayList();
            // AllowOperation is inherited, so any non-empty selection can be copied, links and
            // items mixed.
            foreach (INode node in selection)
            {
                // Copying a link puts its child item on the clipboard, not the link itself.
                if (node is ILink)
                {
                    copyNodes.Add(((ILink) node).ChildNode);
                }
                else
                {
                    copyNodes.Add(node);
                }
            }

            // Replaces the clipboard contents, keeping selection order; duplicates are kept if two
            // links share a child.
            clipboard.SetNodes((INode[]) copyNodes.ToArray(typeof (INode)));
        }

        #endregion
    }
}
