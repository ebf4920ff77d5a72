/*
 * Declares translating a BomMessage into text, with or without formatting arguments.
 */
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IBomNlsErrorsTranslator
	{
		string Translate(BomMessage bomMessage, params object[] arguments);
		string Translate(BomMessage bomMessage);
	}
}
