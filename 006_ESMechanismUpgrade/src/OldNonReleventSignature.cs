/*
 * Builds the record for a signature that no longer applies, from the signer name and date already
 * stored on the object. The constructor reads both values, parses the date, and clears
 * ContinueRunningOnSignatures when Util.IsImportSignature accepts the signer. Create does no more
 * than WriteSignatureToMemoField, which puts the SignatureMemo text after the existing
 * AllSignaturesMeanings text in TDMX_ES_DETAILS and saves the object silently.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.ElectronicSignature;

namespace ESMechanismUpgrade
{
    /// <summary>
    /// Signature that is not relevant any more.
    /// The signature details are written to the "TDMX_ES_DETAILS" attribute
    /// as the signer name followed by the sign date and time.
    /// </summary>
    class OldNonReleventSignature : OldFullSignature
    {
        public OldNonReleventSignature(ISmObject onObject, string signerNameAttributeName,
                                         string signDateAttributeName, int signatureNumber) :
                                         base(onObject, signerNameAttributeName, 
                                              signDateAttributeName, signatureNumber)
        {
            SignerFullName = OnObject.Data.get_ValueAsString(signerNameAttributeName);
            // Convert.ToDateTime turns a null string into DateTime.MinValue and throws
            // FormatException on text it cannot parse, so a bad stored date stops construction.
            Date = Convert.ToDateTime(OnObject.Data.get_ValueAsString(signDateAttributeName));
            if (Util.IsImportSignature(SignerFullName) == true)
            {
                ContinueRunningOnSignatures = false;
            }
            else
            {
                ContinueRunningOnSignatures = true;
            }
            
        }

        public override string SignatureMemo
        {
            get
            {  
                // Produces text such as "[jsmith Monday, 3 March 2014 10:15:00]" plus a newline;
                // the date and time formats follow the current culture.
                return 
                    "[" + 
                        SignerFullName + " " +
                        Date.ToLongDateString() + " " +
                        Date.ToLongTimeString() +
                    "]" + 
                    Environment.NewLine;
            }
        }

        protected override void WriteSignatureToMemoField()
        {
            string newSignature = SignatureMemo;
            string prevSignature = AllSignaturesMeanings;
            // Anything already in the field is replaced by the previous meanings text, a newline,
            // then this memo; the memo ends in its own newline.
            OnObject.Data.set_ValueAsString("TDMX_ES_DETAILS", prevSignature + Environment.NewLine + newSignature);
            // Without this update the new attribute value is not saved to the object.
            OnObject.UpdateEx(JalvoVan.Solutions.ElectronicSignature.Globals.Silent);
        }

        public override bool Create()
        {
            // Always returns true; any exception from the write or update goes straight to the
            // caller.
            WriteSignatureToMemoField();
            return true;
        }
        
    }
}
