using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Solutions.ESMechanismUpgrade;
using JalvoVan.Std.RCF.Common;

using System.Runtime.InteropServices;


namespace ESMechanismUpgrade
{
    //this dll is the objectModelInstanceMigrationExt dll
    [ComVisible(true)] [Guid("7EE527AB-4FB0-47a3-AB26-70108DC7289B")]
    public class SmEsUpgrade : ISmMdoMigrationExt
    {
        private const string OldFdaESMechanismName = "TDM_FDA_ES_FIELDS";
        private const int numberOfRecords = 1500;
        private const string superClassTableAlias = "SC";
        private const string classTableAlias = "C";
        private const string adminClassAlias = "adminSett";
        
        private bool m_upgradeSuccessful;
        private ISmRecordList m_newSignatures;
        private int m_lastSignatureObjectID;
        private int signatureCounter;
        private bool continueRunningOnSignatures;

        public SmEsUpgrade() { }

        #region ISmMdoMigrationExt Members
        //this tool should be only run from DMD
        public void Execute(SmSession smSession, out string warningString)
        {
            csUpgradeUtil.RunByDmd = true;
            RunTool(smSession, out warningString);
        }
        #endregion
        //this function is accusing when this tool is run from FDA upgrade
        public void ExecuteFromUpgradeEXE(ISmSession smSession)
        {
            csUpgradeUtil.RunByDmd = false;
            string warning;
            RunTool(smSession, out warning);
        }

        private void RunTool(ISmSession smSession, out string warningString)
        {
            csUpgradeUtil util;

            try
            {
                Globals.Settings(smSession);//to make sure everything is loaded
            }
            catch (Exception ex)//meaning that the ES mechanism is not loaded
            {
                util = csUpgradeUtil.Instance();
                util.WriteMessageToLogFile(ex.Message);
                warningString = FailedWarning(util);
                return;
            }

            util = csUpgradeUtil.Instance();
            util.InitUpgradeUtil();//the instance may have been created before the session existed
            Globals.Silent.InvokeScripts = false;
            
            m_upgradeSuccessful = true;
            m_lastSignatureObjectID = GetSignatureLastObjectID();
            ISmRecordList onClasses = GetAllOldESClasses();
            Upgrade(onClasses);
            onClasses = null;
            if (!m_upgradeSuccessful)
                warningString = FailedWarning(util);
            else
                warningString = string.Empty;
            util.Dispose();
        }
        private string FailedWarning(csUpgradeUtil util)
        {
            csUtil autility = new csUtil(Globals.SmSession);
            string[] parameters = new string[1];
            parameters[0] = SystemLogger.LogFilePath("RCF_UPGRADE");            
            return autility.CreateNLSMessage("99",string.Empty,parameters, "jalvovan.std.NLS.Errors.FDA");
        }

        #region Retriving Information
        private ISmRecordList GetAllOldESClasses() 
        {
            ISmRecordList records= new SmRecordListClass();

            short? classId= (short)Globals.SmSession.MetaInfo.get_MechanismId(OldFdaESMechanismName);
            short mechanismId;
            if (classId != null)
                mechanismId = classId.Value;
            else
            {
                m_upgradeSuccessful = false;
                return records;
            }
            ISmClasses allClasses=Globals.SmSession.MetaInfo.SmAllClasses;
            if (allClasses.Count > 0)
            {
                if (allClasses[0].AttributeExists("CLASS_ID"))
                {
                    ISmClassAttribute classIdAttribute = allClasses[0].Attributes.ItemByName("CLASS_ID");
                    records.AddHeader(classIdAttribute.Name, classIdAttribute.Size, classIdAttribute.AttributeType);
                }
            }
            for (int i = 0; i < allClasses.Count; i++)
            {
                if (!Globals.SmSession.MetaInfo.IsClassInternal(allClasses[i].ClassId) && allClasses[i].MechanismManaged(mechanismId) && !allClasses[i].HasChildren)
                {
                    int newIndex = records.AddRecord();
                    records.set_ValueAsSmallIntByIndex(0, newIndex, allClasses[i].ClassId);
                }
            }
            allClasses = null;
            return records;            
        }
        private void Upgrade(ISmRecordList onClasses)
        {
            m_newSignatures = new SmRecordListClass();
            m_newSignatures.CapacityIncrement = numberOfRecords;

            for (int i = 0; i < onClasses.RecordCount; i++)
            {
                ISmClass onClass = Globals.SmSession.MetaInfo.get_SmClass(onClasses.get_ValueAsSmallInt("CLASS_ID", i));
                csUtil util = new csUtil(Globals.SmSession);
                string[] parameters = new string[1];
                parameters[0] = onClass.ExternalName;
                WriteProgress(util.CreateNLSMessage("102", "Creating signatures for Class " + onClass.ExternalName, parameters, "jalvovan.std.NLS.Errors.FDA"), true);
                CreateSignaturesForAllObjects(onClass);                
            }
           UpdateLastObjectIDTableForES();
        }

