/*
 * Describes one menu entry: an item name, a command name, a caption, a command type and whether it
 * opens a submenu. Everything except MenuItems is fixed at construction.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public class MenuItem : IMenuItem
    {

        string mniName;
        string cmdName;
        string cmdCaption;
        bool isSubMenu;
        long cmdType;
        List<IMenuItem> menuItems;



        public MenuItem(string mniName, bool isSubMenu, string cmdName, string cmdCaption, long cmdType)
        {
            this.mniName = mniName;
            this.cmdType = cmdType;
            this.isSubMenu = isSubMenu;
            this.cmdCaption = cmdCaption;
            this.cmdName = cmdName;
            // Child items start as null rather than an empty list, so code walking a submenu must
            // check for null or assign a list first.
            this.menuItems = null;
        }

        public string MniName
        {
            get
            {
                return this.mniName;
            }
        }
     
        public string CmdName
        {
            get
            {
                return this.cmdName;
            }
        }

        public string CmdCaption
        {
            get
            {
                return this.cmdCaption;
            }
        }


        public bool IsSubMenu
        {
            get
            {
                return this.isSubMenu;
            }
        }

        public long CmdType
        {
            get
            {
                return this.cmdType;
            }
        }

        /// <summary>
        /// Get and set work on the same list reference with no copy, so changes made through the
        /// getter are seen by every holder.
        /// </summary>
        public List<IMenuItem> MenuItems
        {
            get
            {
                return this.menuItems;
            }

            set
            {
                this.menuItems = value;
            }
        }


    }
}
