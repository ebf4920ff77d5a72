/*
 * Handles a signature marked non-relevant. Nothing is created in the new mechanism: Create only
 * appends a bracketed line with the signer name and the long date and time to the existing
 * TDMX_ES_DETAILS memo, then saves the object. Continue-running is false when Util classifies the
 * signer as an import signature.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    class OldNonReleventSignature : OldFullSignature
    {
        public OldNonReleventSignature(ISmObject onObject, string signerNameAttributeName, string signDateAttributeName, int signatureNumber)
            : base(onObject, signerNameAttributeName, signDateAttributeName, signatureNumber)
        {
            SignerFullName= OnObject.Data.get_ValueAsString(signerNameAttributeName);
            Date = Convert.ToDateTime(OnObject.Data.get_ValueAsString(signDateAttributeName));
            ContinueRunningOnSignatures = !Util.IsImportSignature(SignerFullName);
        }

        public override string SignatureMemo
        {
            get
            {
                return "[" + SignerFullName + " " + Date.ToLongDateString() + " " + Date.ToLongTimeString()+ "]" + Environment.NewLine;
            }
        }

        protected override void WriteSignatureToMemoField()
        {
            string signatureMemo = SignatureMemo;
            string allMeanings = this.AllSignaturesMeanings;
            // Appends after the whole existing memo with a line break between, giving '...old
            // text' + newline + '[<signer> <long date> <long time>]' + newline.
            OnObject.Data.set_ValueAsString("TDMX_ES_DETAILS", allMeanings + Environment.NewLine + signatureMemo);
            OnObject.UpdateEx(this.Util.Silent);
        }

        public override bool Create()
        {
            WriteSignatureToMemoField();
            return true;
        }
    }
}
