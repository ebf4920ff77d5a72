using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>
    /// The cell editors of the BOM views by attribute type: Yes/No for booleans, a date editor in the
    /// given format for dates, a masked text editor (mask from the mask storage) for the rest.
    /// </summary>
    public class EditorsFactory : IEditorsFactory
    {
        private readonly IMaskStorage maskStorage;
        private readonly string dateFormat;

        public EditorsFactory(IMaskStorage maskStorage, string dateFormat)
        {
            this.maskStorage = maskStorage;
            this.dateFormat = dateFormat;
        }

        public EditorsFactory(ILookupFactory lookupFactory, IReferenceFactory referenceFactory, IMaskStorage maskStorage)
            : this(maskStorage, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)
        {
        }

        public IEditor GetEditor(IAttributeDefinition attributeDefinition)
        {
            IEditor editor;
            switch (attributeDefinition.AttributeType.Type)
            {
                case AttributeTypeEnum.Boolean: editor = new BomBooleanEdit(); break;
                case AttributeTypeEnum.Date: editor = new BomDateEdit(dateFormat); break;
                default: editor = new BomTextEdit(maskStorage); break;
            }
            editor.Setup(attributeDefinition);
            return editor;
        }

        public IMaskEditor GetComboBoxEditor(bool allowCustomValues)
        {
            return new BomComboBoxEdit(allowCustomValues);
        }

        public void Dispose()
        {
        }
    }
}
