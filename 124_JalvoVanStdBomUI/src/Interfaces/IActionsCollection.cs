using System.Collections;

using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    /// <summary>
    /// Represent a collection of an IContextActions
    /// </summary>
    public interface IActionsCollection : IEnumerable
    {
        /// <summary>
        /// Finds the IContextActions by its actionName
        /// </summary>
        IContextAction FindAction(string actionName);

        /// <summary>
        /// Add a new IContextAction
        /// </summary>
        void Add(IContextAction action);
    }
}
