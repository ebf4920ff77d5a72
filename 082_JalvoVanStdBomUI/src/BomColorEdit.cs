using DevExpress.Accessibility;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using JalvoVan.Std.Bom.UI;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>
    /// Represents a class allowing you to overload the default behavior and appearance of an editor with this type. 
    /// <seealso cref="DevExpress.XtraEditors.Repository.RepositoryItem"/>
    /// <seealso cref="DevExpress.XtraEditors.BaseEdit"/>
    /// </summary>
    public class BomColorEdit : ColorEdit
    {
        /// <summary>
        /// Gets a value containing basic information about an editor.
        /// </summary>
        protected override EditorClassInfo EditorClassInfo
        {
            // Keeps the registered editor name "ColorEdit" but uses BomRepositoryColorEdit as the
            // repository type, so this editor's properties get the text-free color display.
            get { return new EditorClassInfo("ColorEdit", typeof(ColorEdit), typeof(BomRepositoryColorEdit), typeof(ColorEditViewInfo), new ColorEditPainter(), true, EditImageIndexes.ColorEdit, typeof(PopupEditAccessible)); }
        }
    }
}
