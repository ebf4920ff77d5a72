using System.Collections;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
    /// <summary>
    /// The system, public and private navigation views of a user.
    /// </summary>
    public interface INavaigationViews
    {
        IViewCollection SystemViews { get; set; }
        IViewCollection PublicViews { get; set; }
        IViewCollection PrivateViews { get; set; }
    }

    /// <summary>
    /// Loads and keeps the navigation views.
    /// </summary>
    public interface INavigationManager
    {
    }

    /// <summary>
    /// A navigation view: the links it shows from an object.
    /// </summary>
    public interface IView
    {
        string Id { get; }
        string Name { get; }
        ILinkDisplayInfoCollection Links { get; }
    }

    /// <summary>
    /// A link shown by a view, with its direction.
    /// </summary>
    public interface ILinkDisplayInfo
    {
        short LinkClassId { get; set; }
        Direction LinkDirection { get; set; }
    }

    /// <summary>
    /// Orders views by name.
    /// </summary>
    public class ViewNameAscendingComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((IView)x).Name, ((IView)y).Name);
        }
    }
}
