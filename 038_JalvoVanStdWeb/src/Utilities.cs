using JalvoVan.Std.Interop.JalvoVan.SmartMenu;

namespace JalvoVan.Std.Web
{
	/// <summary>Helpers of the pages' command bars.</summary>
	public class Utilities
	{
		/// <summary>Adds a command (id, text, image) to the command bar's fixed items at the given position.</summary>
		public static void AddHardCodedMenuItem(ISmMenuItems items, ISmMenuCommands commands, int position, string commandId, string text, string image)
		{
			items.Insert(position, commands.Add(commandId, text, image));
		}

		/// <summary>The text cut to the given length, ending in "..." when cut.</summary>
		public static string GetShortText(string text, int length)
		{
			return text == null || text.Length <= length ? text : text.Substring(0, length) + "...";
		}
	}
}
