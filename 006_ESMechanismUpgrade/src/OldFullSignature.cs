/*
 * Converts one signature stored in the older format on an object into a full electronic signature.
 * The public constructor reads the signer name and sign date from the given attributes and checks
 * the date. It then resolves, in order, the workflow node from a description attribute, the
 * signer's user object from the USERS table, and the signer's meaning text from the bracketed
 * entries in TDMX_ES_DETAILS. Any failure logs an NLS error through the base class and clears
 * m_dataRetrievalSuccessful, and Create then returns false without writing. Otherwise Create
 * stores the signature and writes the memo, with the node description added to the signer's
 * header, back to TDMX_ES_DETAILS.
 */
using System;
using System.Collections.Generic;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

using JalvoVan.Solutions.ElectronicSignature;

namespace ESMechanismUpgrade
{
    /// <summary>
    /// The public constructor fills every field that Create reads. The protected constructor only
    /// records the attribute names and checks the date, so a derived type must supply the name and
    /// date through the protected setters.
    /// </summary>
    class OldFullSignature : OldSignature
    {
        string m_signerFirstName;
        string m_signerLastName;
        /// <summary>
        /// DateTime.MinValue when the date attribute is empty.
        /// </summary>
        DateTime m_date;

        /// <summary>
        /// -1 before lookup, -2147483647 when the node lookup fails or the object has no node
        /// attribute, otherwise the ID returned by the related process.
        /// </summary>
        int m_nodeObjectId;
        string m_nodeDescription;

        /// <summary>
        /// Stays -1 until GetSignerData finds exactly one matching USERS row.
        /// </summary>
        int m_signerObjectId;
        string m_signerName; // signers first name and last name.

        string m_meaningOfSignature;

        string m_userNameAttributeName;
        string m_dateAttributeName;
        string m_nodeDescAttributeName;

        /// <summary>
        /// Gate for Create: false after a missing date or after any failed lookup step.
        /// </summary>
        bool m_dataRetrievalSuccessful;

        /// <summary>
        /// Data of the signature made by Create; null until Create succeeds.
        /// </summary>
        ISmRecord m_newSignatureDate;

        public OldFullSignature(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject onObject, string signerNameAttributeName, string signDateAttributeName, string nodeDescriptionAttributeName, int signatureNumber)
            : base(onObject, signatureNumber)
        {

            // Convert.ToDateTime parses with the current culture's format rules; an empty value
            // becomes DateTime.MinValue instead of being parsed.
            string dateText = OnObject.Data.get_ValueAsString(signDateAttributeName);
            m_date = string.IsNullOrEmpty(dateText) ? DateTime.MinValue : Convert.ToDateTime(dateText);
            // Stored before GetNeededSignatureData runs, because GetNodeData reads it.
            m_nodeDescAttributeName = nodeDescriptionAttributeName;
            // Must be set before constructor() runs, because its error message includes
            // SignerFullName.
            SignerFullName = OnObject.Data.get_ValueAsString(signerNameAttributeName);

            constructor(signerNameAttributeName, signDateAttributeName);
            // The lookups run only when the date check passed, so an object without a date logs
            // just the date error.
            if (m_dataRetrievalSuccessful == true)
            {
                if (GetNeededSignatureData() == false)
                {
                    m_dataRetrievalSuccessful = false;
                }
                else
                {
                    m_dataRetrievalSuccessful = true;
                }
            }
            // Set last, after any error has already been recorded with the flag value its own
            // error site chose; after this constructor the flag always reads true.
            ContinueRunningOnSignatures = true;
        }
        protected OldFullSignature(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject onObject, string signerNameAttributeName, string signDateAttributeName, int signatureNumber)
            : base(onObject, signatureNumber)
        {
            constructor(signerNameAttributeName, signDateAttributeName);
        }

