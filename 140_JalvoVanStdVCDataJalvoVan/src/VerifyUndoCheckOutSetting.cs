/*
 * Builds a read-only confirmation message for undoing a check-out of one object. The constructor
 * makes sure the object's TDM_ID and DESCRIPTION attributes are present and loaded, then forms a
 * display name from them. It picks a parent warning when the object has children, or a plain
 * verify text otherwise.
 */
namespace JalvoVan.Std.VC.Data.JalvoVan
{
    using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using global::JalvoVan.Std.VC.Common;
    using global::JalvoVan.Std.VC.Common.Utilities;
    using System;

    [Serializable]
    internal class VerifyUndoCheckOutSetting : TextOnlyOperationSetting
    {
        internal VerifyUndoCheckOutSetting(ISmObject smObject)
        {
            // Attributes are retrieved again only when one was just added, so nothing is fetched
            // when both headers already exist.
            bool attributesAdded = false;
            if (!smObject.Data.Headers.HeaderExists("TDM_ID"))
            {
                smObject.AddAttributes("TDM_ID");
                attributesAdded = true;
            }
            if (!smObject.Data.Headers.HeaderExists("DESCRIPTION"))
            {
                smObject.AddAttributes("DESCRIPTION");
                attributesAdded = true;
            }
            if (attributesAdded)
            {
                smObject.RetrieveAttributes();
            }
            INlsUtilities utilities = CommonFactory.Instance.CreateNlsUtilities();
            string tdmId = smObject.Data.get_ValueAsString("TDM_ID");
            string description = smObject.Data.get_ValueAsString("DESCRIPTION");
            // For example, TDM_ID "A1" with description "Spec" gives "A1 - Spec", while an empty
            // or null description leaves just "A1".
            string displayName = tdmId;
            if (!string.IsNullOrEmpty(description))
            {
                displayName = tdmId + " - " + description;
            }
            // Any child count above zero selects the warning that the object is referenced as a
            // parent.
            if (smObject.RetrieveChildren(null).Count > 0)
            {
                base.Value = string.Format(utilities.GetVCTranslatedMessage("LBLDOCISPARENT", "'{0}' is referenced as parent in class 'Document Tree'. Do you want to continue?"), displayName);
            }
            else
            {
                base.Value = string.Format(utilities.GetVCTranslatedMessage("LBLVERUNDOCHECKOUT", "Verify Undo Check Out for '{0}'"), displayName);
            }
        }

        public override string Name =>
            "VerifyUndoCheckOut";
    }
}
