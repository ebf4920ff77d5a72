/*
 * An error value implementing ISmEsUpgradeException, built either from a ready message or from an
 * NLS error id plus parameters that csUpgradeUtil formats from the RegulatoryComplaince namespace.
 * Both constructors go through one private initialiser that sets all four properties. The setters
 * are private and used only there, so the values never change after construction.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    class SmEsUpgradeException : ISmEsUpgradeException
    {
        private ISmObject m_onObject;
        private int m_signatureNumber;
        private bool m_continuedRunning;
        private string m_message;

        public SmEsUpgradeException(string errorString, ISmObject onObject, int signatureNumber, bool continueRunning)
        {
            constructor(errorString, onObject, signatureNumber, continueRunning);
        }

        public SmEsUpgradeException(int nlsErrorCode, ISmObject onObject, object[] parameters, int signatureNumber, bool continueRunning)
        {
            constructor(GetNLSErrorMessage(nlsErrorCode, parameters), onObject, signatureNumber, continueRunning);
        }

        /// <summary>
        /// Resolves the text while the constructor runs, so Message is fixed at creation rather
        /// than looked up on each read.
        /// </summary>
        private string GetNLSErrorMessage(int nlsErrorId, object[] parameters)
        {
            csUpgradeUtil util = csUpgradeUtil.Instance();
            return util.GetNLSMessage(nlsErrorId.ToString(), parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
        }

        /// <summary>
        /// Shared by both constructors, so the object, number, flag and message are always assigned
        /// together.
        /// </summary>
        private void constructor(string errorMessage, ISmObject onObject, int signatureNumber, bool continueRunnig)
        {
            OnObject = onObject;
            SignatureNumber = signatureNumber;
            ContinuedRunning = continueRunnig;
            Message = errorMessage;
        }

        public ISmObject OnObject
        {
            get
            {
                return m_onObject;
            }
            private set
            {
                m_onObject = value;
            }
        }

        public int SignatureNumber
        {
            get
            {
                return m_signatureNumber;
            }
            private set
            {
                m_signatureNumber = value;
            }
        }

        public bool ContinuedRunning
        {
            get
            {
                return m_continuedRunning;
            }
            private set
            {
                m_continuedRunning = value;
            }
        }

        public string Message
        {
            get
            {
                return m_message;
            }
            private set
            {
                m_message = value;
            }
        }
    }
}
