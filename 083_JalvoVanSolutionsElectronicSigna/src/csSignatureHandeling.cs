// Electronic-signature core (missing from the checkout): builds signature records of the
// "TDMX Signature" class (the signed object, the flow node, the signer, date and meaning). The
// records are returned unsaved; the caller numbers and stores them.
using System;
using System.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public class csSignatureHandeling
    {
        public const string ON_OBJECT_ID = "TDMX_ON_OBJECT_ID";
        public const string ON_CLASS_ID = "TDMX_ON_CLASS_ID";
        public const string NODE_ID = "TDMX_NODE_ID";
        public const string NODE_DESCRIPTION = "TDMX_NODE_DESCRIPTION";
        public const string SIGNER = "TDMX_SIGNER";
        public const string SIGNER_ID = "TDMX_SIGNER_ID";
        public const string SIGN_DATE = "TDMX_SIGN_DATE";
        public const string MEANING = "TDMX_MEANING";
        public const string POLICY = "TDMX_POLICY";

        private static ISmObject NewSignature(ISmSession session, string nodeDescription, int nodeObjectId, int objectId, short classId)
        {
            ISmObject signature = session.ObjectStore.NewObject(session.MetaInfo.get_SmClassByName(Globals.ES_SIGNATURE_CLASS).ClassId);
            signature.FillDefaults();
            signature.set_Value(ON_OBJECT_ID, objectId);
            signature.set_Value(ON_CLASS_ID, classId);
            signature.set_Value(NODE_ID, nodeObjectId);
            signature.set_Value(NODE_DESCRIPTION, nodeDescription);
            return signature;
        }

        /// <summary>A signature given on the node by the signer at the date.</summary>
        public ISmObject CreateFullSignature(string nodeDescription, int nodeObjectId, int objectId, short classId, string signerName,
            int signerObjectId, DateTime date, string meaning, ISmSession session)
        {
            ISmObject signature = NewSignature(session, nodeDescription, nodeObjectId, objectId, classId);
            signature.set_Value(SIGNER, signerName);
            signature.set_Value(SIGNER_ID, signerObjectId);
            signature.set_Value(SIGN_DATE, date);
            signature.set_Value(MEANING, meaning);
            return signature;
        }

        /// <summary>
        /// Pending signatures: one record per row and per node column (from the fourth on) whose
        /// value is true; the column's name is the node description, its caption the node id and its
        /// default the node's policy.
        /// </summary>
        public ISmRecordList CreatePreprationSignaturesRecordsForESUpgrade(DataTable signaturesData, ISmSession session)
        {
            ISmRecordList records = new SmRecordListClass();
            foreach (DataRow row in signaturesData.Rows)
            {
                for (int i = 3; i < signaturesData.Columns.Count; i++)
                {
                    DataColumn column = signaturesData.Columns[i];
                    if (!Convert.ToBoolean(row[i]))
                        continue;
                    ISmObject signature = NewSignature(session, column.ColumnName, Convert.ToInt32(column.Caption),
                        Convert.ToInt32(row["OBJECT_ID"]), Convert.ToInt16(row["CLASS_ID"]));
                    signature.set_Value(POLICY, column.DefaultValue);
                    if (records.HeaderCount == 0)
                        records.CreateFromRecord(signature.Data);
                    records.CatSmRecord(signature.Data);
                }
            }
            return records;
        }
    }
}
