using System;

namespace JalvoVan.Std.Web.UI.WebControls.Commands
{
	/// <summary>A command of a command bar; a binder that handled it sets Handled.</summary>
	public class CommandEventArgs : EventArgs
	{
		private string commandName;
		private bool handled;

		public CommandEventArgs(string commandName)
		{
			this.commandName = commandName;
		}

		public string CommandName { get { return commandName; } }
		public bool Handled { get { return handled; } set { handled = value; } }
	}

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
