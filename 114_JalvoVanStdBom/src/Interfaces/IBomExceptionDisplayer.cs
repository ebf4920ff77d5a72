/*
 * Declares a single method that displays a BomException.
 */
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Interfaces
{
    public interface IBomExceptionDisplayer
    {
        void Display( BomException exception );
    }
}
