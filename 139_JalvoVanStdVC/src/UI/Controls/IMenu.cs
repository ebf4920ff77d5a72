using JalvoVan.Std.VC.Data.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the base operations performed on a control that supports the menu capability.
    /// </summary>
    public interface IMenu : IMenuStyle, IDataBoundControl, ICommonStyle
    {
        /// <summary>
        /// Gets or sets the menu data source.
        /// </summary>
        IMenuDataSource DataSource { get; set; }

        /// <summary>
        /// Gets or sets whether to display menu commands only.
        /// </summary>
        /// <value><c>true</c> if to display menu commands only; otherwise <c>false</c>.</value>
        bool DisplayMenuCommandsOnly { get; set; }

        /// <summary>
        /// Gets or sets the client menu item open event handler.
        /// </summary>
        string ClientMenuItemOpen { get; set; }

        /// <summary>
        /// Gets or sets the client menu item click event handler.
        /// </summary>
        string ClientMenuItemClick { get; set; }

        /// <summary>
        /// Occurs when a data source is needed to the control.
        /// </summary>
        event DataSourceNeededEventHandler DataSourceNeeded;

        /// <summary>
        /// Occurs when a command event is fired. A command event can occur when a menu (or sub-menu) item is clicked.
        /// </summary>
        event CommandEventHandler Command;

        /// <summary>
        /// Occurs after menu item(s) are created and before the menu (or sub-menu) is displayed.
        /// </summary>
        event MenuItemsCreatedEventHandler MenuItemsCreated;

        /// <summary>
        /// Occurs when a new command control is created.
        /// </summary>
        event CommandControlCreatedEventHandler CommandControlCreated;
    }
}
