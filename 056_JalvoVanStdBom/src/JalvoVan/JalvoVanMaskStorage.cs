/*
 * Supplies the input mask for an attribute: the two unit effectivity attributes get the shared
 * unit effectivity pattern, and every other attribute goes to a BomMaskStorage built on the same
 * formats.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Common.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanMaskStorage : IMaskStorage
    {
        private readonly BomMaskStorage maskStorage;
        private readonly IFormats formats;

        public JalvoVanMaskStorage(IFormats formats)
        {
            this.formats = formats;
            maskStorage = new BomMaskStorage(formats);
        }

        public string GetMask(IAttributeDefinition attributeDefinition)
        {
            // Names are matched exactly and case-sensitively, so any other spelling falls through
            // to the general storage.
            if (attributeDefinition.Name == "TDM_UNIT_EFFECTIVITY_START" ||
                attributeDefinition.Name == "TDM_UNIT_EFFECTIVITY_END")
            {
                return formats.UnitEffectivityPattern;
            }
            return maskStorage.GetMask(attributeDefinition);
        }
    }
}
