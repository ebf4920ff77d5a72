/*
 * One row of the tree view. It holds a path, a unique id, an index, class and state icons, the
 * display node behind it, expanded and was-expanded flags, and a free Tag object.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewNode.
    /// </summary>
    public interface ITreeViewNode
    {
        #region Properties

        string Path
        {
            get;
        }

        object Tag
        {
            get;
            set;
        }

        IIcon ClassIcon
        {
            get;
        }

        IIcon StateIcon
        {
            get;
        }

        int Index
        {
            get;
            set;
        }

        string UniqueID
        {
            get;
        }

        IDisplayNode DisplayNode
        {
            get;
        }

        bool Expanded
        {
            get;
            set;
        }

        /// <summary>
        /// This flag is set separately from Expanded, so the two values can differ.
        /// </summary>
        bool WasExpanded
        {
            get;
            set;
        }
        #endregion Properties
    }
}
