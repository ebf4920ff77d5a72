/*
 * Base for one signature being upgraded on an object. It holds the object, its signature number, a
 * shared csUpgradeUtil instance and a csSignatureHandeling, and exposes TDMX_ES_DETAILS as
 * AllSignaturesMeanings. Derived types report problems through Error_Occured, which writes the NLS
 * message to the log and then stores an admin-settings entry for the object. That entry records
 * ContinueRunningOnSignatures as it stands at that moment.
 */
using System;
using System.Collections.Generic;

using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;



namespace ESMechanismUpgrade
{
    abstract class OldSignature : IDisposable
    {
        csUpgradeUtil m_util;
        JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject m_onObject;
        csSignatureHandeling m_signatureHandeling;

        bool m_continueRunningOnSignatures;
        int m_signatureNumber;


        protected delegate void ErrorEventHandler(Int32 nlsErrorId, Object[] parameters, string nameSpace);
        protected event ErrorEventHandler ErrorOccured;

        protected OldSignature(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject Object, int signatureNumber)
        {
            m_signatureNumber = signatureNumber;
            m_onObject = Object;
            m_util = csUpgradeUtil.Instance();
            m_signatureHandeling = new csSignatureHandeling();

            // Raising ErrorOccured therefore logs and records exactly as a direct call to
            // Error_Occured does.
            ErrorOccured += new ErrorEventHandler(Error_Occured);
        }

        protected csUpgradeUtil Util
        {
            get { return m_util; }
            set { m_util = value; }
        }

        protected csSignatureHandeling SignatureHandeling
        {
            get { return m_signatureHandeling; }
            set { m_signatureHandeling = value; }
        }
        /// <summary>
        /// Read from the object on each access, so it reflects any value written to TDMX_ES_DETAILS
        /// since the last read.
        /// </summary>
        public string AllSignaturesMeanings
        {
            get { return OnObject.Data.get_ValueAsString("TDMX_ES_DETAILS"); }
        }

        public ISmObject OnObject
        {
            get { return m_onObject; }
            protected set { m_onObject = value; }
        }

        public virtual string SignatureMemo
        {
            get
            {
                string signatureMemo = string.Empty;
                return signatureMemo;
            }
        }

        public bool ContinueRunningOnSignatures
        {
            get { return m_continueRunningOnSignatures; }
            protected set { m_continueRunningOnSignatures = value; }
        }
        /// <summary>
        /// Virtual so that a derived type can supply its own process list; the base asks the
        /// utility for the processes of OnObject.
        /// </summary>
        protected virtual List<csNonActiveProcess> RelatedProcesses(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject)
        {
            return m_util.RelatedProcesses(OnObject);
        }
        protected int SignatureNumber
        {
            get { return m_signatureNumber; }
        }


        public virtual bool Create()
        {
            return true;
        }

        /// <summary>
        /// Logs first, then records the error. Callers set ContinueRunningOnSignatures beforehand
        /// because the record stores its value.
        /// </summary>
        protected void Error_Occured(int nlsErrorId, object[] parameters, string nameSpace)
        {
            m_util.WriteNLSMessageToLogFile(nlsErrorId.ToString(), parameters, nameSpace);
            InsertErrorIntoAdminSettings();
        }

        /// <summary>
        /// Builds a one-row list holding the object ID, class ID, signature number and continue
        /// flag as strings; the long column gets a header but no value. The setting name joins
        /// these values without separators, so object 12, class 3, signature 1 gives
        /// "ES_UPGRADE_ERROR_OBJECTS1231".
        /// </summary>
        private void InsertErrorIntoAdminSettings()
        {
            SmRecordList paramList = new SmRecordList();
            paramList.AddHeader(Globals.VBS_VALUE_1, 50, SmDataTypesEnum.SmDTString);
            paramList.AddHeader(Globals.VBS_VALUE_2, 50, SmDataTypesEnum.SmDTString);
            paramList.AddHeader(Globals.VBS_VALUE_3, 50, SmDataTypesEnum.SmDTString);
            paramList.AddHeader(Globals.VBS_VALUE_4, 50, SmDataTypesEnum.SmDTString);
            paramList.AddHeader(Globals.VBS_LONG_VALUE, 16, SmDataTypesEnum.SmDTLong);

            paramList.set_ValueAsString(Globals.VBS_VALUE_1, 0, OnObject.ObjectId.ToString());
            paramList.set_ValueAsString(Globals.VBS_VALUE_2, 0, OnObject.ClassId.ToString());
            paramList.set_ValueAsString(Globals.VBS_VALUE_3, 0, SignatureNumber.ToString());
            string testBool = (ContinueRunningOnSignatures == true) ? "true" : "false";
            paramList.set_ValueAsString(Globals.VBS_VALUE_4, 0, testBool);

            csAdminFunctions adminFunction = new csAdminFunctions(Globals.smSession);
            adminFunction.AddSettingValues("ES_UPGRADE_ERROR_OBJECTS",
                                           "ES_UPGRADE_ERROR_OBJECTS" + OnObject.ObjectId.ToString() + OnObject.ClassId.ToString() + SignatureNumber.ToString(),
                                           true, -1, paramList);
            adminFunction = null;
        }

        /// <summary>
        /// Only drops references: OnObject, Util and SignatureHandeling return null afterwards, so
        /// the instance should not be used again.
        /// </summary>
        public void Dispose()
        {
            m_onObject = null;
            m_util = null;
            m_signatureHandeling = null;
        }
    }
}
