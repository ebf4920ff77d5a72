/*
 * Records one attribute change on a node for the change history. The constructor captures the
 * local time, wraps the node in an AttributeChangeEntity, keeps the key with its old and new
 * values, and resolves the icon once.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class ModificationHistoryEntry : BaseChangeHistoryEntry, IChangeHistoryEntry
	{
		/// <summary>
		/// This field is static, so changing it affects every entry. GetDescription fills {0}, {1}
		/// and {2} with the key, the old value and the new value, so Qty changed from 1 to 2 reads
		/// [Qty] has been changed from [1] to [2].
		/// </summary>
		public static string Message = "[{0}] has been changed from [{1}] to [{2}]" ;

		private IChangeEntity entity;
		private readonly string key;
		private readonly object value;
		private readonly object newValue;
		private DateTime changeTime;
		private IIcon icon;

		public ModificationHistoryEntry(INode node, string key, object value, object newValue, IChangesHistoryIconFactory iconFactory):base(iconFactory)
		{
			this.changeTime = DateTime.Now;
			this.entity = new AttributeChangeEntity(node);
			this.key = key;
			this.value = value;
			this.newValue = newValue;
			this.icon = GetIcon(this);
		}

		public string GetDescription()
		{
			return string.Format(Message, this.key, this.value, this.newValue);
		}

		public string GetChangeTime()
		{
			return this.changeTime.ToString(DateTimeFormat);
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