        /// <summary>
        /// Setup shared by both constructors: remembers the attribute names and reports error 94
        /// when the date value is null or empty. The flag is set before Error_Occured because the
        /// admin-settings entry stores its current value.
        /// </summary>
        private void constructor(string signerNameAttributeName, string signDateAttributeName)
        {
            m_userNameAttributeName = signerNameAttributeName;
            m_dateAttributeName = signDateAttributeName;
            string dateTest = OnObject.Data.get_ValueAsString(m_dateAttributeName);

            if (dateTest == null || dateTest == string.Empty)
            {
                object[] errorParams = new object[4];
                // Error parameters: the date attribute's external name, the signer name, the class
                // external name and the object's primary attribute values.
                errorParams.SetValue(OnObject.Attributes.ItemByName(m_dateAttributeName).ExternalName, 0);
                errorParams.SetValue(SignerFullName, 1);
                errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                errorParams.SetValue(OnObject.PrimaryAttributesAsString(", "), 3);
                ContinueRunningOnSignatures = true;
                Error_Occured(94, errorParams, "jalvovan.std.NLS.Errors.FDA");
                m_dataRetrievalSuccessful = false;
            }
            else
            {
                m_dataRetrievalSuccessful = true;
            }
        }

        public string MeaningOfSignature
        {
            get { return m_meaningOfSignature; }
        }
        public string SignerFullName
        {
            get { return m_signerName; }
            protected set { m_signerName = value; }
        }
        public DateTime Date
        {
            get { return m_date; }
            protected set { m_date = value; }
        }

        public int NodeObjectID
        {
            get { return m_nodeObjectId; }
        }
        public string NodeDescription
        {
            get { return m_nodeDescription; }
        }
        public string SignerFirstName
        {
            get { return m_signerFirstName; }
        }
        public string SignerLastName
        {
            get { return m_signerLastName; }
        }
        protected string SignerNameAttributeName
        {
            get { return m_userNameAttributeName; }
        }
        protected string SignDateAttributeName
        {
            get { return m_dateAttributeName; }
        }

