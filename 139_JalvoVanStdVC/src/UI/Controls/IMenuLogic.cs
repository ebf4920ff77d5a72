/*
 * Internal contract for menu logic that links a menu data source to an IMenuView and holds an
 * ILogicState; it repeats IMenu's DataSource, DisplayMenuCommandsOnly and four events, so a menu
 * control can pass them through.
 */
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IMenuLogic
    {
        IMenuDataSource DataSource { get; set; }
        IMenuView MenuView { get; set; }
        ILogicState State { get; set; }
        void Execute(bool useDataSource);
        bool DisplayMenuCommandsOnly { get; set; }
        event DataSourceNeededEventHandler DataSourceNeeded;
        event MenuItemsCreatedEventHandler MenuItemsCreated;
        event CommandEventHandler Command;
        event CommandControlCreatedEventHandler CommandControlCreated;
    }
}
