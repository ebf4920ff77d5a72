/*
 * Declares the handler type for events that pass a sender and DocumentUpdatedArgs.
 */
using JalvoVan.Std.Integration.Common.Services;

namespace JalvoVan.Std.Integration.Common
{
    public delegate void DocumentUpdatedEventHandler(object sender, DocumentUpdatedArgs args);
}
