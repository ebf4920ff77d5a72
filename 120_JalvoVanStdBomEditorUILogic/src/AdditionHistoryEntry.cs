/*
 * Records the creation of one link as a change-history entry. It captures the local time of
 * construction, a topology change entity for the link, and an icon from the shared factory.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class AdditionHistoryEntry : BaseChangeHistoryEntry, ITopologyChangeHistoryEntry
    {
        /// <summary>
        /// Public and static, so changing it alters the description of every entry. Placeholder {0}
        /// receives the parent's display value and {1} the child's.
        /// </summary>
        public static String Message = "New link has been created between {0} and {1}";

        private IChangeEntity entity;
        private DateTime changeTime;
        private ILink link;
        private IIcon icon;

        public AdditionHistoryEntry(ILink link, IChangesHistoryIconFactory iconFactory)
            : base(iconFactory)
        {
            changeTime = DateTime.Now;
            this.link = link;
            this.entity = new TopologyChangeEntity(link);
            // Runs last so that the link and the entity are already set when the icon factory
            // receives this entry.
            this.icon = GetIcon(this);
        }

        public String GetDescription()
        {
            return string.Format(Message, link.ParentNode.DisplayValue, link.ChildNode.DisplayValue);
        }

        public String GetChangeTime()
        {
            return
                changeTime.ToString(DateTimeFormat);
        }

        public IChangeEntity Entity
        {
            get { return entity; }
        }

        public IIcon Icon
        {
            get { return icon; }
        }

    }
}
