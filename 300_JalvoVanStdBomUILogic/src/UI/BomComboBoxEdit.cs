/*
 * A DevExpress repository combo box that acts as an IMaskEditor. The constructor decides whether
 * the user may type, and MaskPattern derives the mask type from the current MaskPatternType. The
 * last editor it created is kept so SetDefaultValue can clear it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>
    /// A drop-down cell editor; with allowCustomValues the user may also type a value (masked by MaskPattern),
    /// otherwise only the listed items can be chosen.
    /// </summary>
    public class BomComboBoxEdit : RepositoryItemComboBox, IMaskEditor
    {
        private MaskPatternType maskPatternType = MaskPatternType.RegEx;
        private BaseEdit ownerEdit;

        public BomComboBoxEdit(bool allowCustomValues)
        {
            TextEditStyle = allowCustomValues ? TextEditStyles.Standard : TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// MaskPatternType is read only when a pattern is assigned, so it must be set first;
        /// changing it later leaves Mask.MaskType as it was. A null or empty pattern turns masking
        /// off, and DateTime maps to MaskType.Simple.
        /// </summary>
        public string MaskPattern
        {
            set
            {
                Mask.MaskType = string.IsNullOrEmpty(value) ? MaskType.None
                    : maskPatternType == MaskPatternType.RegEx ? MaskType.RegEx : MaskType.Simple;
                Mask.EditMask = value;
            }
        }

        public MaskPatternType MaskPatternType
        {
            get { return maskPatternType; }
            set { maskPatternType = value; }
        }

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {
        }

        public override BaseEdit CreateEditor()
        {
            // Only the most recently created editor is kept. SetDefaultValue does nothing until
            // CreateEditor has run.
            ownerEdit = base.CreateEditor();
            return ownerEdit;
        }

        public void SetDefaultValue()
        {
            if (ownerEdit != null) ownerEdit.EditValue = string.Empty;
        }
    }
}
