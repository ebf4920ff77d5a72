/*
 * Implements IExceptionDisplayer by throwing the given text as a BomCopyException rather than
 * showing it.
 */
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class ExceptionDisplayer : IExceptionDisplayer
	{
		public void Show(string exception)
		{
			throw new BomCopyException(exception);
		}
	}
}
