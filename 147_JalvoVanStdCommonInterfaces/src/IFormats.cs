namespace JalvoVan.Std.Common.Interfaces
{
    /// <summary>
    /// The display formats of the hosting application.
    /// </summary>
    public interface IFormats
    {
        string UnitEffectivityPattern { get; }
        string DateFormat { get; }
    }
}
