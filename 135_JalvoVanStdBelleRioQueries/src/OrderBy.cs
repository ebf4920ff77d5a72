using System;

namespace JalvoVan.Std.BelleRio.Queries
{
    /// <summary>
    /// One sort item of a WSQueryDefinition: an attribute and its direction.
    /// </summary>
    [Serializable]
    public struct OrderBy
    {
        public string AttributeName;
        public OrderByType Type;
    }

    /// <summary>
    /// One link class an ExpandDefinition follows, and in which direction (Both when unset).
    /// </summary>
    [Serializable]
    public struct LinkTreeDefinition
    {
        public string LinkClassName;
        public LinkDirectionType Direction;
    }
}
