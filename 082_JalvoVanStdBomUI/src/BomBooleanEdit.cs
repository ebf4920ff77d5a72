/*
 * Combo box editor that lists the two static strings and hides its text box, so values come only
 * from the list; Setup ignores the attribute definition.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomBooleanEdit : BomComboBoxEdit
    {
        public static string namYes = "Yes";
        public static string namNo = "No";

        public BomBooleanEdit() : base(false)
        {
            TextEditStyle = TextEditStyles.HideTextEditor;
            Items.AddRange(new object[] { namYes, namNo });
        }
        public override void Setup(IAttributeDefinition attributeDefinition)
        {
           
        }

    }
}
