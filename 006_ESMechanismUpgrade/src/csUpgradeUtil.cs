/*
 * Shared helper for the electronic-signature upgrade, reached through a single lazily created
 * instance. Its constructor reads the "Signature"/"DummySignature" setting values and fetches the
 * SmartFlow flow store, so Globals.smSession must be ready before the first Instance call. The
 * helpers log to a text file beside the assembly, build NLS messages, and walk an object's
 * numbered signature attributes in the order TDM_ES_*_1, CN_ES_*_2, and so on. They sort signer
 * names into not-needed or import signers and list the flow processes linked to an object that
 * contain ES script nodes. Dispose closes the flow store.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Solutions.ElectronicSignature;
using System.Reflection;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace ESMechanismUpgrade
{
    class csUpgradeUtil : IDisposable
    {
        public const string CydetiaNotNeededSignatureSection = "Signature";
        public const string CydetiaNotNeededSignatureSubject = "DummySignature";

        public const string approvedByAttributeName = "_ES_BY_";
        public const string approvedOnNodeAttributeName = "_ES_ROLE_";
        public const string approvedDateAttributeName = "_ES_DATE_";
        public const string meaningOfSignatureAttributeName = "TDM_MEANING_OF_SIGNATURE";
        public const string ESErrorObjectsSection = "ES_UPGRADE_ERROR_OBJECTS";
        public const string ESErrorObjectsSubject = "ES_UPGRADE_ERROR_OBJECTS";
     
        private static csUpgradeUtil m_me;
        private ISmRecordList m_notNeededSigntureSettings;
        private SmLogFile m_logFile;
        private string m_notNeededSignatureSigner;
        private static ISmFlowStore m_flowStore;
        private static bool m_runByDmd;

        /// <summary>
        /// The first call builds the instance, which means reading settings and the flow store;
        /// every later call returns that same object.
        /// </summary>
        public static csUpgradeUtil Instance()
        {
            if (m_me == null)
            {
                m_me = new csUpgradeUtil();
                return m_me;
            }
            else
            {
                return m_me;
            }
        }

        #region SYSTEM

        /// <summary>
        /// Static, but filled only by the constructor, so it stays null until Instance has been
        /// called once.
        /// </summary>
        public static ISmFlowStore FlowStore
        {
            get
            {
                return m_flowStore;
            }
        }

        protected internal csUpgradeUtil()
        {
            m_notNeededSignatureSigner = null;
            csAdminFunctions l_adminFunctions = new csAdminFunctions(Globals.smSession);
            m_notNeededSigntureSettings = l_adminFunctions.GetSettingValues(CydetiaNotNeededSignatureSection, CydetiaNotNeededSignatureSubject, true, -1);
            m_flowStore = (ISmFlowStore)Globals.smSession.GetService("SmartFlow.SmFlowStore");
        }

        
        /// <summary>
        /// Read once and cached: the value comes from VBS_VALUE_1 of the first settings row. A
        /// missing settings list, a missing value or an empty value is stored as String.Empty,
        /// which IsSignatureNA treats as "no not-needed signer configured", and the lookup is never
        /// repeated.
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
                        if (m_notNeededSignatureSigner != String.Empty && m_notNeededSignatureSigner != (string)null)
                        {
                            return m_notNeededSignatureSigner;
                        }
                        else
                        {
                            m_notNeededSignatureSigner = String.Empty;
                        }
                    }
                    else
                    {
                        m_notNeededSignatureSigner = String.Empty;
                    }
                }
                return m_notNeededSignatureSigner;
            }
        }
        

        // Return a log file object and logical file type - text
        public SmLogFile LogFile
        {
            get
            {
                if (m_logFile == null)
                {
             
                    m_logFile = new SmLogFileClass();
                    // The path is the assembly location in upper case, with the "<NAME>.DLL" part
                    // replaced. For example, C:\APP\ESUPGRADE.DLL becomes
                    // C:\APP\Electronic_Signature_LogFile.txt. The file is set up on first access
                    // and reused after that.
                    m_logFile.SetUp(Assembly.GetExecutingAssembly().Location.ToUpper().Replace(Assembly.GetExecutingAssembly().GetName().Name.ToUpper() + ".DLL", "Electronic_Signature_LogFile.txt"), 4);
                    
                }

                return m_logFile;
            }
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Static flag kept across all callers; nothing in this class reads it.
        /// </summary>
        public static bool RunByDmd
        {
            get { return csUpgradeUtil.m_runByDmd; }
            set { csUpgradeUtil.m_runByDmd = value; }
        }

        public string GetNLSMessage(string nlsErrorID, object[] parameters, string nameSpace)
        {
            // Each call builds a new csUtil bound to the global session, and the empty string is
            // passed as the second argument.
            csUtil l_util = new csUtil(Globals.smSession);
            string l_nlsMessage = l_util.CreateNLSMessage(nlsErrorID, "", parameters, nameSpace);
            l_util = null;
            return l_nlsMessage;
        }

        public void WriteNLSMessageToLogFile(string nlsErrorID, object[] parameters, string nameSpace)
        {
            WriteMessageToLogFile(GetNLSMessage(nlsErrorID, parameters, nameSpace));
        }

        public void WriteMessageToLogFile(string message)
        {
            Globals.WriteToLog(message, LogFile);
        }

        /// <summary>
        /// Sets the names from the counter's current value and then increments it. Example: a
        /// counter of 1 gives TDM_ES_BY_1, TDM_ES_DATE_1 and TDM_ES_ROLE_1 and leaves 2; the next
        /// call gives CN_ES_BY_2 and the others, and leaves 3.
        /// </summary>
        public void IncermentAttributeNames(ref int signatureCounter, ref string signerAttributeName, ref string dateAttributeName, ref string nodeDescriptionAttributeName)
        {
            if (signatureCounter == 1)
            {
                signerAttributeName = "TDM_ES_BY_" + signatureCounter.ToString();
                dateAttributeName = "TDM_ES_DATE_" + signatureCounter.ToString();
                nodeDescriptionAttributeName = "TDM_ES_ROLE_" + signatureCounter.ToString();
            }
            else
            {
                signerAttributeName = "CN_ES_BY_" + signatureCounter.ToString();
                dateAttributeName = "CN_ES_DATE_" + signatureCounter.ToString();
                nodeDescriptionAttributeName = "CN_ES_ROLE_" + signatureCounter.ToString();
            }

            signatureCounter++;
        }

        /// <summary>
        /// Returns true when every existing signature is either not-needed or has no signer; it
        /// stops and returns false at the first real signature. Scanning ends at the first number
        /// whose signer or date header is missing, so an object without TDM_ES_BY_1 returns true.
        /// </summary>
        public bool AllSignaturesNonRelevent(ISmObject onObject)
        {
            int signatureCounter = 1;
            string signerAttributeName = String.Empty;
            string dateAttributeName = String.Empty;
            string nodeDescriptionAttributeName = String.Empty;
            // Prepares the names for signature 1 before the loop condition checks them.
            IncermentAttributeNames(ref signatureCounter, ref signerAttributeName, ref dateAttributeName, ref nodeDescriptionAttributeName);
     
            while (SignatureExists(onObject.Data, signerAttributeName, dateAttributeName))
            {
                if (IsSignatureNA(onObject.Data.get_ValueAsString(signerAttributeName)) == false)
                {
                    if (IsSignatureEmpty(onObject.Data.get_ValueAsString(signerAttributeName), onObject.Data.get_ValueAsString(dateAttributeName)) == false)
                    {
                        return false;
                    }
                }
                    
                IncermentAttributeNames(ref signatureCounter, ref signerAttributeName, ref dateAttributeName, ref nodeDescriptionAttributeName);

            }
            return true;
        }

        /// <summary>
        /// Only the signer name decides the result; the date parameter is ignored.
        /// </summary>
        public bool IsSignatureEmpty(string signerName, string date)
        {
            if (signerName == null || signerName == string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Null gives false. An exact, case-sensitive match with the configured not-needed signer
        /// gives true. Any other name is passed to the import check.
        /// </summary>
        public bool IsSignatureNA(string signerName)
        {
            if (signerName == null)
            {
                return false;
            }
            else
            {
                // The empty check stops an empty signer name from matching when no not-needed
                // signer is configured.
                if (NotNeededSignatureSigner != String.Empty && signerName == NotNeededSignatureSigner)
                {
                    return true;
                }
                else
                {
                    return IsImportSignature(signerName);
                }
            }
        }

        public bool IsImportSignature(string signerName)
        {

            // Compares in upper case against "Import" and "demo_user", so "IMPORT" also matches.
            // signerName must not be null, because ToUpper would throw.
            if ((signerName.ToUpper() == "Import".ToUpper()) || (signerName.ToUpper() == "demo_user".ToUpper()))
            {
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// Needs both headers; a signer column without its date column counts as no signature at
        /// that number.
        /// </summary>
        public bool SignatureExists(ISmRecord onObject, string signerAttributeName, string dateAttributeName)
        {
            // Name of 1 st signer attribute is TDM_ES_BY_1 and can't be changed during NLS translation !!!

            if (onObject.Headers.HeaderExists(signerAttributeName) && onObject.Headers.HeaderExists(dateAttributeName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the classes linked to the object's class under "Flow Process" and queries the
        /// related process IDs through them. It keeps only the processes that have script-response
        /// nodes for ES_SCRIPT on the user Proceed event. The result is never null.
        /// </summary>
        public List<csNonActiveProcess> RelatedProcesses(ISmObject smObject)
        {
            List<csNonActiveProcess> l_nonActiveProcesses = null;

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass l_flowProcessClass = smObject.ObjectStore.Session.MetaInfo.get_SmClassByName("Flow Process");

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClasses l_relatedFlowProcessClasses = smObject.SmClass.GeneralLinks.GetLinkClasses(l_flowProcessClass.ClassId);
            // Zero or several link classes skip the query, and the method returns an empty list.
            if (l_relatedFlowProcessClasses != null && l_relatedFlowProcessClasses.Count == 1)
            {
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmQueryDefinition l_getFlowProcessIDsQuery = Globals.smSession.ObjectStore.NewQueryDefinition();
                l_getFlowProcessIDsQuery.Roles.Add(l_flowProcessClass.ClassId, "S");
                l_getFlowProcessIDsQuery.Roles.Add(l_relatedFlowProcessClasses[0].ClassId, "L");// flow process or instance        
                l_getFlowProcessIDsQuery.Select.Add("OBJECT_ID", "S", false);
                l_getFlowProcessIDsQuery.Select.Add("CLASS_ID", "S", false);
                
                // Globals.Silent is passed, so retrieval runs in silent mode.
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObjects l_processIDs = smObject.RetrieveRelationsEx(l_getFlowProcessIDsQuery, Globals.Silent);
                l_nonActiveProcesses = new List<csNonActiveProcess>();
               
                for (int i = 0; i < l_processIDs.Count; i++)
                {
                    csNonActiveProcess l_nonActiveProcess = new csNonActiveProcess(Globals.smSession, m_flowStore, l_processIDs[i].ClassId, l_processIDs[i].ObjectId);
                    JalvoVan.Std.Interop.JalvoVan.SmartFlow.ISmNodes l_nodes = l_nonActiveProcess.GetNodesbyScriptEventAndRespone(Globals.ES_SCRIPT, FlowEventsEnum.FLOW_PROCESS_E_USER_Proceed, ResponseTypeEnum.FLOW_RESPONSE_TYPE_Script);
                    // A process with no such node, or a null node collection, is left out.
                    if (l_nodes != null && l_nodes.Count > 0)
                    {
                        l_nonActiveProcesses.Add(l_nonActiveProcess);
                    }       
                }
            }
            if (l_nonActiveProcesses == null)
            {
                return new List<csNonActiveProcess>(0);
            }
            else
            {
                return l_nonActiveProcesses;
            }
        }

        
        #endregion



        public void Dispose()
        {
            
            // Closes the static flow store that FlowStore returns and that RelatedProcesses uses.
            m_flowStore.Close();
            m_notNeededSigntureSettings = null;
        }
    }
}