        private ISmRecordList GetErrorObjects(ISmClass smClass, ISmSession smSession)
        {
            ISmSimpleQuery q = smSession.ObjectStore.NewSimpleQuery();
            q.SelectStatement = GetErrorObjectsSelectStatment(smClass, smSession);

            // Support more then 1000 records - just in case...
            q.MaxSelectedRecords = -1;
            q.Parameters.AddHeader("ES_UPGRADE_ERROR_OBJECTS", 256, SmDataTypesEnum.SM_DT_STRING);
            q.Parameters.set_ValueAsString("ES_UPGRADE_ERROR_OBJECTS", 0, "ES_UPGRADE_ERROR_OBJECTS");

            q.Run();
            return q.QueryResult;
        }

        private string GetErrorObjectsSelectStatment(ISmClass smClass, ISmSession smSession)
        {
            StringBuilder sb = new StringBuilder();
            ISmClass superClass = null;
            if (smClass.SuperClassId != -32767)
            {
                superClass = smSession.MetaInfo.get_SmClass(smClass.SuperClassId);
            }

            sb.Append(CreateErrorSelectClause(smClass, superClass));
            sb.Append(CreateErrorFromClause(smClass, superClass, smSession));
            return sb.ToString();
        }
        private string CreateErrorSelectClause(ISmClass smClass, ISmClass superClass)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select ");
            if (superClass != null)
            {
                for (int i = 0; i < superClass.Attributes.Count; i++)
                {

                    if (CheckUpdateAttribute(superClass.Attributes[i].Name))
                    {
                        sb.Append(superClassTableAlias + "." + superClass.Attributes[i].Name + ", ");
                    }
                }
            }
            for (int i = 0; i < smClass.Attributes.Count; i++)
            {
                if ((superClass == null || !superClass.AttributeExists(smClass.Attributes[i].Name)) && CheckUpdateAttribute(smClass.Attributes[i].Name))
                {
                    sb.Append(classTableAlias + "." + smClass.Attributes[i].Name + ", ");
                }
            }
            sb.Append(adminClassAlias + "." + Globals.VBS_VALUE_3 + ", ");
            sb.Append(adminClassAlias + "." + Globals.VBS_VALUE_4);

