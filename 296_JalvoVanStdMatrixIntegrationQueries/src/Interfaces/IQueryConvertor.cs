namespace JalvoVan.Std.MatrixIntegration.Queries.Interfaces
{
    /// <summary>Turns a request into the query definitions that answer it.</summary>
    public interface IQueryConvertor
    {
        BasicQueryDefinition[] Convert();
    }
}
