/*
 * Configures a DevExpress text-edit repository item whose input mask comes from an IMaskStorage
 * lookup for an attribute definition. Setup fetches the mask string and passes it to the
 * MaskPattern setter, which maps the current MaskPatternType to a DevExpress mask type.
 * CreateEditor keeps the editor it builds so SetDefaultValue can later clear that editor's value.
 */
using System;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors;

using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.UI
{
    public class BomTextEdit : RepositoryItemTextEdit, IMaskEditor
    {
        private readonly IMaskStorage maskStorage;
        /// <summary>
        /// Set MaskPatternType before MaskPattern, because the setter reads this value when it is
        /// assigned; DateTime maps to a simple mask.
        /// </summary>
        private MaskPatternType maskPatternType=MaskPatternType.DateTime;
        private BaseEdit ownerEdit;

        public string MaskPattern
        {
            set
            {
                // BeginUpdate and EndUpdate batch the mask changes, and the finally block runs
                // EndUpdate even if an assignment throws.
                Mask.BeginUpdate();
                try
                {
                    if (value != string.Empty)
                    {
                        Mask.MaskType = GetDevExpMaskType(maskPatternType);
                        Mask.EditMask = value;
                        Mask.PlaceHolder = ' ';
                    }
                    else
                    {
                        // An empty pattern only turns masking off; EditMask and PlaceHolder keep
                        // their earlier values.
                        Mask.MaskType = MaskType.None;
                    }
                }
                finally
                {
                    Mask.EndUpdate();
                }
            }
        }

        private static MaskType GetDevExpMaskType(MaskPatternType maskPatternType)
        {
            switch(maskPatternType)
            {
                case MaskPatternType.DateTime:      return MaskType.Simple;
                case MaskPatternType.RegEx:         return MaskType.RegEx;
                default:                            return MaskType.Simple;
            }
        }

        public MaskPatternType MaskPatternType
        {
            get { return maskPatternType; }
            set { maskPatternType = value; }
        }

       
        #region IAttributeEditor Members


        public BomTextEdit(IMaskStorage maskStorage)
        {
            this.maskStorage = maskStorage;
        }

        public virtual void Setup(IAttributeDefinition attributeDefinition)
        {
            // With no storage, the current mask stays as it is.
            if(maskStorage != null)
            {
                MaskPattern = maskStorage.GetMask(attributeDefinition);
            }
        }

        public override BaseEdit CreateEditor()
        {
            ownerEdit = base.CreateEditor();
            return ownerEdit;
        }

        #endregion

        public void SetDefaultValue()
        {
            // CreateEditor must have run first, as it is the only place ownerEdit is assigned.
            ownerEdit.EditValue = string.Empty;
        }

    }
}
