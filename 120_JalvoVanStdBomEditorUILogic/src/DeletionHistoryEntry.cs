/*
 * Records the deletion of a link between two nodes as a history entry. It captures the local time
 * at construction and wraps the link in a topology change entity. The icon is looked up once
 * through the base class, and the description is formatted from the link's end nodes on each
 * request.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class DeletionHistoryEntry : BaseChangeHistoryEntry, ITopologyChangeHistoryEntry
    {
        private IChangeEntity entity;
        /// <summary>
        /// Public and static, so changing it affects every entry; {0} is the parent's display value
        /// and {1} the child's.
        /// </summary>
        public static string Message = "Link between {0} and {1} has been deleted";
        private DateTime changeTime; 		
		private ILink link;
        private IIcon icon;
		
        public DeletionHistoryEntry(ILink link, IChangesHistoryIconFactory iconFactory) :
            base(iconFactory)
        {
            changeTime = DateTime.Now;
            this.link = link;
            this.entity = new TopologyChangeEntity(this.link);
            // Called last in the constructor, so every field is set when the base receives this
            // instance.
            this.icon = GetIcon(this);
        }

        public string GetDescription()
        {
			return String.Format(Message, this.link.ParentNode.DisplayValue, this.link.ChildNode.DisplayValue);
        }

        public string GetChangeTime()
        {
            // DateTimeFormat is inherited from the base class.
            return changeTime.ToString(DateTimeFormat);
        }

		public IChangeEntity Entity
		{
			get
			{
				return this.entity;
			}
		}

        public IIcon Icon
        {
            get
            {
                return this.icon;
            }
        }
    }
}
