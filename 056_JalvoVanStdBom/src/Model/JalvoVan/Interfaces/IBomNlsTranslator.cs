/*
 * Contract mapping a message id to translated text, given a default translation.
 */
namespace JalvoVan.Std.Bom.Model.JalvoVan.Interfaces
{
	public interface IBomNlsTranslator
	{
		string Translate(string messageId, string defaultTranslation);
	}
}