            return sb.ToString();
        }
        private string CreateErrorFromClause(ISmClass smClass, ISmClass superClass, ISmSession smSession)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" From ");
            sb.Append(smClass.TableName + " " + classTableAlias);

            if (superClass != null)
            {

                sb.Append(" join " + superClass.TableName + " " + superClassTableAlias);
                sb.Append(" on " + classTableAlias + ".OBJECT_ID");
                sb.Append(" = " + superClassTableAlias + ".OBJECT_ID");
            }
            ISmClass adminSettClass = smSession.MetaInfo.get_SmClassByName("Admin Setting");
            sb.Append(" join " + adminSettClass.TableName + " " + adminClassAlias);
            sb.Append(" on " + adminClassAlias + "." + Globals.VBS_SECTION + " = $ES_UPGRADE_ERROR_OBJECTS");
            sb.Append(" and " + adminClassAlias + "." + Globals.VBS_VALUE_1 + " = " + classTableAlias + ".OBJECT_ID");
            sb.Append(" and " + adminClassAlias + "." + Globals.VBS_VALUE_2 + " = ");
            if (superClass != null)
            {
                sb.Append(superClassTableAlias + ".CLASS_ID");
            }
            else
            {
                sb.Append(classTableAlias + ".CLASS_ID");
            }
            return sb.ToString();
        }

        private ISmRecordList GetAllObjects(ISmClass smClass, ISmSession smSession, int lastObjectID)
        {
            ISmQuery q = smSession.ObjectStore.NewQuery();
            ISmQueryDefinition def = q.QueryDefinition;
            def.Roles.Add(smClass.ClassId, "F");
            AddUpgradeAttributes(smClass, def, "F");
            def.OrderBy.Add("OBJECT_ID", 0, OrderByTypeEnum.SM_ORDERBY_ASC, "F");
            def.Where.Add(string.Empty, "OBJECT_ID", ">", lastObjectID, false, "F");
            def.RecordLimit = numberOfRecords;
            q.QueryResult.CapacityIncrement = numberOfRecords;
            q.RunEx(Globals.Silent.Clone());

            return q.QueryResult;
        }
        private ISmRecordList GetObjects(ISmClass smClass, ISmSession smSession, int lastObjectID)
        {
            if (csUpgradeUtil.RunByDmd)
            {
                return GetAllObjects(smClass, smSession, lastObjectID);
            }
            else
            {
                //if the error query is run the upgrade needs to run on it only once and then end
                //otherwise we will be looking for object that are after error object  which 
                //should not be accorting in this upgrade with the setting query
                lastObjectID = -2147483647;
                return GetErrorObjects(smClass, smSession);
            }
        }        

        #endregion

        #region Auxillary Functions
        private void AddUpgradeAttributes(ISmClass onClass, ISmQueryDefinition def, string role)
        {
            for (int i = 0; i < onClass.Attributes.Count; i++)
            {
                if (CheckUpdateAttribute(onClass.Attributes[i].Name) == false)
                    continue;
                def.Select.Add(onClass.Attributes[i].Name, role, false);
            }
        }
        private bool CheckUpdateAttribute(string attributeName)
        {
            if (attributeName == "OBJECT_ID" || attributeName == "CLASS_ID"
                    || attributeName.IndexOf("_ES_") > -1 || attributeName.StartsWith("TDMX"))
            {
                if (attributeName != "TDMX_ES_DETAILS")//the old memo that is been talked about is already using our TDMX naming
                    return true;
            }
            return false;
        }

        private OldSignature GetSignatureInstance(ISmObject onObject, string signerNameAttributeName,
                string signDateAttributeName, string nodeDescriptionAttributeName, int signatureCounter)
        {
            csUpgradeUtil util = csUpgradeUtil.Instance();
            string signatureName = ((ISmRecord)onObject.Data).get_ValueAsString(signerNameAttributeName);
            if (!util.IsSignatureNA(signatureName))
            {
                if (util.IsSignatureEmpty(signatureName, ((ISmRecord)onObject.Data).get_ValueAsString(signDateAttributeName)))
                {
                    return new OldEmptySignature(onObject, signatureCounter);
                }
                else
                {
                    return new OldFullSignature(onObject, signerNameAttributeName, signDateAttributeName, nodeDescriptionAttributeName, signatureCounter);
                }
            }
            return new OldNonReleventSignature(onObject, signerNameAttributeName, signDateAttributeName, signatureCounter);
        }

        private void CopyOldMemoToNewMemo(ISmObject onObject)
        {
            ((ISmRecord)onObject.Data).set_ValueAsString("TDMX_ES_DETAILS", ((ISmRecord)onObject.Data).get_ValueAsString("TDM_MEANING_OF_SIGNATURE"));
            onObject.UpdateEx(Globals.Silent);
        }
        #endregion

        #region Create Signatures
        //this fuction retrives the objects from the database using paging
        //it runs on all the objects that belong to a given class.
        //then each of these object will be manange to transfer the signatures
        //less then 1500 records meaning this is the end of objects.
        private void CreateSignaturesForAllObjects(ISmClass smClass)
        {
            ISmRecordList records = new SmRecordListClass();
            records.CapacityIncrement = numberOfRecords;

            int lastObjectID = 0;
            while (lastObjectID != -2147483647)
            {
                records = GetObjects(smClass, Globals.SmSession, lastObjectID);
                for (int i = 0; i < records.RecordCount; i++)
                {
                    signatureCounter = 1;
                    continueRunningOnSignatures = false;
                    if (!csUpgradeUtil.RunByDmd)
                    {
                        signatureCounter = records.GetRecord(i).get_ValueAsInteger(Globals.VBS_VALUE_3);
                        string continueStr = records.GetRecord(i).get_ValueAsString(Globals.VBS_VALUE_4);
                        if (continueStr.ToUpper() == "TRUE")
                        {
                            continueRunningOnSignatures = true;
                        }
                        else
                        {
                            continueRunningOnSignatures = false;
                        }
                    }
                    ISmObject onObject = Globals.SmSession.ObjectStore.ObjectFromData(records.GetRecord(i), true);
                    onObject.AddAttributes("TDM_MEANING_OF_SIGNATURE");
                    onObject.AddAttributes("TDMX_ES_DETAILS");
                    onObject.RetrieveAttributes();

                    if (!csUpgradeUtil.RunByDmd)
                    { 
                        DeleteErrorAdminSetting(onObject);
                    }

                    CopyOldMemoToNewMemo(onObject);

                    CreateSignaturesForObject(onObject);
                    onObject = null;
                    
                }
                if (records.RecordCount < numberOfRecords || !csUpgradeUtil.RunByDmd)
                {
                    lastObjectID = -2147483647;
                    return;
                }
                else
                    lastObjectID = records.GetRecord(numberOfRecords - 1).get_ValueAsInteger("OBJECT_ID");
            }
        }

        private void DeleteErrorAdminSetting(ISmObject errorObject)
        {
            ISmRecord data = new SmRecordClass();
            data.AddHeader(Globals.VBS_VALUE_1, 50, SmDataTypesEnum.SM_DT_STRING);
            data.AddHeader(Globals.VBS_VALUE_2, 50, SmDataTypesEnum.SM_DT_STRING);
            data.AddHeader(Globals.VBS_VALUE_3, 50, SmDataTypesEnum.SM_DT_STRING);
            data.AddHeader(Globals.VBS_VALUE_4, 50, SmDataTypesEnum.SM_DT_STRING);
            data.set_ValueAsString(Globals.VBS_VALUE_1, errorObject.ObjectId.ToString());
            data.set_ValueAsString(Globals.VBS_VALUE_2, errorObject.ClassId.ToString());
            data.set_ValueAsString(Globals.VBS_VALUE_3, ((ISmRecord)errorObject.Data).get_ValueAsString(Globals.VBS_VALUE_3));
            data.set_ValueAsString(Globals.VBS_VALUE_4, ((ISmRecord)errorObject.Data).get_ValueAsString(Globals.VBS_VALUE_4));

            csAdminFunctions adminFunc = new csAdminFunctions((ISmSession)errorObject.ObjectStore.Session);
            adminFunc.DeleteSettings("ES_UPGRADE_ERROR_OBJECTS", true, -1, data);
        }

        private void CreateSignaturesForObject(ISmObject onObject)
        {
            csUtil util = new csUtil(Globals.SmSession);
            string[] parameters = new string[1];
            parameters[0] = onObject.PrimaryAttributesAsString(" ");
            WriteProgress(util.CreateNLSMessage("103", "Creating signatures for Object " + onObject.PrimaryAttributesAsString(" "),
                parameters, "jalvovan.std.NLS.Errors.FDA"), true);

            string signerNameAttributeName = string.Empty;
            string signDateAttributeName = string.Empty;
            string nodeDescriptionAttributeName = string.Empty;
            csUpgradeUtil util2 = csUpgradeUtil.Instance();
            util2.IncermentAttributeNames(ref signatureCounter, ref signerNameAttributeName, ref signDateAttributeName, ref nodeDescriptionAttributeName);
            while (util2.SignatureExists(onObject.Data, signerNameAttributeName, signDateAttributeName))
            {
                OldSignature os = GetSignatureInstance(onObject.Clone(), signerNameAttributeName, signDateAttributeName, nodeDescriptionAttributeName, signatureCounter - 1);//the counter already points at the next signature
                if (!os.Create())
                {
                    m_upgradeSuccessful = false;
                }
                else
                {
                    if (os is OldEmptySignature)
                    {
                        OldEmptySignature oes = (OldEmptySignature)os;
                        if (oes.NewSignturesData != null)
                        {
                            AddNewSignatures(oes.NewSignturesData);
                        }
                    }
                    if (os is OldFullSignature && !(os is OldNonReleventSignature))
                    {
                        OldFullSignature ofs = (OldFullSignature)os;
                        if (ofs.NewSignatureDate != null)
                        {
                            AddNewSignature((SmRecord)ofs.NewSignatureDate);  
                        }
                    }
                }
                onObject = os.OnObject.Clone();

                if (csUpgradeUtil.RunByDmd)
                {
                    if (!os.ContinueRunningOnSignatures)
                    {
                        os.Dispose();
                        break;
                    }
                }
                else
                {
                    if (continueRunningOnSignatures)
                    {
                        os.Dispose();
                        break;
                    }
                }
                os.Dispose();
                util2.IncermentAttributeNames(ref signatureCounter, ref signerNameAttributeName, ref signDateAttributeName, ref nodeDescriptionAttributeName);
            }
        }
        private void AddNewSignatures(ISmRecordList toAdd)
        {
            if (m_newSignatures.HeaderCount == 0)
            {
                m_newSignatures = toAdd.CloneHeaders(numberOfRecords);
            }            
            for (int i = 0; i < toAdd.RecordCount; i++)
            {
                AddNewSignature(toAdd.GetRecord(i));
            }
        }
        private void AddNewSignature(SmRecord toAdd)
        {
            if (m_newSignatures.HeaderCount == 0)
            {
                m_newSignatures.CreateFromRecord(toAdd);
            }
            m_lastSignatureObjectID++;
            toAdd.set_ValueAsInteger("OBJECT_ID", m_lastSignatureObjectID);
            m_newSignatures.CatSmRecord(toAdd);
            ISmClass esClass = Globals.SmSession.MetaInfo.get_SmClassByName("TDMX Signature");
            Globals.SmSession.DatabaseConnection.InsertIntoTableEx(esClass.TableName, (SmRecordList)m_newSignatures, 0);
            m_newSignatures.ClearValues();
        }
        private void UpdateLastObjectIDTableForES()
        {
            ISmClass esClass = Globals.SmSession.MetaInfo.get_SmClassByName("TDMX Signature");
            string sql = "update TDM_LAST_OBJECT_ID set OBJECT_ID"
                + " ='" + m_lastSignatureObjectID
                + "' where CLASS_ID ='"
                + esClass.ClassId + "'";
            ISmDatabaseConnection dbc = Globals.SmSession.DatabaseConnection;
            dbc.ExecSQL(sql);
            dbc.TransactionCommit();
        }        
        private int GetSignatureLastObjectID()
        {
            ISmClass signatureClass = Globals.SmSession.MetaInfo.get_SmClassByName("TDMX Signature");
            ISmObject signatureObject = Globals.SmSession.ObjectStore.NewObject(signatureClass.ClassId);
            signatureObject.FillDefaults();
            signatureObject.InsertEx(Globals.Silent);
            int lastObjectId = signatureObject.ObjectId;
            signatureObject.DeleteEx(Globals.Silent);
            return lastObjectId;
        }
        #endregion
        
        #region progress
        private JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner.ISmDmdCallback m_dmdCallBack;
        public JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner.ISmDmdCallback DmdCallback
        {
            get { return m_dmdCallBack; }
            set { m_dmdCallBack = value; }
        }
        private void WriteProgress(string progressNotification, bool incermentProgress)
        {
            if (DmdCallback != null)
            {
                DmdCallback.SetStatusString(progressNotification);
                if (incermentProgress)
                {
                    DmdCallback.IncProgressPosition(1);
                }
            }
        }
        #endregion
    }
