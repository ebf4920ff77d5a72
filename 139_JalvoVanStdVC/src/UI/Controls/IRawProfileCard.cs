using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// This interface exposes properties and methods for raw profile card control.
    /// </summary>
    public interface IRawProfileCard
    {
        /// <summary>
        /// Gets the attached objects grid control which is embedded into the profile card.
        /// </summary>
        IAttachedObjectsGrid AttachedObjectsGrid
        {
            // Only a getter is declared, so callers may configure the embedded grid but never
            // replace it.
            get;
        }

        /// <summary>
        /// Gets the tasks grid control which is embedded into the profile card.
        /// </summary>
        ITasksGrid TasksGrid
        {
            // Read-only like the attached objects grid; the card owns the tasks grid instance.
            get;
        }

        
    }
}
