/*
 * Extends IBomExceptionDisplayer with a read-only StoredAnswer of type QusetionDisplayerResult.
 */
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Interfaces
{
    public interface IQuestionExceptionDisplayer : IBomExceptionDisplayer
    {
        QusetionDisplayerResult StoredAnswer { get; }
    }
}