#if ES_UPGRADE_006_OLD_EMPTY_SIGNATURE // older copy of 041's OldEmptySignature.cs, which is the one built
    //this class will be instabntiat when a signature dateField is empty and the owner signature
    //was found by non empty name.
    //there is two situations: objects that are process managed and objects that are not process managed
    //    this class represent empty signatures on nonProcess managed objects.
    //    basiclly we need to isolate fullySigned processes
    //    and if an object is  managedBy more then 1 object then it will not corrupt objects as well
    //in process managed obhjects its a apolymorphism 
    internal class OldEmptySignature : OldSignature
    {
        private ISmRecordList newSignturesData;
        public OldEmptySignature(ISmObject onObject, int signatureNumber) : base(onObject, signatureNumber) { }

        public ISmRecordList NewSignturesData
        {
            get { return newSignturesData; }
        }

        #region Create EmptySignature For Non Fully Signed Process
        private DataTable GetDatatableStructure(csNonActiveProcess relatedProcess)
        {

            csSignatureHandeling signatureHandeling = new csSignatureHandeling();
            DataTable datatable = new DataTable();
            datatable.Columns.Add("OBJECT_ID");
            datatable.Columns["OBJECT_ID"].ColumnMapping = MappingType.Hidden;//This will make sure that this value would save in the datatable
            datatable.Columns.Add("CLASS_ID");
            datatable.Columns["CLASS_ID"].ColumnMapping = MappingType.Hidden;//This will make sure that this value would save in the datatable
            datatable.Columns.Add("AttachedObjects");
            
            ISmNodes allNodes = relatedProcess.GetAllNonCompletedSignatureNodes;
            if (allNodes != null)
            {
                for (int i = 0; i < allNodes.Count; i++)
                {
                    DataColumn dataColumn = new DataColumn();
                    dataColumn.ColumnName = ((ISmNode)allNodes[i]).Description;
                    dataColumn.DefaultValue = ((ISmNode)allNodes[i]).Policy.ToString();
                    dataColumn.Caption = ((ISmNode)allNodes[i]).ObjectID.ToString();
                    datatable.Columns.Add(dataColumn);
                }
            }
            else
            {
                ContinueRunningOnSignatures = true;
                string[] parameters = new string[3];
                parameters[0] = Globals.ES_SCRIPT;
                parameters[1] = OnObject.SmClass.ExternalName;
                parameters[2] = OnObject.PrimaryAttributesAsString(" ");
                Error_Occured(95, parameters, "jalvovan.std.NLS.Errors.FDA");
            }
            return datatable;
        }
        private DataTable GetObjectNodesDataTable(csNonActiveProcess relatedProcess)
        {
            DataTable datatable = GetDatatableStructure(relatedProcess);
            if (datatable.Columns.Count > 3)
            {
                DataRow dataRow = datatable.NewRow();
                dataRow["OBJECT_ID"] = OnObject.get_Value("OBJECT_ID");
                dataRow["CLASS_ID"] = OnObject.get_Value("CLASS_ID");
                dataRow["AttachedObjects"] = OnObject.PrimaryAttributesAsString(",");
                for (int i = 3; i < datatable.Columns.Count; i++)
                {
                    dataRow[i] = true;
                }
                datatable.Rows.Add(dataRow);
            }
            return datatable;
        }
        private bool CreateEmptySignatureOnAllNodesOfAProcess(csNonActiveProcess relatedProcess)
        {
            DataTable dataTable = GetObjectNodesDataTable(relatedProcess);
            if (dataTable.Rows.Count > 0)
            {
                newSignturesData = SignatureHandeling.CreatePreprationSignaturesRecordsForESUpgrade(dataTable, Globals.SmSession);
                return true;
            }
            return false;
        }
        public override bool Create()
        {
            List<csNonActiveProcess> processes = base.RelatedProcesses(OnObject);
            if (processes.Count > 0)
            {
                if (processes.Count > 1)//if multiple processes - we are not sure what was the actually process that wanted to create the empty signatures
                {
                    if (ProcessesEnded(processes))
                    {
                        ContinueRunningOnSignatures = true;
                        return true;
                    }
                    else
                    {                        
                        ContinueRunningOnSignatures = false;
                        string[] parameters = new string[2];
                        parameters[0] = OnObject.SmClass.ExternalName;
                        parameters[1] = OnObject.PrimaryAttributesAsString(" ");
                        Error_Occured(93, parameters, "jalvovan.std.NLS.Errors.FDA");
                        return false;
                    }
                }
                ContinueRunningOnSignatures = true;
                return ProcessesEnded(processes)?ProcessesEnded(processes):CreateEmptySignatureOnAllNodesOfAProcess(processes[0]);

            }
            else //In this situation we need to isolate all the attributes that are not relevant
            {
                if (Util.AllSignaturesNonRelevent(OnObject))
                {
                    ContinueRunningOnSignatures = false;
                    return true;
                }
                ContinueRunningOnSignatures = false;//no attributes that are signature  but are not releveant
                return true;
            }
        }

        private bool ProcessesEnded(List<csNonActiveProcess> processes)
        {
            for (int i = 0; i < processes.Count; i++)
            {
                if (!processes[i].ProcessEnded)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
#endif
}
