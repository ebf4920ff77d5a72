// The message half of the table renderer: what tableAction() and the selection input post back.
//   <table>&Selection = encoded keys (rows) or <column>-<encoded key> (cell)
//   <table> = Go/<first line> | Sort/<column> | Link/<column>-<encoded key>
using com.quavanex.catjdialog;

namespace com.quavanex.catjdialog.catjdghtml
{
	public partial class CATTable_html
	{
		/// <summary>The cell of an encodeCell string: column-encoded key.</summary>
		private static CATCellSelection decodeCell(string iEncoded)
		{
			int dash = iEncoded.IndexOf('-');
			return new CATCellSelection(CATHTMLUtilities.decodeID(iEncoded.Substring(dash + 1)), int.Parse(iEncoded.Substring(0, dash)));
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
			if (iMessage == null)
				return;
			CATTable table = (CATTable)iDialog;
			if ("Selection".Equals(iMessageEx))
			{
				if (table.getSelectionMode() == CATTable.SINGLE_SELECT_CELL)
				{
					if (iMessage.IndexOf('-') > 0)
					{
						CATCellSelection cell = decodeCell(iMessage);
						table._internalSetSelection(iNotifications, cell._key, cell._column);
					}
				}
				else if (table.getSelectionMode() != CATTable.NO_SELECT)
					table._internalSetSelectedKeys(iNotifications, CATHTMLUtilities.decodeIDArray(iMessage));
				return;
			}
			if (iMessageEx != null || iMessage.IndexOf('/') < 0)
				return;
			string action = iMessage.Substring(0, iMessage.IndexOf('/'));
			string arg = iMessage.Substring(action.Length + 1);
			if (action == "Go")
				table._internalSetFirstLine(iNotifications, int.Parse(arg));
			else if (action == "Sort")
				table._internalSort(iNotifications, int.Parse(arg));
			else if (action == "Link" && arg.IndexOf('-') > 0)
			{
				CATCellSelection cell = decodeCell(arg);
				table._internalSetSelection(iNotifications, cell._key, cell._column);
				iNotifications.add(table, table.getCellActionNotification());
			}
		}
	}
}
