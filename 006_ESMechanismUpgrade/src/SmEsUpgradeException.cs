/*
 * Carries one upgrade error through ISmEsUpgradeException: the object, its signature number,
 * whether processing continued, and the message text. Both constructors pass into constructor();
 * the second first turns an NLS error code and its parameters into text through csUpgradeUtil.
 */
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace ESMechanismUpgrade
{
    class SmEsUpgradeException : ISmEsUpgradeException
    {
        JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject m_onObject;
        int m_signatureNumber;
        bool m_continuedRunning;
        string m_message;

        public SmEsUpgradeException(string errorString, ISmObject onObject, int signatureNumber, bool continueRunning)
        {
            constructor(errorString, onObject, signatureNumber, continueRunning);
        }
        public SmEsUpgradeException(int nlsErrorCode, ISmObject onObject, object[] parameters, int signatureNumber, bool continueRunning)
        {
            constructor(GetNLSErrorMessage(nlsErrorCode, parameters), onObject, signatureNumber, continueRunning);
        }

        /// <summary>
        /// Resolves codes in the same FDA namespace that the signature classes log under.
        /// </summary>
        private string GetNLSErrorMessage(int nlsErrorId, object[] parameters)
        {
            csUpgradeUtil util = csUpgradeUtil.Instance();

            return util.GetNLSMessage(nlsErrorId.ToString(), parameters, "jalvovan.std.NLS.Errors.FDA");
        }

        private void constructor(string errorMessage, ISmObject onObject, int signatureNumber, bool continueRunnig)
        {
            OnObject = onObject;
            SignatureNumber = signatureNumber;
            ContinuedRunning = continueRunnig;
            Message = errorMessage;
        }
        /// <summary>
        /// Every property has a private setter, so the values are fixed once construction
        /// completes.
        /// </summary>
        public ISmObject OnObject
        {
            get { return m_onObject; }
            private set { m_onObject = value; }
        }
        public int SignatureNumber
        {
            get { return m_signatureNumber; }
            private set { m_signatureNumber = value; }
        }
        public bool ContinuedRunning
        {
            get { return m_continuedRunning; }
            private set { m_continuedRunning = value; }
        }
        public string Message
        {
            get { return m_message; }
            private set { m_message = value; }
        }

    }
}
