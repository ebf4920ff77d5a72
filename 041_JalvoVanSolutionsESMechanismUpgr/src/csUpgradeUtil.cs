/*
 * Supports an electronic-signature upgrade with a single shared helper. On initialization it reads
 * the configured "not needed" signer, opens the SmartFlow flow store and sets up a silent behavior
 * that skips authorization checks and confirmations. Signature checks walk numbered signer/date
 * attribute pairs on an object's record, using the TDM prefix for slot 1 and CN for later slots,
 * and stop at the first slot that lacks either header. RelatedProcesses finds flow processes
 * linked to an object and keeps those with approve nodes on the ES script. Messages are built
 * through NLS lookup and written to the system log.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.RCF.Common;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Solutions.ElectronicSignature;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    class csUpgradeUtil : IDisposable
    {
        #region variables and consts
        public const string CydetiaNotNeededSignatureSection = "Signature";
        public const string CydetiaNotNeededSignatureSubject = "DummySignature";

        public const string approvedByAttributeName = "_ES_BY_";
        public const string approvedOnNodeAttributeName = "_ES_ROLE_";
        public const string approvedDateAttributeName = "_ES_DATE_";

        public const string meaningOfSignatureAttributeName = "TDM_MEANING_OF_SIGNATURE";

        public const string ESErrorObjectsSection = "ES_UPGRADE_ERROR_OBJECTS";
        public const string ESErrorObjectsSubject = "ES_UPGRADE_ERROR_OBJECTS";

        /// <summary>
        /// Settings rows for the Signature/DummySignature entry; NotNeededSignatureSigner reads its
        /// first value.
        /// </summary>
        private ISmRecordList m_notNeededSigntureSettings;
        private string m_notNeededSignatureSigner;

        /// <summary>
        /// Static, so every user of the class shares the store that InitUpgradeUtil fetched and
        /// Dispose closes.
        /// </summary>
        private static ISmFlowStore m_flowStore;
        private static bool m_runByDmd;

        private ISmBehavior m_silent;

        /// <summary>
        /// Set only after a full initialization, so InitUpgradeUtil can be called again until a
        /// session is available.
        /// </summary>
        private bool IsInit;

        /// <summary>
        /// Built on first use of the type; its constructor initializes only if Globals.SmSession is
        /// already set, otherwise a later InitUpgradeUtil call is required before Silent and
        /// FlowStore are non-null.
        /// </summary>
        private static readonly csUpgradeUtil m_instance = new csUpgradeUtil();
        #endregion

        #region properties 
        public static csUpgradeUtil Instance()
        {
            return m_instance;
        }

        public static ISmFlowStore FlowStore
        {
            get
            {
                return m_flowStore;
            }
        }

        /// <summary>
        /// Does nothing when there is no session or when it has already run.
        /// </summary>
        public void InitUpgradeUtil()
        {
            if ((Globals.SmSession != null) && (!IsInit))
            {
                csAdminFunctions admin = new csAdminFunctions(Globals.SmSession);
                m_notNeededSigntureSettings = admin.GetSettingValues(CydetiaNotNeededSignatureSection, CydetiaNotNeededSignatureSubject, true, -1L);

                m_flowStore = (ISmFlowStore)Globals.SmSession.GetService("SmartFlow.SmFlowStore");

                ISmObjectStore objectStore = Globals.SmSession.ObjectStore;
                // Silent returns m_silent, so this assignment must come before the property writes
                // below.
                m_silent = objectStore.DefaultBehavior;

                // General
                Silent.CheckAuthorization = false;
                Silent.ConfirmOperations = ConfirmOperationEnum.siConfirmOnNone;

                // IObject Node
                Silent.ViewObjectAuthorization = ViewObjectAuthorizationEnum.siView;
                IsInit = true;
            }
        }

        protected internal csUpgradeUtil()
        {
            m_notNeededSignatureSigner = null;
            InitUpgradeUtil();
        }

        /// <summary>
        /// Lazily caches the first value of the settings column; when there are no settings or the
        /// value is empty it caches string.Empty, and that result is kept even if settings arrive
        /// later.
        /// </summary>
        private string NotNeededSignatureSigner
        {
            get
            {
                if (m_notNeededSignatureSigner == null)
                {
                    if (m_notNeededSigntureSettings != null)
                    {
                        m_notNeededSignatureSigner = m_notNeededSigntureSettings.get_ValueAsString(Globals.VBS_VALUE_1, 0);
                        if (!string.IsNullOrEmpty(m_notNeededSignatureSigner))
                        {
                            return m_notNeededSignatureSigner;
                        }
                    }
                    m_notNeededSignatureSigner = string.Empty;
                }

                return m_notNeededSignatureSigner;
            }
        }

        public static bool RunByDmd
        {
            get
            {
                return m_runByDmd;
            }
            set
            {
                m_runByDmd = value;
            }
        }

        public ISmBehavior Silent
        {
            get
            {
                return m_silent;
            }
        }
        #endregion

        public string GetNLSMessage(string nlsErrorID, object[] parameters, string nameSpace)
        {
            csUtil util = new csUtil(Globals.SmSession);
            return util.CreateNLSMessage(nlsErrorID, "", parameters, nameSpace);
        }

        public void WriteNLSMessageToLogFile(string nlsErrorID, object[] parameters, string nameSpace)
        {
            WriteMessageToLogFile(GetNLSMessage(nlsErrorID, parameters, nameSpace));
        }

        public void WriteMessageToLogFile(string message)
        {
            SystemLogger.WriteError(message, "RCF_UPGRADE");
        }

        /// <summary>
        /// Produces the names for the current slot, then advances the counter. For example, counter
        /// 1 gives TDM_ES_BY_1, TDM_ES_DATE_1 and TDM_ES_ROLE_1 and leaves 2; counter 2 gives
        /// CN_ES_BY_2 and so on, leaving 3.
        /// </summary>
        public void IncermentAttributeNames(ref int signatureCounter, ref string signerAttributeName, ref string dateAttributeName, ref string nodeDescriptionAttributeName)
        {
            if (signatureCounter == 1)
            {
                signerAttributeName = "TDM" + approvedByAttributeName + signatureCounter;
                dateAttributeName = "TDM" + approvedDateAttributeName + signatureCounter;
                nodeDescriptionAttributeName = "TDM" + approvedOnNodeAttributeName + signatureCounter;
            }
            else
            {
                signerAttributeName = "CN" + approvedByAttributeName + signatureCounter;
                dateAttributeName = "CN" + approvedDateAttributeName + signatureCounter;
                nodeDescriptionAttributeName = "CN" + approvedOnNodeAttributeName + signatureCounter;
            }
            signatureCounter++;
        }

        /// <summary>
        /// Returns true when every existing slot is either not applicable or unsigned. An object
        /// with no slot 1 returns true, and a missing slot ends the scan, so later slots are not
        /// examined.
        /// </summary>
        public bool AllSignaturesNonRelevent(ISmObject onObject)
        {
            int signatureCounter = 1;
            string signerAttributeName = string.Empty;
            string dateAttributeName = string.Empty;
            string nodeDescriptionAttributeName = string.Empty;
            IncermentAttributeNames(ref signatureCounter, ref signerAttributeName, ref dateAttributeName, ref nodeDescriptionAttributeName);

            while (SignatureExists(onObject.Data, signerAttributeName, dateAttributeName))
            {
                // A signer that is neither the configured not-needed name nor an import signer,
                // and that is not empty, counts as a real signature.
                if (!IsSignatureNA(onObject.Data.get_ValueAsString(signerAttributeName)) &&
                    (!IsSignatureEmpty(onObject.Data.get_ValueAsString(signerAttributeName), onObject.Data.get_ValueAsString(dateAttributeName))))
                {
                    return false;
                }

                IncermentAttributeNames(ref signatureCounter, ref signerAttributeName, ref dateAttributeName, ref nodeDescriptionAttributeName);
            }
            return true;
        }

        /// <summary>
        /// Only the signer name decides; the date argument is ignored.
        /// </summary>
        public bool IsSignatureEmpty(string signerName, string date)
        {
            return string.IsNullOrEmpty(signerName);
        }

        public bool IsSignatureNA(string signerName)
        {
            if (signerName == null)
            {
                return false;
            }
            else
            {
                // An empty configured signer disables the configured-name match, so only the
                // import names can count here.
                return ((NotNeededSignatureSigner != string.Empty && (signerName == NotNeededSignatureSigner)) || (IsImportSignature(signerName)));
            }
        }

        //these are the signatures of the 5.6
        public bool IsImportSignature(string signerName)
        {
            // Case-insensitive comparison against the two import signer names.
            return ((signerName.ToUpper() == "Import".ToUpper()) || (signerName.ToUpper() == "legacysigner".ToUpper()));
        }

        /// <summary>
        /// A slot exists only when both its signer and date headers are present.
        /// </summary>
        public bool SignatureExists(ISmRecord onObject, string signerAttributeName, string dateAttributeName)
        {
            return onObject.Headers.HeaderExists(signerAttributeName) && onObject.Headers.HeaderExists(dateAttributeName);
        }

        public List<csNonActiveProcess> RelatedProcesses(ISmObject smObject)
        {
            List<csNonActiveProcess> nonActiveRelatedProcesses = null;
            ISmClass smFlowProcessClass = smObject.ObjectStore.Session.MetaInfo.get_SmClassByName("Flow Process");
            ISmClasses classesLinked = smObject.SmClass.GeneralLinks.GetLinkClasses(smFlowProcessClass.ClassId);

            // Proceeds only when exactly one link class joins the object's class to Flow Process;
            // with none or several, the method returns an empty list.
            if ((classesLinked != null) && (classesLinked.Count == 1))
            {
                ISmQueryDefinition query = Globals.SmSession.ObjectStore.NewQueryDefinition();
                // Role S is the flow process and role L is the link class; only object and class
                // IDs are selected, which is enough to open each process below.
                query.Roles.Add(smFlowProcessClass.ClassId, "S");
                query.Roles.Add(classesLinked[0].ClassId, "L");
                query.Select.Add("OBJECT_ID", "S", false);
                query.Select.Add("CLASS_ID", "S", false);

                ISmObjects flowProcesses = smObject.RetrieveRelationsEx(query, Silent);
                nonActiveRelatedProcesses = new List<csNonActiveProcess>();
                for (int i = 0; i < flowProcesses.Count; i++)
                {
                    csNonActiveProcess current = new csNonActiveProcess(Globals.SmSession, m_flowStore, flowProcesses[i].ClassId, flowProcesses[i].ObjectId);
                    // Keeps a process only if it has at least one node that runs the ES script on
                    // a normal event with an approve response.
                    ISmNodes ESsxNodes = current.GetNodesbyScriptEventAndRespone(Globals.ES_SCRIPT, FlowEventsEnum.siEventNormal, ResponseTypeEnum.siResponseApprove);
                    if ((ESsxNodes != null) && (ESsxNodes.Count > 0))
                    {
                        nonActiveRelatedProcesses.Add(current);
                    }
                }


            }
            // Returns an empty list rather than null, so callers can iterate the result without a
            // null check.
            if (nonActiveRelatedProcesses == null)
            {
                return new List<csNonActiveProcess>(0);
            }

            return nonActiveRelatedProcesses;

        }

        /// <summary>
        /// m_flowStore is static, so closing it affects all code using FlowStore; the cached
        /// not-needed signer name is not cleared.
        /// </summary>
        public void Dispose()
        {
            m_flowStore.Close();
            m_notNeededSigntureSettings = null;
        }
    }
}
