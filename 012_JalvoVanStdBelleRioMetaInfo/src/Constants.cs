/*
 * Shared constants: the class name that NodeTypeFilter always lets through (compared ignoring
 * case) and the logging context for the metainfo trace messages.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Represents the Constants class.
	/// </summary>
    internal sealed class Constants
    {
        internal const string StateClassName = "State";
        internal const int UndefinedClassId = -1;
        internal static readonly Context MetaInfoLoggerContext = new Context("BelleRio.MetaInfo");

        private Constants()
        {
        }
    }
}
