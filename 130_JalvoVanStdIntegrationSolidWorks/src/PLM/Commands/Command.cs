/*
 * Base for PLM commands, with an empty post-execution hook that subclasses may override.
 */
namespace JalvoVan.Std.Integration.SolidWorks.PLM.Commands
{
    public abstract class Command
    {
        protected virtual void PostExecute() { }
    }
}
