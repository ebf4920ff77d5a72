/*
 * Records one link replacement for the change history. The constructor takes the local time, keeps
 * both links, wraps the old link as the change entity and gets the icon from the base class.
 * GetDescription fills the message from the new link's parent and both child nodes, and
 * GetChangeTime formats the stored time with the base class's format.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ReplacementHistoryEntry : BaseChangeHistoryEntry, ITopologyChangeHistoryEntry
    {
        /// <summary>
        /// Placeholders are {0} the new link's parent, {1} the old child and {2} the new child;
        /// parent A, old B and new C give "Object B has been replaced by C in A context".
        /// </summary>
        public static string Message = "Object {1} has been replaced by {2} in {0} context";

        readonly IChangeEntity entity;
        private readonly ILink newLink;
        private readonly ILink oldLink;
        private readonly System.DateTime changeTime;
        private readonly IIcon icon;

        public ReplacementHistoryEntry(ILink oldLink, ILink newLink, IChangesHistoryIconFactory iconFactory)
            : base(iconFactory)
        {
            changeTime = System.DateTime.Now;
            this.oldLink = oldLink;
            this.newLink = newLink;
            entity = new TopologyChangeEntity(this.oldLink);
            // GetIcon receives this entry after the time, links and entity are set, and the icon
            // is then kept for the entry's lifetime.
            icon = GetIcon(this);
        }

        public string GetDescription()
        {
            return string.Format(Message, newLink.ParentNode.DisplayValue, oldLink.ChildNode.DisplayValue, newLink.ChildNode.DisplayValue);
        }

        public string GetChangeTime()
        {
            return changeTime.ToString(DateTimeFormat);
        }

        public IChangeEntity Entity { get { return entity; } }

        public IIcon Icon { get { return icon; } }

    }
}
