/*
 * Registers action identifiers with display names and looks up a name by its identifier.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IActionIDFactory
	{
		void Add(string Actionid, string ActionName);

		string GetName(string Actionid);
		}
	}
