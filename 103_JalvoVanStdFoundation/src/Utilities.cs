/*
 * Tells whether a string is null or has zero length.
 */
namespace JalvoVan.Std.Foundation
{
	public class Utilities
	{
		public static bool IsStringNullOrEmpty(string value)
		{
			return value == null || value.Length == 0;
		}
	}
}
