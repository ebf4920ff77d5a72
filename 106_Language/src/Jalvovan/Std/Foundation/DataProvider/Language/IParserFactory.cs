/*
 * Declares a factory contract with one method that returns an IParser.
 */
namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// IParserFactory
	/// </summary>
	public interface IParserFactory
	{
		IParser CreateParser();
	}
}