        /// <summary>
        /// Adds the step description after this signer's bracketed header, e.g. "[Ann Lee]
        /// Approved" becomes "[Ann Lee Review] Approved". Only this signer's first matching header
        /// is changed. An empty result means nothing is written.
        /// </summary>
        public override string SignatureMemo
        {
            // GetMeaningPositions logs error 94 when this signer's header is missing. The insert
            // goes at the index of "]", so for "[Ann Lee] Approved" the "]" at 8 receives "
            // Review" in front of it, inside the brackets.
            get
            {

                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute meaningAttribute = OnObject.SmClass.Attributes.ItemByName("TDM_MEANING_OF_SIGNATURE");
                int meaningStartPosition, meaningHeaderEndPosition, meaningEndPosition;
                if (GetMeaningPositions(meaningAttribute, out meaningStartPosition, out meaningHeaderEndPosition, out meaningEndPosition) == true)
                {

                    string meaning = AllSignaturesMeanings.Substring(meaningStartPosition, meaningHeaderEndPosition - meaningStartPosition);

                    // m_nodeDescription stays empty when the object has no node attribute, so no
                    // memo is produced in that case.
                    if (m_nodeDescription != string.Empty)
                    {
                        return AllSignaturesMeanings.Insert(meaningHeaderEndPosition, " " + m_nodeDescription);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public ISmRecord NewSignatureDate
        {
            get { return m_newSignatureDate; }
            private set { m_newSignatureDate = value; }
        }

        /// <summary>
        /// Finds the workflow node whose description matches m_nodeDescription among the processes
        /// related to the object. Returns -1 after logging error 88 or 89, and -2147483647 when
        /// there are no related processes, which GetNodeData does not treat as a failure.
        /// </summary>
        private int GetNodeIDByDescriptionAndSmObject()
        {

            if (m_nodeDescription == null)
            {
                return -1;
            }
            // look for There is a node with that description in related processes.
            List<csNonActiveProcess> processes = RelatedProcesses(OnObject);
            if (processes.Count != 0)
            {
                object[] errorParams;
                //we will save the name of the process we see (for error printing).
                string processLastSeen = string.Empty;
                //processes checked count (for final process).
                for (int processesChecked = 0; processesChecked < processes.Count; processesChecked++)
                {
                    //for all processes:
                    csNonActiveProcess process = processes[processesChecked];
                    int nodeId = process.GetNodeByDescription(m_nodeDescription);
                    // A -2 result logs error 88 and a -1 result logs error 89; either one ends the
                    // search at once with -1.
                    switch (nodeId)
                    {
                        case -2:
                            ContinueRunningOnSignatures = true;
                            errorParams = new object[4];
                            errorParams.SetValue(process.Name, 0);
                            errorParams.SetValue(m_nodeDescription, 1);
                            errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                            errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                            this.Error_Occured(88, errorParams, "jalvovan.std.NLS.Errors.FDA");
                            return -1;

                        case -1:
                            ContinueRunningOnSignatures = true;
                            errorParams = new object[4];
                            errorParams.SetValue(process.Name, 0);
                            errorParams.SetValue(m_nodeDescription, 1);
                            errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                            errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                            this.Error_Occured(89, errorParams, "jalvovan.std.NLS.Errors.FDA");
                            return -1;

                        default:
                            // A node found after an earlier process already yielded one logs error
                            // 88 with all process names seen so far, joined by ", ", and returns
                            // -1.
                            if (processLastSeen != string.Empty)
                            {

                                processLastSeen = processLastSeen + ", " + process.Name;
                                ContinueRunningOnSignatures = true;
                                errorParams = new object[4];
                                errorParams.SetValue(processLastSeen, 0);
                                errorParams.SetValue(m_nodeDescription, 1);
                                errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                                errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                                this.Error_Occured(88, errorParams, "jalvovan.std.NLS.Errors.FDA");
                                return -1;
                            }
                            else
                            {
                                processLastSeen = process.Name;
                                // The ID is returned only at the last process. With two or more
                                // processes that have non-empty names, the second one to reach
                                // this case returns -1 above first, so only a single related
                                // process can yield an ID.
                                if (processesChecked == processes.Count - 1)
                                { //if we are at the last object.
                                    return nodeId;
                                }
                            }
                            continue;
                    }
                }
            }
            else
            {
                return -2147483647;
            }
            return -1;
        }

        /// <summary>
        /// Resets the outputs to their empty defaults, then runs the node, signer and meaning steps
        /// in that order, stopping at the first failure so that later steps log nothing.
        /// </summary>
        private bool GetNeededSignatureData()
        {
            m_nodeDescription = string.Empty;
            m_meaningOfSignature = string.Empty;
            m_nodeObjectId = -1;
            m_signerObjectId = -1;

            if (GetNodeData() == false)
            {
                return false;
            }

            if (GetSignerData() == false)
            {
                return false;
            }

            if (GetMeaningOfSignature() == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queries USERS for rows whose FIRST_NAME and LAST_NAME equal the split name parts,
        /// selecting every attribute under the alias "F". Returns null when no row matches, so
        /// callers test for null rather than for a zero RecordCount.
        /// </summary>
        private ISmRecordList GetUserRecordListByLastAndFirstName()
        {
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmQuery userQuery = Globals.smSession.ObjectStore.NewQuery();
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass usersClass = Globals.smSession.MetaInfo.get_SmClassByTableName("USERS");
            userQuery.QueryDefinition.Roles.Add(usersClass.ClassId, "F", SmLockType.SmLockTypeNoLock, SmDirectionType.SmDirectionTypeBoth);
            for (int i = 0; i < usersClass.Attributes.Count; i++)
            {
                userQuery.QueryDefinition.Select.Add(usersClass.Attributes[i].Name, "F", false, "");
            }
            userQuery.QueryDefinition.Where.Add("", "FIRST_NAME", "=", SignerFirstName, true, "F", "");
            userQuery.QueryDefinition.Where.Add("", "LAST_NAME", "=", SignerLastName, true, "F", "");

            userQuery.Run();
            if (userQuery.QueryResult.RecordCount > 0)
            {
                return userQuery.QueryResult;
            }
            return null;
        }
        /// <summary>
        /// Tries the "Last, First" form first and falls back to "First Last" when that leaves the
        /// first name empty.
        /// </summary>
        private void SplitFullName()
        {
            SplitFullNameWithComma();

            if (SignerFirstName == string.Empty)
            {
                SplitFullNameWithSpace();
            }
        }

        private void SplitFullNameWithComma()
        {
            // Splits at the first ", ": "Lee, Ann" gives last name "Lee" and first name "Ann".
            // Without that separator both parts become empty, which sends SplitFullName to the
            // space split.
            int commaPosition = SignerFullName.IndexOf(", ");
            if (commaPosition > -1)
            {
                m_signerLastName = SignerFullName.Substring(0, commaPosition);
                m_signerFirstName = SignerFullName.Substring(commaPosition + 2);
            }
            else
            {
                m_signerLastName = string.Empty;
                m_signerFirstName = string.Empty;
            }
        }
        private void SplitFullNameWithSpace()
        {
            // Splits at the first space: "Ann van Lee" gives first name "Ann" and last name "van
            // Lee". A single word becomes the first name, with an empty last name.
            int spacePosition = SignerFullName.IndexOf(" ");
            if (spacePosition > -1)
            {
                m_signerFirstName = SignerFullName.Substring(0, spacePosition);
                m_signerLastName = SignerFullName.Substring(spacePosition + 1);
            }
            else
            {
                m_signerFirstName = SignerFullName;
                m_signerLastName = string.Empty;
            }
        }

        /// <summary>
        /// Reads the node description and resolves its ID. A -1 from the lookup is stored as
        /// -2147483647 and fails the step; a missing attribute is not an error.
        /// </summary>
        private bool GetNodeData()
        {
            if (OnObject.Attributes.ItemByName(m_nodeDescAttributeName) != null)
            {
                m_nodeDescription = OnObject.Data.get_ValueAsString(m_nodeDescAttributeName);
                m_nodeObjectId = GetNodeIDByDescriptionAndSmObject();
                if (m_nodeObjectId == -1)
                {
                    m_nodeObjectId = -2147483647;
                    return false;
                }
            }
            else
            {
                // A missing name ending in "_1" is retried without the underscore before the final
                // 1, for example "STEP_1" becomes "STEP1". The recursion ends once the name no
                // longer ends in "_1".
                if (m_nodeDescAttributeName.EndsWith("_1"))
                {
                    string val = m_nodeDescAttributeName.Substring(m_nodeDescAttributeName.Length - 1);
                    m_nodeDescAttributeName = m_nodeDescAttributeName.Substring(0, m_nodeDescAttributeName.Length - 2) + val;
                    return GetNodeData();
                }
                else
                {
                    m_nodeObjectId = -2147483647;
                    return true; //the process has no sign nodes so we do nothing at this stage.
                }
            }
            return true;
        }
        /// <summary>
        /// Splits the full name and looks up the matching user. No match logs error 98, and more
        /// than one match logs error 91 with the first and last names. Exactly one row gives
        /// m_signerObjectId from its OBJECT_ID.
        /// </summary>
        private bool GetSignerData()
        {
            SplitFullName();
            ISmRecordList userRecordList;
            // An empty first name skips the query and is reported the same way as no match.
            if (SignerFirstName != string.Empty)
            {
                userRecordList = GetUserRecordListByLastAndFirstName();
            }
            else
            {
                userRecordList = null;
            }

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass userClas = Globals.smSession.MetaInfo.get_SmClassByTableName("USERS");
            if (userRecordList == null)
            {
                ContinueRunningOnSignatures = true;
                object[] errorParams = new object[4];
                errorParams.SetValue(userClas.ExternalName, 0);
                errorParams.SetValue(SignerFullName, 1);
                errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                this.Error_Occured(98, errorParams, "jalvovan.std.NLS.Errors.FDA");
                errorParams = null;
                return false;
            }
            else
            {
                if (userRecordList.RecordCount > 1)
                {
                    ContinueRunningOnSignatures = true;
                    object[] errorParams = new object[4];
                    errorParams.SetValue(SignerFirstName, 0);
                    errorParams.SetValue(SignerLastName, 1);
                    errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
                    errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                    this.Error_Occured(91, errorParams, "jalvovan.std.NLS.Errors.FDA");
                    errorParams = null;
                    return false;
                }
            }
            m_signerObjectId = userRecordList.get_ValueAsInteger("OBJECT_ID", 0);
            return true;
        }

        /// <summary>
        /// Takes this signer's meaning as the text between the header's "]" and the next "[" or the
        /// end of the string. For "[Ann Lee] Approved[Bob Ray] Checked", the header ends at 8 and
        /// the next "[" is at 18, so Substring(9, 9) gives " Approved" with its leading space.
        /// Returns false without logging when the object has no TDM_MEANING_OF_SIGNATURE attribute.
        /// </summary>
        private bool GetMeaningOfSignature()
        {
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute meaningAttribute = OnObject.Attributes.ItemByName("TDM_MEANING_OF_SIGNATURE");
            if (meaningAttribute != null)
            {
                int meaningStartPosition, meaningHeaderEndPosition, meaningEndPosition;
                if (GetMeaningPositions(meaningAttribute, out meaningStartPosition, out meaningHeaderEndPosition, out meaningEndPosition) == false)
                {
                    return false;
                }

                m_meaningOfSignature = AllSignaturesMeanings.Substring(meaningHeaderEndPosition + 1, meaningEndPosition - meaningHeaderEndPosition - 1);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Locates this signer's entry in TDMX_ES_DETAILS: the start of "[name", the first "]"
        /// after it, and the next "[" after that or else the string length. Every failure logs
        /// error 94 with the same parameters, built up front.
        /// </summary>
        private bool GetMeaningPositions(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute meaningOfSignatureAttribute, out int meaningStartPosition, out int meaningHeaderEndPosition, out int meaningEndPosition)
        {
            object[] errorParams = new object[4]; // array of erro parameters
            errorParams.SetValue(meaningOfSignatureAttribute.ExternalName, 0);
            errorParams.SetValue(SignerFullName, 1);
            errorParams.SetValue(OnObject.SmClass.ExternalName, 2);
            errorParams.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

            string allSignatureMeanings = AllSignaturesMeanings;
            if (allSignatureMeanings == null)
            {
                // A null memo field sets the continue flag to false before logging, unlike the
                // other error sites.
                ContinueRunningOnSignatures = false;
                meaningStartPosition = -1;
                meaningHeaderEndPosition = -1;
                meaningEndPosition = -1;
                this.Error_Occured(94, errorParams, "jalvovan.std.NLS.Errors.FDA");
                return false;
            }
            // Matches the first "[" followed by the full name and a space or "]", so "[Ann Lee"
            // does not match a header such as "[Ann Leeds".
            string signerHeader = "[" + SignerFullName;
            meaningStartPosition = allSignatureMeanings.IndexOf(signerHeader);
            while (meaningStartPosition != -1)
            {
                int afterName = meaningStartPosition + signerHeader.Length;
                // A name at the very end of the string still counts as a match here; the "]"
                // search below then fails and logs error 94.
                if (afterName >= allSignatureMeanings.Length || allSignatureMeanings[afterName] == ' ' || allSignatureMeanings[afterName] == ']')
                {
                    break;
                }
                meaningStartPosition = allSignatureMeanings.IndexOf(signerHeader, meaningStartPosition + 1);
            }
            meaningHeaderEndPosition = -1;
            meaningEndPosition = -1;

            if (meaningStartPosition != -1)
            {
                meaningHeaderEndPosition = allSignatureMeanings.IndexOf("]", meaningStartPosition);
                if (meaningHeaderEndPosition != -1)
                {
                    meaningEndPosition = allSignatureMeanings.IndexOf("[", meaningHeaderEndPosition);

                    if (meaningEndPosition == -1)
                    { //reached the end of the string
                        meaningEndPosition = allSignatureMeanings.Length;
                    }
                }
                else
                {
                    ContinueRunningOnSignatures = true;
                    this.Error_Occured(94, errorParams, "jalvovan.std.NLS.Errors.FDA");
                    return false;
                }
            }
            else
            {
                ContinueRunningOnSignatures = true;
                this.Error_Occured(94, errorParams, "jalvovan.std.NLS.Errors.FDA");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false without touching the database when any lookup failed. Otherwise it creates
        /// the full signature from the gathered node, signer, date and meaning, and then updates
        /// the memo field.
        /// </summary>
        public override bool Create()
        {
            if (m_dataRetrievalSuccessful != true)
            {
                return false;
            }
            NewSignatureDate = this.SignatureHandeling.CreateFullSignature(m_nodeDescription, m_nodeObjectId, OnObject.ObjectId, OnObject.ClassId,
                                                                     m_signerName, m_signerObjectId, Date, m_meaningOfSignature, Globals.smSession).Data;
            // Runs after creation, and SignatureMemo rereads the current TDMX_ES_DETAILS value.
            WriteSignatureToMemoField();
            return true;
        }

        /// <summary>
        /// Overridable write of SignatureMemo to TDMX_ES_DETAILS, the same attribute that
        /// AllSignaturesMeanings reads. The object is updated only when the memo is non-empty.
        /// </summary>
        protected virtual void WriteSignatureToMemoField()
        {
            string allSignatureMeanings = SignatureMemo;
            if (allSignatureMeanings != string.Empty)
            {
                OnObject.Data.set_ValueAsString("TDMX_ES_DETAILS", allSignatureMeanings);
                OnObject.UpdateEx(Globals.Silent);
            }
        }
    }
}
