/*
 * Date editor settings that show values in the date format given at construction and can put
 * today's date into the editor they last created.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomDateEdit : RepositoryItemDateEdit, IEditor
    {
        #region Data members.

        private string dateFormat;
        private DateEdit ownerEdit;
        #endregion
 

        #region Ctor.

        public BomDateEdit(string dateFormat)
        {
            this.dateFormat = dateFormat;
            InitEditor();
        }


        #endregion

        #region Init.

        private void InitEditor()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = dateFormat;
        }


        public override DevExpress.XtraEditors.BaseEdit CreateEditor()
        {
            // Kept so SetDefaultValue has an editor to write to; if several editors are created,
            // only the latest one is kept.
            ownerEdit = (DateEdit) base.CreateEditor();
            return ownerEdit;
        }

        #endregion

        #region IAttributeEditor Members

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {

        }

        public void SetDefaultValue()
        {
            // Needs CreateEditor to have run first; before that ownerEdit is null.
            ownerEdit.DateTime = System.DateTime.Today; 
        }

        #endregion
    }
}
