/*
 * Lookup editor settings that show each list entry by its Text field while the editor stores its
 * ID field. Setup must run first: it records the attribute definition that CreateEditor later
 * passes to the reference factory to fill the list, and that the display-text handler uses to turn
 * stored integer IDs into text. SetDefaultValue clears the editor most recently created.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomReferenceToClassEdit : RepositoryItemLookUpEdit, IEditor
    {
        #region Data members.

        private readonly IReferenceFactory referenceFactory;
        
        private BaseEdit ownerEdit;
        private IAttributeDefinition referenceAttributeDefinition;
        #endregion

        #region Ctor.

        public BomReferenceToClassEdit(IReferenceFactory referenceFactory)
        {
            this.referenceFactory = referenceFactory;
            GetNotInListValue += new GetNotInListValueEventHandler(BomReferenceToClassEdit_GetNotInListValue);
            CustomDisplayText += new CustomDisplayTextEventHandler(BomReferenceToClassEdit_CustomDisplayText);
        }

        private void BomReferenceToClassEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is string && (e.Value as string).Equals(string.Empty))
            {
                e.DisplayText = string.Empty;
            }
            // Integer values are resolved through the factory on every display, and a null answer
            // shows as empty; values of other types keep the default text.
            if (e.Value is int)
            {
                
                var res = referenceFactory.GetReferenceDisplayValue( referenceAttributeDefinition, e.Value);
                e.DisplayText = res != null ? res.ToString() : string.Empty;
            }
        }

        #endregion

        #region Event Handlers.

        private static void BomReferenceToClassEdit_GetNotInListValue(object sender, GetNotInListValueEventArgs e)
        {
            // Example: with FieldName ID the value becomes "not in listID", since no separator is
            // added.
            e.Value = "not in list" + e.FieldName;
        }


        #endregion
       
        #region IRepositoryEditor Members        

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {
            TextEditStyle = TextEditStyles.HideTextEditor;
            Columns.Add(new LookUpColumnInfo("Text", 20, string.Empty));
            DisplayMember = "Text";
            ValueMember = "ID";
            referenceAttributeDefinition = attributeDefinition;

        }

        #endregion

        #region IEditSetup Members


        public override BaseEdit CreateEditor()
        {
            // The list is fetched anew for each created editor, so each editor holds the factory's
            // data as it was at creation time.
            DataSource = referenceFactory.GetReferenceList(referenceAttributeDefinition);
            ownerEdit = base.CreateEditor();          
            return ownerEdit;
        }

        public void SetDefaultValue()
        {
            ownerEdit.EditValue = string.Empty; 
        }

        #endregion
    }
}
