/*
 * Parameterless, void-returning delegate for a processor run routine.
 */
namespace JalvoVan.Std.Bom.Copy.Thread
{
    public delegate void ProcessorRunFunction();
}
