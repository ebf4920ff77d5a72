/*
 * Carries a checkbox column command to event handlers: a command name, which handlers may
 * overwrite, plus selected items and extra data that are exposed only together through
 * SelectedNodes.
 */
using System;
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	public class TreeGridCheckBoxColumnEventArgs : EventArgs
	{
		public TreeGridCheckBoxColumnEventArgs(string commandName, IDictionary selectedItems, Hashtable extendedDatas)
		{
			this.commandName = commandName;
			this.selectedItems = selectedItems;
			this.extendedDatas = extendedDatas;
		}

		private string commandName;
		public string CommandName
		{
			get
			{
				return commandName;
			}
			set
			{
				commandName = value;
			}
		}

		private IDictionary selectedItems;
		public IEnumerable SelectedNodes
		{
			get
			{
				// Each read builds a new SelectedNodes object from the stored dictionary and
				// hashtable.
				return new SelectedNodes(selectedItems, extendedDatas);
			}
		}

		private Hashtable extendedDatas;
	}
}
