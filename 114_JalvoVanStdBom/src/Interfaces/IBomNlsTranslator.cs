/*
 * Declares translating a message id into text, given a default translation.
 */
using System;

namespace JalvoVan.Std.Bom.Interfaces
{
    public interface IBomNlsTranslator
    {
        String Translate(String messageId, String defaultTranslation);
    }
}
