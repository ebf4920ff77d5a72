/*
 * Declares an internal class named Enums that has no members.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    internal class Enums
    {
    }
}
