/*
 * Builds menu bars from an XML menu definition for a given selection and set of active contexts,
 * then checks which items appear and which are enabled.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using Xunit;

namespace Enterprise.Tests.Part139
{
    public class MenuProviderTests
    {
        /// <summary>
        /// Open needs a single selection, Release needs a multiple selection and the Lifecycle
        /// context, Export is a submenu, and Admin is a second menu.
        /// </summary>
        internal const string Menus =
            "<menus><menu name='Main' text='File'>" +
            "<item name='std.New' text='New' image='new.gif'/>" +
            "<item name='std.Open' text='Open' selection='single' hint='Open the object'/>" +
            "<item name='std.Release' text='Release' context='Lifecycle' selection='multiple'/>" +
            "<item name='Export' text='Export'><item name='std.Pdf' text='PDF'/></item>" +
            "</menu><menu name='Admin' text='Admin'><item name='std.Users' text='Users'/></menu></menus>";

        [Fact]
        public void ViewGetsItsMenuBarsWithTheItemsOfItsContexts()
        {
            VcPlm plm = new VcPlm();
            MenuDataSource source = new MenuDataSource(Menus);
            source.MenuNames.Add("Main");
            ISmMultiObjects selected = plm.Session.ObjectStore.NewMultiObjects();
            selected.AddObject("10", plm.Folder);
            source.SelectedObjects = selected;

            IMenuItemCollection menus = source.GetData();
            // Only menus named in MenuNames are returned. Release is absent while Lifecycle is not
            // active, and Export is no command because it has children.
            Assert.Single(menus);
            Assert.Equal(new[] { "std.New", "std.Open", "Export" }, new[] { menus[0].Children[0].Name, menus[0].Children[1].Name, menus[0].Children[2].Name });
            Assert.Equal(3, menus[0].Children.Count);
            Assert.True(menus[0].Children[1].Enabled);
            Assert.False(menus[0].Children[2].IsCommand);

            source.Contexts.Add("Lifecycle");
            selected.AddObject("10", plm.Insert(10, "NAME", "F2"));
            menus = source.GetData();
            // With two objects selected, Open is disabled, and the active Lifecycle context puts
            // Release, enabled, at index 2.
            Assert.False(menus[0].Children[1].Enabled);
            Assert.True(menus[0].Children[2].Enabled);
            Assert.Equal("std.Release", menus[0].Children[2].Name);
        }
    }
}
