namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Schema item for a lifecycle policy. It maps each SM state name to the name exposed in the
    /// schema.
    /// </summary>
    public interface ISchemaPolicy : ISchemaItem
    {
        /// <summary>
        /// Return mapped state name
        /// </summary>
        /// <param name="stateSmName">State sm name</param>
        /// <returns>State mapped name</returns>
        string GetStateMappedName(string stateSmName);
    }
}
