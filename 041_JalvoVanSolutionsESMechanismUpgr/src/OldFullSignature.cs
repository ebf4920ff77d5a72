/*
 * Migrates a signature fully recorded in the object's attributes into the new electronic-signature
 * records. The public constructor reads the sign date and signer name and checks that the date is
 * present. It then resolves, in order, the node id from the node-description attribute and related
 * processes, the signer's USERS row from the split full name, and the signer's meaning text from
 * the TDMX_ES_DETAILS memo. The first failing step stops the chain and leaves
 * m_dataRetrievalSuccessful false. Create proceeds only when that flag is true: it builds the full
 * signature through SignatureHandeling and may then rewrite the memo. Every failure logs through
 * Error_Occured after ContinueRunningOnSignatures is set.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    class OldFullSignature : OldSignature
    {
        private string m_signerFirstName;
        private string m_signerLastName;
        private DateTime m_date;
        private int m_nodeObjectId;
        private string m_nodeDescription;
        private int m_signerObjectId;
        private string m_signerName;
        private string m_meaningOfSignature;
        private string m_userNameAttributeName;
        private string m_dateAttributeName;
        private string m_nodeDescAttributeName;
        /// <summary>
        /// True only when the sign date had a value and, for the public constructor, every lookup
        /// in GetNeededSignatureData succeeded; Create returns false and writes nothing otherwise.
        /// </summary>
        private bool m_dataRetrievalSuccessful;

        /// <summary>
        /// Holds the Data of the record returned by CreateFullSignature; it stays null until Create
        /// gets past the success check.
        /// </summary>
        private ISmRecord m_newSignatureDate;

        /// <summary>
        /// The date is parsed before constructor checks it, so an empty value becomes
        /// DateTime.MinValue instead of being parsed. SignerFullName is set first because
        /// constructor's error message includes it.
        /// </summary>
        public OldFullSignature(ISmObject onObject, string signerNameAttributeName, string signDateAttributeName, string nodeDescriptionAttributeName, int signatureNumber)
            : base(onObject, signatureNumber)
        {
            string signDateValue = OnObject.Data.get_ValueAsString(signDateAttributeName);
            m_date = string.IsNullOrEmpty(signDateValue) ? DateTime.MinValue : Convert.ToDateTime(signDateValue);
            m_nodeDescAttributeName = nodeDescriptionAttributeName;
            this.SignerFullName= OnObject.Data.get_ValueAsString(signerNameAttributeName);

            constructor(signerNameAttributeName, signDateAttributeName);

            if (m_dataRetrievalSuccessful)
            {
                m_dataRetrievalSuccessful = GetNeededSignatureData();
            }

            // This overwrites any value the lookups set, so after construction the flag reads
            // true; errors already logged recorded the value current at the time they were
            // written.
            ContinueRunningOnSignatures = true;
        }

        /// <summary>
        /// For subclasses that need only the date check: the node, signer and meaning lookups are
        /// skipped, so m_dataRetrievalSuccessful reflects only whether the date attribute holds a
        /// value.
        /// </summary>
        protected OldFullSignature(ISmObject onObject, string signerNameAttributeName, string signDateAttributeName, int signatureNumber)
            : base(onObject, signatureNumber)
        {
            constructor(signerNameAttributeName, signDateAttributeName);
        }

        /// <summary>
        /// Stores both attribute names and sets m_dataRetrievalSuccessful from whether the date
        /// attribute is non-empty; an empty date logs an error naming the attribute, signer, class
        /// and object.
        /// </summary>
        private void constructor(string signerNameAttributeName, string signDateAttributeName)
        {
            m_userNameAttributeName = signerNameAttributeName;
            m_dateAttributeName = signDateAttributeName;

            string signDate = OnObject.Data.get_ValueAsString(m_dateAttributeName);

            if (string.IsNullOrEmpty(signDate))
            {
                object[] parameters = new object[4];
                parameters.SetValue(OnObject.Attributes.ItemByName(m_dateAttributeName).ExternalName, 0);
                parameters.SetValue(SignerFullName, 1);
                parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                parameters.SetValue(OnObject.PrimaryAttributesAsString(", "), 3);
                ContinueRunningOnSignatures = true;
                Error_Occured(94, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                m_dataRetrievalSuccessful = false;
            }
            else
            {
                m_dataRetrievalSuccessful = true;
            }
        }

        public string MeaningOfSignature
        {
            get
            {
                return m_meaningOfSignature;
            }
        }

        public string SignerFullName
        {
            get
            {
                return this.m_signerName;
            }
            protected set
            {
                this.m_signerName = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return m_date;
            }
            protected set
            {
                this.m_date = value;
            }
        }

        public int NodeObjectID
        {
            get
            {
                return m_nodeObjectId;
            }
        }

        public string NodeDescription
        {
            get
            {
                return m_nodeDescription;
            }
        }

        public string SignerFirstName
        {
            get
            {
                return m_signerFirstName;
            }
        }

        public string SignerLastName
        {
            get
            {
                return m_signerLastName;
            }
        }

        protected string SignerNameAttributeName
        {
            get
            {
                return this.m_userNameAttributeName;
            }
        }

        protected string SignDateAttributeName
        {
            get
            {
                return this.m_dateAttributeName;
            }
        }

        /// <summary>
        /// Inserts the node description just before the ']' that closes the signer's header. For a
        /// memo '[Jo 1/1] ok' and node 'Review', the result is '[Jo 1/1 Review] ok'. An empty
        /// string comes back when the header is not found or the description is empty. Each read
        /// repeats the header search, which logs an error when the header is missing.
        /// </summary>
        public override string SignatureMemo
        {
            get
            {
                string meaning = string.Empty;

                int meaningStartPosition;
                int meaningHeaderEndPosition;
                int meaningEndPosition;

                ISmClassAttribute meaningOfSignatureAttribute = OnObject.SmClass.Attributes.ItemByName("TDM_MEANING_OF_SIGNATURE");
                if (GetMeaningPositions(meaningOfSignatureAttribute, out meaningStartPosition, out meaningHeaderEndPosition, out meaningEndPosition))
                {
                    string currentMeaning = AllSignaturesMeanings.Substring(meaningStartPosition, meaningHeaderEndPosition - meaningStartPosition);
                    if (m_nodeDescription != string.Empty)
                    {
                        // Only the header at meaningStartPosition is changed.
                        meaning = AllSignaturesMeanings.Insert(meaningHeaderEndPosition, " " + m_nodeDescription);
                    }
                }

                return meaning;
            }
        }

        /// <summary>
        /// Set only by Create, from the record CreateFullSignature returns.
        /// </summary>
        public ISmRecord NewSignatureDate
        {
            get
            {
                return m_newSignatureDate;
            }
            private set
            {
                m_newSignatureDate = value;
            }
        }

        /// <summary>
        /// Asks each related process for a node matching m_nodeDescription. A -2 or -1 from
        /// GetNodeByDescription logs one of two errors and returns -1. A match in a second process
        /// also logs and returns -1, so a node id comes back only when there is exactly one related
        /// process and it matches. With no related process, -2147483647 is returned.
        /// </summary>
        private int GetNodeIDByDescriptionAndSmObject()
        {
            if (m_nodeDescription == null)
            {
                return -1;
            }
            List<csNonActiveProcess> relatedProcesses = RelatedProcesses(OnObject);
            object[] parameters;
            string relatedprocessName = string.Empty;

            if (relatedProcesses.Count != 0)
			{
                for (int i = 0; i < relatedProcesses.Count; i++)
                {
                    csNonActiveProcess process = relatedProcesses[i];
                    int nodeID = process.GetNodeByDescription(m_nodeDescription);
                    switch (nodeID)
                    {
                        case -2:
                            ContinueRunningOnSignatures = true;
                            parameters = new object[4];
                            parameters.SetValue(process.Name, 0);
                            parameters.SetValue(m_nodeDescription, 1);
                            parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                            parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

                            Error_Occured(88, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                            return -1;
                        case -1:
                            ContinueRunningOnSignatures = true;
                            parameters = new object[4];
                            parameters.SetValue(process.Name, 0);
                            parameters.SetValue(m_nodeDescription, 1);
                            parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                            parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

                            Error_Occured(89, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                            return -1;
                        default:// there is a match
                            // Reached on a match in a second process; both process names are
                            // joined, as in 'A, B', for the error message.
                            if (relatedprocessName != string.Empty) //there was a match in another process
                            {
                                relatedprocessName = relatedprocessName + ", " + process.Name;

                                ContinueRunningOnSignatures = true;
                                parameters = new object[4];

                                parameters.SetValue(relatedprocessName, 0);
                                parameters.SetValue(m_nodeDescription, 1);
                                parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                                parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);
                                Error_Occured(88, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                                return -1;
                            }
                            relatedprocessName = process.Name;
                            if (i == relatedProcesses.Count - 1) //last process
                            {
                                return nodeID;
                            }
                            break;
                    }
                }
            }
            else// there is no process related to this object
            {
                // Kept distinct from -1 so GetNodeData treats "no related process" as success and
                // keeps this value as the node id.
                return -2147483647;
            }

            return -1;
        }

        /// <summary>
        /// Resets the node, meaning and id fields, then runs the node, signer and meaning lookups
        /// in that order, stopping at the first that returns false. The signer lookup fills the
        /// first and last names.
        /// </summary>
        private bool GetNeededSignatureData()
        {
            this.m_nodeDescription = string.Empty;
            m_meaningOfSignature = string.Empty;
            m_nodeObjectId = -1;
            m_signerObjectId = -1;

            if (!GetNodeData())
            {
                return false;
            }

            if (!GetSignerData())
            {
                return false;
            }

            if (!GetMeaningOfSignature())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a SELECT that lists every USERS attribute as F.&lt;name&gt;, filtered on trimmed
        /// first and last names, with an empty name part matched by 'is null'. Single quotes are
        /// doubled before going into the literal. Returns the result list when at least one row
        /// matches, and null otherwise.
        /// </summary>
        private ISmRecordList GetUserRecordListByLastAndFirstName()
        {
            ISmClass smClass = Globals.SmSession.MetaInfo.get_SmClassByTableName("USERS");
            string rsSQL = "select ";

            // Every attribute but the last gets a trailing comma; the last is appended separately
            // so the column list ends cleanly before 'from'.
            for (int i = 0; i < smClass.Attributes.Count - 1; i++)
            {
                rsSQL = rsSQL + "F." + smClass.Attributes[i].Name + ", ";
            }
            rsSQL = rsSQL + "F." + smClass.Attributes[smClass.Attributes.Count - 1].Name + " ";

            rsSQL = rsSQL + "from USERS F";
            if (SignerFirstName == "")
            {
                rsSQL = rsSQL + " where RTRIM(LTRIM(F.FIRST_NAME)) is null";
            }
            else
            {
                rsSQL = rsSQL + " where RTRIM(LTRIM(F.FIRST_NAME)) = '" + SignerFirstName.Trim().Replace("'", "''") + "'";
            }
            if (SignerLastName == "")
            {
                rsSQL = rsSQL + " and RTRIM(LTRIM(F.LAST_NAME)) is null";
            }
            else
            {
                rsSQL = rsSQL + " and RTRIM(LTRIM(F.LAST_NAME)) = '" + SignerLastName.Trim().Replace("'", "''") + "'";
            }

            ISmSimpleQuery simpleQuery = Globals.SmSession.ObjectStore.NewSimpleQuery();
            simpleQuery.SelectStatement = rsSQL;
            simpleQuery.Run();
            if (simpleQuery.QueryResult.RecordCount > 0)
            {
                return simpleQuery.QueryResult;
            }

            return null;
        }

        /// <summary>
        /// Tries 'Last, First' first and falls back to the first space when that gives no first
        /// name. 'Doe, Jane' gives last Doe and first Jane; 'Jane Doe' gives first Jane and last
        /// Doe; 'Jane Mary Doe' gives first Jane and last 'Mary Doe'.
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
            int comaLocation = SignerFullName.IndexOf(", ");
            if (comaLocation > -1)
            {
                m_signerLastName = SignerFullName.Substring(0, comaLocation);
                m_signerFirstName = SignerFullName.Substring(comaLocation + 2);
            }
            else
            {
                m_signerLastName = string.Empty;
                m_signerFirstName = string.Empty;
            }
        }

        private void SplitFullNameWithSpace()
        {
            int spaceLocation = SignerFullName.IndexOf(" ");
            if (spaceLocation > -1)
            {
                m_signerFirstName = SignerFullName.Substring(0, spaceLocation);
                m_signerLastName = SignerFullName.Substring(spaceLocation + 1);
            }
            else
            {
                m_signerFirstName = SignerFullName;
                m_signerLastName = string.Empty;
            }
        }

        /// <summary>
        /// Reads the node description when the object has the configured attribute. Otherwise, a
        /// name ending in '_1' is retried once with the underscore removed, so 'X_1' becomes 'X1',
        /// which no longer ends in '_1'. A missing attribute without that suffix counts as success
        /// with node id -2147483647. A failed node lookup sets the same id but returns false.
        /// </summary>
        private bool GetNodeData()
        {
            if (OnObject.Attributes.ItemByName(this.m_nodeDescAttributeName) != null)
            {
                m_nodeDescription = OnObject.Data.get_ValueAsString(this.m_nodeDescAttributeName);

                m_nodeObjectId = GetNodeIDByDescriptionAndSmObject();
                if (m_nodeObjectId == -1)
                {
                    m_nodeObjectId = -2147483647;
                    return false;
                }
            }
            else
            {
                if (m_nodeDescAttributeName.EndsWith("_1"))
                {
                    string index = this.m_nodeDescAttributeName.Substring(this.m_nodeDescAttributeName.Length - 1);
                    this.m_nodeDescAttributeName = this.m_nodeDescAttributeName.Substring(0, this.m_nodeDescAttributeName.Length - 2) + index;

                    return GetNodeData();
                }
                else
                {
                    m_nodeObjectId = -2147483647;
                    return true;

                }

            }
            return true;
        }

        /// <summary>
        /// Splits the full name and queries USERS only when a first name was found. It logs an
        /// error when no user or more than one user matches; on success the OBJECT_ID of the single
        /// row becomes m_signerObjectId.
        /// </summary>
        private bool GetSignerData()
        {
            SplitFullName();

            ISmRecordList userRecords = null;
            if (SignerFirstName != string.Empty)
            {
                userRecords = GetUserRecordListByLastAndFirstName();
            }

            ISmClass usersSmClass = Globals.SmSession.MetaInfo.get_SmClassByTableName("USERS");

            // Also reached when the name had no first part, since the query is skipped and
            // userRecords stays null.
            if (userRecords == null)
            {
                ContinueRunningOnSignatures = true;
                object[] parameters = new object[4];
                parameters.SetValue(usersSmClass.ExternalName, 0);
                parameters.SetValue(this.SignerFullName, 1);
                parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

                Error_Occured(98, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                return false;
            }

            // More than one USERS row with the same trimmed names is treated as ambiguous and
            // stops the chain.
            if (userRecords.RecordCount > 1)
            {
                ContinueRunningOnSignatures = true;
                object[] parameters = new object[4];
                parameters.SetValue(this.SignerFirstName, 0);
                parameters.SetValue(this.SignerLastName, 1);
                parameters.SetValue(OnObject.SmClass.ExternalName, 2);
                parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

                Error_Occured(91, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                return false;
            }

            m_signerObjectId = userRecords.get_ValueAsInteger("OBJECT_ID", 0);

            return true;
        }

        /// <summary>
        /// Takes the text between the signer's closing ']' and the next '[' or the end of the memo.
        /// For '[Jo]Approved[Ann]Reviewed', the header end is 3 and the next '[' is 12, giving
        /// Substring(4, 8) = 'Approved'. Returns false without logging when the object lacks
        /// TDM_MEANING_OF_SIGNATURE.
        /// </summary>
        private bool GetMeaningOfSignature()
        {
            ISmClassAttribute meaningOfSignatureAttribute = OnObject.Attributes.ItemByName("TDM_MEANING_OF_SIGNATURE");
            if (meaningOfSignatureAttribute != null)
            {
                int meaningStartPosition;
                int meaningHeaderEndPosition;
                int meaningEndPosition;
                if (!GetMeaningPositions(meaningOfSignatureAttribute, out meaningStartPosition, out meaningHeaderEndPosition, out meaningEndPosition))
                {
                    return false;
                }
                this.m_meaningOfSignature = AllSignaturesMeanings.Substring(meaningHeaderEndPosition + 1, meaningEndPosition - meaningHeaderEndPosition - 1);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns three positions: the '[' of the signer's accepted header, the first ']' after
        /// it, and the next '[' after that ']' (or the memo length). Returns false with an error
        /// logged when the memo is null, no header is accepted, or the header has no ']'; only the
        /// null-memo case sets continue-running to false.
        /// </summary>
        private bool GetMeaningPositions(ISmClassAttribute meaningOfSignatureAttribute, out int meaningStartPosition, out int meaningHeaderEndPosition, out int meaningEndPosition)
        {
            // Built up front because three failure branches log the same error with these values.
            object[] parameters = new object[4];
            parameters.SetValue(meaningOfSignatureAttribute.ExternalName, 0);
            parameters.SetValue(SignerFullName, 1);
            parameters.SetValue(OnObject.SmClass.ExternalName, 2);
            parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 3);

            string allMeanings = AllSignaturesMeanings;
            if (allMeanings == null)
            {
                ContinueRunningOnSignatures = false;
                meaningStartPosition = -1;
                meaningHeaderEndPosition = -1;
                meaningEndPosition = -1;
                Error_Occured(94, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                return false;
            }
            // Matches the first block starting with "[" plus the signer name, where the name is
            // followed by a space or "]".
            string signerHeader = "[" + SignerFullName;
            meaningStartPosition = allMeanings.IndexOf(signerHeader);
            while (meaningStartPosition != -1)
            {
                int afterName = meaningStartPosition + signerHeader.Length;
                if (afterName >= allMeanings.Length || allMeanings[afterName] == ' ' || allMeanings[afterName] == ']')
                {
                    break;
                }
                // Searches again from one past the rejected start, so 'Jo' inside '[John' is
                // skipped in favour of a later '[Jo ' or '[Jo]'.
                meaningStartPosition = allMeanings.IndexOf(signerHeader, meaningStartPosition + 1);
            }
            meaningHeaderEndPosition = -1;
            meaningEndPosition = -1;

            if (meaningStartPosition != -1)
            {
                meaningHeaderEndPosition = allMeanings.IndexOf("]", meaningStartPosition);
                if (meaningHeaderEndPosition != -1)
                {
                    meaningEndPosition = allMeanings.IndexOf("[", meaningHeaderEndPosition);
                    if (meaningEndPosition == -1)
                    {
                        meaningEndPosition = allMeanings.Length;
                    }
                }
                else
                {
                    ContinueRunningOnSignatures = true;
                    Error_Occured(94, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                    return false;
                }
            }
            else
            {
                ContinueRunningOnSignatures = true;
                Error_Occured(94, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false without writing when construction failed. Otherwise it creates the full
        /// signature from the gathered fields, keeps the record data, then updates the memo.
        /// </summary>
        public override bool Create()
        {
            if (!m_dataRetrievalSuccessful)
            {
                return false;
            }

           // The node id is passed as resolved, which may be -2147483647 when there was no related
           // process or no node attribute.
           this.NewSignatureDate= SignatureHandeling.CreateFullSignature(this.m_nodeDescription, this.m_nodeObjectId, OnObject.ObjectId, OnObject.ClassId, this.m_signerName, this.m_signerObjectId, this.Date, this.m_meaningOfSignature, Globals.SmSession).Data;

            WriteSignatureToMemoField();
            return true;
        }

        /// <summary>
        /// Writes the node-enriched memo and saves the object with the utility's Silent setting; an
        /// empty memo leaves the object untouched.
        /// </summary>
        protected virtual void WriteSignatureToMemoField()
        {
            string signatureMemo = SignatureMemo;

            if (signatureMemo != string.Empty)
            {
                OnObject.Data.set_ValueAsString("TDMX_ES_DETAILS", signatureMemo);
                OnObject.UpdateEx(csUpgradeUtil.Instance().Silent);
            }
        }
    }
}
