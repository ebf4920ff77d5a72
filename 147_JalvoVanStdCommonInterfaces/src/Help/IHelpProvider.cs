namespace JalvoVan.Std.Common.Interfaces.Help
{
    /// <summary>
    /// Opens the help of a context.
    /// </summary>
    public interface IHelpProvider
    {
        void OpenHelp(string helpContext);
    }
}
