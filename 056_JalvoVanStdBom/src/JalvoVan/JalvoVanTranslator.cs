using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanTranslator : ITranslator
    {
        #region ITranslator Members

        /// <summary>
        /// Returns the store attribute's external name. The node type is ignored, and the
        /// definition must be a JalvoVanAttributeDefinition or the cast throws.
        /// </summary>
        public string GetAttributeDisplayName(IAttributeDefinition attributeDefinition, INodeType nodeType)
        {
            JalvoVanAttributeDefinition def = (JalvoVanAttributeDefinition)attributeDefinition;
            return def.SmAttribute.ExternalName;

        }



        #endregion
    }
}
