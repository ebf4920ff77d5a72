/*
 * Serializable value type naming a source object and class, an expansion depth, attribute names
 * and link trees; both array fields start out null.
 */
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.BelleRio.Queries.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using System;

namespace JalvoVan.Std.BelleRio.Queries
{
    #region Structs

    [Serializable]
    public struct ExpandDefinition
    {
        public int SourceObjectID;
        public int SourceClassID;
        public int ExpandLevel;
        public string[] AttributeNames;
        public LinkTreeDefinition[] LinkTreeDefinitions;
    }

    #endregion
}
