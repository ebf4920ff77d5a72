using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
	/// <summary>
	/// Factory for the different Editors of the BomMultiDisplayAttribute.
	/// </summary>
	public class BOMEditorDisplayAttributeDefinitionFactory : DisplayAttributeDefinitionFactory, IBOMEditorDisplayAttributeDefinitionFactory
	{
        /// <summary>
        /// Default masked string
        /// </summary>
        public const string defaultMaskStringSeparator = "/";


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="editorsFactory">factory of the editors</param>
        /// <param name="translator">translator</param>
        public BOMEditorDisplayAttributeDefinitionFactory(IEditorsFactory editorsFactory,ITranslator translator):base(editorsFactory,translator)
        {
        }

        #region IBOMEditorDisplayAttributeDefinitionFactory Members
        /// <summary>
        /// Creates a masked attribute, This is a special version of
        /// Masked attribute with different comboboxEditor.
        /// </summary>
        /// <param name="nodeType">nodeType to check</param>
        /// <returns>a masked attribute</returns>
        public IMaskedDisplayAttributeDefinition GetMaskedAttribute(INodeType nodeType)
        {
            IEditor editor = editorsFactory.GetComboBoxEditor(true);
            MaskedDisplayAttributeDefinition maskedAttribute = new MaskedDisplayAttributeDefinition(editor);
            // nodeType must not be null, since its PrimaryAttributeDefinitions is read here. Only
            // the primary-key attributes are gathered, each paired with the primary-key validator.
            IDisplayAttributeDefinitionCollection defs =
                base.GetDisplayAttributesInternal(nodeType, base.PrimaryKeyValidatorDelegate, nodeType.PrimaryAttributeDefinitions);
            // The key parts are joined in the order the collection gives them, so two key
            // attributes with values "10" and "7" are shown and edited as "10/7". The separator is
            // a public constant, so changing it changes every masked value.
            maskedAttribute.AddDefinitionRange(defs, defaultMaskStringSeparator);
           return maskedAttribute;
        }

        #endregion

    }
}
