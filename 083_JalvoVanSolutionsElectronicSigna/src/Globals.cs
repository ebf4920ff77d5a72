// Electronic-signature core (missing from the checkout, written from its callers in 006/041/083):
// the session the signature code works on, its silent behaviour, the field names of the
// "Admin Setting" class and the name of the signature script run by flow nodes.
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public static class Globals
    {
        public const string ES_SCRIPT = "ESignature_ES_IsAllSigned";
        public const string ES_SIGNATURE_CLASS = "TDMX Signature";
        public const string ADMIN_SETTING_CLASS = "Admin Setting";
        public const string VBS_SECTION = "SECTION";
        public const string VBS_SUBJECT = "SUBJECT";
        public const string VBS_VALUE_1 = "VALUE_1";
        public const string VBS_VALUE_2 = "VALUE_2";
        public const string VBS_VALUE_3 = "VALUE_3";
        public const string VBS_VALUE_4 = "VALUE_4";
        public const string VBS_LONG_VALUE = "LONG_VALUE";

        public static ISmSession SmSession;
        public static ISmBehavior Silent;

        /// <summary>
        /// Binds the core to the session; throws when the session's data model has no electronic
        /// signature class (the ES mechanism is not loaded).
        /// </summary>
        public static void Settings(ISmSession session)
        {
            SmSession = session;
            Silent = session.ObjectStore.DefaultBehavior.Clone();
            Silent.CheckAuthorization = false;
            Silent.ConfirmOperations = ConfirmOperationEnum.siConfirmOnNone;
            if (session.MetaInfo.get_SmClassByName(ES_SIGNATURE_CLASS) == null)
                throw new Exception("The electronic signature mechanism is not loaded: class \"" + ES_SIGNATURE_CLASS + "\" is missing.");
        }
    }
}
