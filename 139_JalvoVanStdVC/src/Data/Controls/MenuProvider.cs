using System;
using System.Collections.Generic;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
    [Serializable]
    internal class MenuItem : IMenuItem
    {
        private readonly MenuItemCollection m_children = new MenuItemCollection();

        public MenuItem() { Enabled = true; }
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public bool Enabled { get; set; }
        public int Position { get; set; }
        public bool IsCommand { get; set; }
        public IControlInfo CommandControl { get; set; }
        public IMenuItemCollection Children { get { return m_children; } }
        internal string Context { get; set; }
        internal string Selection { get; set; }
    }

    [Serializable]
    internal class MenuItemCollection : List<IMenuItem>, IMenuItemCollection { }

    /// <summary>
    /// Menus read from their XML definition:
    /// &lt;menus&gt;&lt;menu name="" text=""&gt;&lt;item name="" text="" image="" hint="" context="" selection="none|single|multiple"&gt;...
    /// Items nest; an item without children is a command. For a view, only the menu bars asked for
    /// are given, with the items of the current contexts (an item without context is always there),
    /// enabled when the selection suits them (single: one object, multiple: at least one).
    /// </summary>
    internal class MenuProvider : IMenuProvider
    {
        private readonly string m_data;

        internal MenuProvider(string data) { m_data = data; }

        /// <summary>
        /// The XML is parsed again on every call. The filtering done by the other overload
        /// therefore changes a fresh tree, and m_data itself never changes.
        /// </summary>
        public IMenuItemCollection GetMenus(string dataXml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(dataXml);
            MenuItemCollection menus = new MenuItemCollection();
            foreach (XmlElement menu in document.DocumentElement.SelectNodes("menu"))
            {
                menus.Add(Read(menu, menus.Count));
            }
            return menus;
        }

        public IMenuItemCollection GetMenus(ISmMultiObjects selectedObjects, string productName, IList<string> smMenuContexts, IList<string> menuBarNamesList, string viewName)
        {
            int selected = 0;
            // A null selection counts as none. The count covers the objects of every list
            // together, so two lists of one object each make 2.
            for (int i = 0; selectedObjects != null && i < selectedObjects.Count; i++)
            {
                selected += selectedObjects[i].Count;
            }
            MenuItemCollection menus = new MenuItemCollection();
            foreach (IMenuItem menu in GetMenus(m_data))
            {
                // A null or empty list of names keeps every menu bar. Only the items below a bar
                // are filtered, never the bar itself.
                if (menuBarNamesList == null || menuBarNamesList.Count == 0 || menuBarNamesList.Contains(menu.Name))
                {
                    Filter(menu.Children, smMenuContexts, selected);
                    menus.Add(menu);
                }
            }
            return menus;
        }

        private static void Filter(IMenuItemCollection items, IList<string> contexts, int selected)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited. Items must be
            // MenuItem, as Read makes them.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                MenuItem item = (MenuItem)items[i];
                // An absent attribute reads as empty, so an item without context stays whatever
                // the current contexts are. With null contexts, every item that has a context
                // goes, children included.
                if (!string.IsNullOrEmpty(item.Context) && (contexts == null || !contexts.Contains(item.Context)))
                {
                    items.RemoveAt(i);
                    continue;
                }
                // With 3 objects selected, single items are disabled and multiple items enabled.
                // Any other selection value leaves the item enabled.
                item.Enabled = item.Selection == "single" ? selected == 1 : item.Selection == "multiple" ? selected > 0 : true;
                Filter(item.Children, contexts, selected);
            }
        }

        /// <summary>
        /// Position is the index among siblings, counted before the item is added.
        /// </summary>
        private static MenuItem Read(XmlElement element, int position)
        {
            MenuItem item = new MenuItem
            {
                Name = element.GetAttribute("name"),
                Text = element.GetAttribute("text"),
                ImageUrl = element.GetAttribute("image"),
                Hint = element.GetAttribute("hint"),
                Context = element.GetAttribute("context"),
                Selection = element.GetAttribute("selection"),
                Position = position
            };
            foreach (XmlElement child in element.SelectNodes("item"))
            {
                item.Children.Add(Read(child, item.Children.Count));
            }
            item.IsCommand = item.Children.Count == 0;
            return item;
        }
    }

    internal class MenuProviderFactory : IMenuProviderFactory
    {
        public IMenuProvider CreateMenuProvider(string data) { return new MenuProvider(data); }
    }

    /// <summary>The menus (or toolbar) of a view: the named menu bars of the provider's definition, then the custom menus.</summary>
    public class MenuDataSource : IMenuDataSource
    {
        private readonly List<string> m_menuNames = new List<string>();
        private readonly List<string> m_contexts = new List<string>();
        private readonly MenuItemCollection m_customMenus = new MenuItemCollection();
        private readonly IMenuProvider m_provider;

        public MenuDataSource(string menusXml)
        {
            m_provider = new MenuProviderFactory().CreateMenuProvider(menusXml);
        }

        public IList<string> MenuNames { get { return m_menuNames; } }
        public IList<string> Contexts { get { return m_contexts; } }
        public IMenuItemCollection CustomMenus { get { return m_customMenus; } }
        public string ProductName { get; set; }
        public string TranslationNamespaceUri { get; set; }
        public ISmMultiObjects SelectedObjects { get; set; }
        public string ViewName { get; set; }

        public IMenuItemCollection GetData()
        {
            IMenuItemCollection menus = m_provider.GetMenus(SelectedObjects, ProductName, m_contexts, m_menuNames, ViewName);
            // Custom menus go after the provider's and are not filtered by context or selection.
            foreach (IMenuItem menu in m_customMenus)
            {
                menus.Add(menu);
            }
            return menus;
        }
    }
}
