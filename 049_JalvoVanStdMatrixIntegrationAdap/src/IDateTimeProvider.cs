/*
 * Supplies the current date through an interface rather than reading the clock directly.
 */
using System;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IDateTimeProvider
    {
        DateTime Today { get; }
    }
}
