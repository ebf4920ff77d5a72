/*
 * Base for the signature upgrade strategies. It holds the object being upgraded, the shared
 * csUpgradeUtil instance, a csSignatureHandeling helper and the signature number. Subclasses set
 * ContinueRunningOnSignatures and then call Error_Occured. That call logs the NLS message and
 * stores an admin-setting row with the object id, class id, signature number and flag, so the flag
 * must be set before each call. Create defaults to success and SignatureMemo to an empty string.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    abstract class OldSignature : IDisposable
    {
        private csUpgradeUtil m_util;
        private JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject m_onObject;
        private csSignatureHandeling m_signatureHandeling;
        private bool m_continueRunningOnSignatures;
        private int m_signatureNumber;

        protected event ErrorEventHandler ErrorOccured;

        protected delegate void ErrorEventHandler(int nlsErrorId, object[] parameters, string nameSpace);

        protected OldSignature(ISmObject Object, int signatureNumber)
        {
            m_signatureNumber = signatureNumber;

            m_onObject = Object;
            m_util = csUpgradeUtil.Instance();

            m_signatureHandeling = new csSignatureHandeling();

            ErrorOccured += new ErrorEventHandler(Error_Occured);
        }

        protected csUpgradeUtil Util
        {
            get
            {
                return m_util;
            }
        }

        protected csSignatureHandeling SignatureHandeling
        {
            get
            {
                return m_signatureHandeling;
            }
            set
            {
                this.m_signatureHandeling = value;
            }
        }

        /// <summary>
        /// Not cached: each access reads TDMX_ES_DETAILS from the object's data.
        /// </summary>
        public string AllSignaturesMeanings
        {
            get
            {
                return this.OnObject.Data.get_ValueAsString("TDMX_ES_DETAILS");
            }
        }

        public ISmObject OnObject
        {
            get
            {
                return m_onObject;
            }
            protected set
            {
                this.m_onObject = value;
            }
        }

        public virtual string SignatureMemo
        {
            get
            {
                return string.Empty;
            }
        }

        public bool ContinueRunningOnSignatures
        {
            get
            {
                return this.m_continueRunningOnSignatures;
            }
            protected set
            {
                this.m_continueRunningOnSignatures = value;
            }
        }

        protected virtual List<csNonActiveProcess> RelatedProcesses(ISmObject smObject)
        {
            return this.Util.RelatedProcesses(this.OnObject);
        }

        protected int SignatureNumber
        {
            get
            {
                return m_signatureNumber;
            }
        }

        public virtual bool Create()
        {
            return true;
        }

        /// <summary>
        /// Logs first, then records the object in admin settings; both happen on every error,
        /// whatever the flag's value.
        /// </summary>
        protected void Error_Occured(int nlsErrorId, object[] parameters, string nameSpace)
        {

            this.Util.WriteNLSMessageToLogFile(nlsErrorId.ToString(), parameters, nameSpace);

            InsertErrorIntoAdminSettings();
        }

        /// <summary>
        /// Builds a one-row record list with four 50-wide string columns and a float column, then
        /// fills the four string values. It stores them under a key made by concatenating the
        /// prefix, object id, class id and signature number. For example, object 12, class 3,
        /// signature 2 gives 'ES_UPGRADE_ERROR_OBJECTS1232'.
        /// </summary>
        private void InsertErrorIntoAdminSettings()
        {
            SmRecordList recordDate = new SmRecordList();
            recordDate.AddHeader(Globals.VBS_VALUE_1, (short)50, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtString);
            recordDate.AddHeader(Globals.VBS_VALUE_2, (short)50, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtString);
            recordDate.AddHeader(Globals.VBS_VALUE_3, (short)50, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtString);
            recordDate.AddHeader(Globals.VBS_VALUE_4, (short)50, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtString);
            recordDate.AddHeader(Globals.VBS_LONG_VALUE, (short)16, JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.sdtFloat);

            recordDate.set_ValueAsString(Globals.VBS_VALUE_1, 0, this.OnObject.ObjectId.ToString());
            recordDate.set_ValueAsString(Globals.VBS_VALUE_2, 0, this.OnObject.ClassId.ToString());
            recordDate.set_ValueAsString(Globals.VBS_VALUE_3, 0, SignatureNumber.ToString());
            string continueSignature = ContinueRunningOnSignatures ? "true" : "false";
            recordDate.set_ValueAsString(Globals.VBS_VALUE_4, 0, continueSignature);

            csAdminFunctions admin = new csAdminFunctions(Globals.SmSession);

            admin.AddSettingValues("ES_UPGRADE_ERROR_OBJECTS", "ES_UPGRADE_ERROR_OBJECTS" + this.OnObject.ObjectId.ToString() + this.OnObject.ClassId.ToString() + SignatureNumber.ToString(), true, -1, recordDate);
        }

        /// <summary>
        /// Only drops the references; nothing is called on the object or helpers.
        /// </summary>
        public void Dispose()
        {
            m_onObject = null;
            m_util = null;
            m_signatureHandeling = null;
        }
    }
}
