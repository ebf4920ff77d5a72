/*
 * Memo editor settings whose SetDefaultValue clears the text of the editor most recently returned
 * by CreateEditor; Setup ignores the attribute definition.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomMemoEdit : RepositoryItemMemoExEdit, IEditor
    {
        #region Data members.
        private BaseEdit ownerEdit;
        #endregion
        #region IAttributeEditor Members

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {
            
        }
        #endregion        

        #region IEditSetup Members


        public override BaseEdit CreateEditor()
        {
            ownerEdit = base.CreateEditor();
          
            return ownerEdit;
        }

        public void SetDefaultValue()
        {
            // Only the latest created editor is cleared, and CreateEditor must have run before
            // this call.
            ownerEdit.EditValue = string.Empty; ;
        }

        #endregion
    }
}
