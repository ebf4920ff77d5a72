/*
 * Upgrades an unsigned signature slot on an object by deciding, from the object's related
 * processes, whether preparation signature records must be built. Create looks up the related
 * processes. With several, it succeeds only when all of them have ended. With exactly one, it
 * either accepts an ended process or builds a DataTable with one row for the object and one column
 * per non-completed signature node. That table goes to SignatureHandeling, and the records it
 * creates are kept in NewSignturesData. Failures are reported through Error_Occured, which stores
 * the ContinueRunningOnSignatures value set just before each call.
 */
using System.Collections.Generic;
using JalvoVan.Solutions.ElectronicSignature;
using System.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Solutions.ESMechanismUpgrade
{
    class OldEmptySignature : OldSignature
    {
        /// <summary>
        /// Record list returned by CreatePreprationSignaturesRecordsForESUpgrade; it is assigned
        /// only when a single process yields a table with at least one row, so it stays null
        /// otherwise.
        /// </summary>
        private ISmRecordList newSignturesData;

        public OldEmptySignature(ISmObject onObject, int signatureNumber)
            : base(onObject, signatureNumber)
        {
        }

        public ISmRecordList NewSignturesData
        {
            get
            {
                return newSignturesData;
            }
        }

        /// <summary>
        /// Builds the table layout: three fixed columns (two hidden id columns and
        /// AttachedObjects), then one column per non-completed signature node. Each node column is
        /// named by the node description, defaults to the node's policy text and is captioned with
        /// the node object id. When the process returns no node collection, the error is logged
        /// with continue-running true and only the three fixed columns come back.
        /// </summary>
        private DataTable GetDatatableStructure(csNonActiveProcess relatedProcess)
        {
            csSignatureHandeling signatureHandeling = new csSignatureHandeling();
            DataTable dtSignaturesData = new DataTable();
            dtSignaturesData.Columns.Add("OBJECT_ID");
            dtSignaturesData.Columns["OBJECT_ID"].ColumnMapping = MappingType.Hidden;
            dtSignaturesData.Columns.Add("CLASS_ID");
            dtSignaturesData.Columns["CLASS_ID"].ColumnMapping = MappingType.Hidden;
            dtSignaturesData.Columns.Add("AttachedObjects");

            JalvoVan.Std.Interop.JalvoVan.SmartFlow.ISmNodes notCompletedNodesWithSignature = relatedProcess.GetAllNonCompletedSignatureNodes;

            if (notCompletedNodesWithSignature != null)
            {
                for (int cn = 0; cn < notCompletedNodesWithSignature.Count; cn++)
                {
                    DataColumn signatureCheckbox = new DataColumn();
                    // DataTable column names must be unique, so two nodes with the same
                    // description would make Columns.Add throw.
                    signatureCheckbox.ColumnName = notCompletedNodesWithSignature[cn].Description;
                    signatureCheckbox.DefaultValue = notCompletedNodesWithSignature[cn].Policy.ToString();
                    signatureCheckbox.Caption = notCompletedNodesWithSignature[cn].ObjectID.ToString();

                    dtSignaturesData.Columns.Add(signatureCheckbox);
                }
            }
            else
            {
                // Set before Error_Occured because the admin-settings row it writes records this
                // flag.
                ContinueRunningOnSignatures = true;
                object[] parameters = new object[3];
                parameters.SetValue(Globals.ES_SCRIPT, 0);
                parameters.SetValue(OnObject.SmClass.ExternalName, 1);
                parameters.SetValue(OnObject.PrimaryAttributesAsString(" "), 2);

                Error_Occured(95, parameters, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
            }

            return dtSignaturesData;
        }

        /// <summary>
        /// Adds the object's row only when at least one node column follows the three fixed ones.
        /// For example, two nodes give five columns and a row whose columns 3 and 4 are set to
        /// true. With no nodes the table comes back with no rows.
        /// </summary>
        private DataTable GetObjectNodesDataTable(csNonActiveProcess relatedProcess)
        {
            DataTable dtSignaturesData = GetDatatableStructure(relatedProcess);

            if (dtSignaturesData.Columns.Count > 3)
            {
                DataRow row = dtSignaturesData.NewRow();
                row["OBJECT_ID"] = OnObject.get_Value("OBJECT_ID");
                row["CLASS_ID"] = OnObject.get_Value("CLASS_ID");
                row["AttachedObjects"] = OnObject.PrimaryAttributesAsString(",");
                for (int i = 3; i < dtSignaturesData.Columns.Count; i++)
                {
                    row[i] = true;
                }
                dtSignaturesData.Rows.Add(row);
            }

            return dtSignaturesData;
        }

        /// <summary>
        /// Returns true only when a row was built and records were created; a table with no rows,
        /// such as for a process with no open signature nodes, yields false and leaves
        /// NewSignturesData as it was.
        /// </summary>
        private bool CreateEmptySignatureOnAllNodesOfAProcess(csNonActiveProcess relatedProcess)
        {
            DataTable dtSignaturesData = GetObjectNodesDataTable(relatedProcess);
            if (dtSignaturesData.Rows.Count > 0)
            {
                newSignturesData = SignatureHandeling.CreatePreprationSignaturesRecordsForESUpgrade(dtSignaturesData, Globals.SmSession);
                return true;
            }
            return false;
        }

        /// <summary>
        /// No related process returns true with continue-running false. Several processes return
        /// true only if every one has ended; otherwise the error is logged and false is returned.
        /// One process returns true if it ended or if empty signatures were created, and false
        /// otherwise.
        /// </summary>
        public override bool Create()
        {
            List<csNonActiveProcess> relatedProcesses = RelatedProcesses(OnObject);

            if (relatedProcesses.Count > 0) //There are related processes
            {
                if (relatedProcesses.Count > 1) //There are more then 1 related processes
                {
                    if (!ProcessesEnded(relatedProcesses)) //at least 1 process wasnt finished
                    {
                        ContinueRunningOnSignatures = false;
                        object[] arguments = new object[2];
                        arguments.SetValue(OnObject.SmClass.ExternalName, 0);
                        arguments.SetValue(OnObject.PrimaryAttributesAsString(" "), 1);

                        Error_Occured(93, arguments, "jalvovan.std.NLS.Errors.RegulatoryComplaince");
                        return false;
                    }
                    else //all related processes were finished
                    {
                        ContinueRunningOnSignatures = true;
                        return true;
                    }
                }
                else //there is only 1 related process
                {
                    ContinueRunningOnSignatures = true;
                    // Short-circuit: an ended process skips record creation, so NewSignturesData
                    // stays null in that case.
                    if (ProcessesEnded(relatedProcesses)|| CreateEmptySignatureOnAllNodesOfAProcess(relatedProcesses[0]))//ended or  could create empty signatures
                    {
                        return true;

                    }
                }
            }
            else //there is no related processes
            {
                if (Util.AllSignaturesNonRelevent(OnObject))
                {
                    ContinueRunningOnSignatures = false;
                }
                else
                {
                    ContinueRunningOnSignatures = false;
                }
                // An object with no related processes always counts as handled, with
                // continue-running false whichever way AllSignaturesNonRelevent answers.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true for an empty list because no process fails the check; Create only calls it
        /// with at least one process.
        /// </summary>
        private bool ProcessesEnded(List<csNonActiveProcess> processes)
        {
            foreach (csNonActiveProcess process in processes)
            {
                if (!process.ProcessEnded)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
