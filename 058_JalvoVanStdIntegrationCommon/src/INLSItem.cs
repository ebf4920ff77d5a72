/*
 * Bundles a lookup key with its caption and hint text.
 */
namespace JalvoVan.Std.Integration.Common
{
	public interface INLSItem
	{
		string Key{get;}
		string Caption{get;}
		string Hint{get;}
    }
}
