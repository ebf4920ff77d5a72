/*
 * Specializes the base node retriever by always handing it the reverse link direction, along with
 * the given link node type, query factory and storage.
 */
namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
	using global::JalvoVan.Std.Bom.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    public class JalvoVanReverseNodeRetriever : JalvoVanNodeRetriever
    {
        /// <summary>
        /// Callers cannot choose a direction here; LinkDirectionEnum.Reverse is fixed, so only the
        /// three injected dependencies vary.
        /// </summary>
        public JalvoVanReverseNodeRetriever(
            ILinkNodeType linkNodeType,
            IQueryDefinitionFactory queryDefinitionFactory,
            INodesStorage storage)
            : base(
                linkNodeType,
                queryDefinitionFactory,
                storage,
                LinkDirectionEnum.Reverse)
        {
        }
    }
}
