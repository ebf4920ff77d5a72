namespace JalvoVan.Std.Reports
{
    /// <summary>An entry of a check list (state, class, table kind) that a form binds to.</summary>
    public interface IInfo
    {
        bool Checked { get; set; }
        int Id { get; }
        string Name { get; }
        string Description { get; }
    }
}
