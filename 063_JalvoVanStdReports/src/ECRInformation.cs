/*
 * Produces the ECR information report: one table for each subject, which are General, Impact, each
 * configured attachment folder, ECO and Signoffs. The constructor builds the subject list and the
 * report definition, and fetches the workflow process of the selected ECR. Perform has to load the
 * ECR and ECO classes from admin settings before anything reads TablesClasses or searches for
 * ECOs. It then loads the user settings, shows the dialog and starts the worker. ProcessReport
 * fills each visible section according to its subject. It uses the ECR object itself, the objects
 * attached in the process's folders, the ECOs linked to the ECR, and the process history, which
 * gives the signoffs.
 */
using System;
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
	public class ECRInformation : StandardReports
	{
		/// <summary>
		/// Workflow process of the selected ECR, retrieved in the constructor. Signoffs, attachment
		/// folders and attached objects are all read from it.
		/// </summary>
		ISmFlowProcess              m_smFlowProcessObject;
		/// <summary>
		/// Assigned only by GetECRInformationSettings, together with m_smECOClass, so both stay
		/// null until Perform has run it.
		/// </summary>
		ISmClass                    m_smECRClass; 
		ISmClass                    m_smECOClass; 
		ISmClass                    m_smAttachmentFolderClass;
		/// <summary>
		/// Folder names from GetCreateECRFoldersSettings. Each one becomes its own table subject,
		/// placed between Impact and ECO.
		/// </summary>
		string[]                    m_arrAttachmentFolderDefinedNames;

		#region Construction
		public ECRInformation(ISmSession smSession, ISmRecordList smRecListIn) : base(smSession, smRecListIn)
		{
			try
			{
				GetCreateECRFoldersSettings(out m_smAttachmentFolderClass, out m_arrAttachmentFolderDefinedNames);
				// There are four fixed subjects plus one per folder. With folders A and B the
				// order is General, Impact, A, B, ECO, Signoffs, a length of 6. TablesClasses
				// builds a row array of the same length.
				string[] arrSubjects = new string[m_arrAttachmentFolderDefinedNames.Length + 4];
				arrSubjects[0] = "General";
				arrSubjects[1] = "Impact";
                for (int idx = 0; idx < m_arrAttachmentFolderDefinedNames.Length; idx++)
                {
					arrSubjects[2 + idx] = m_arrAttachmentFolderDefinedNames[idx];
                }
				arrSubjects[2 + m_arrAttachmentFolderDefinedNames.Length] = "ECO";
				arrSubjects[3 + m_arrAttachmentFolderDefinedNames.Length] = "Signoffs";

				// The section name "ECRInformationReport" is also the subject under which
				// SetSettings and GetUserSettings store the user's choices.
				m_oReportDefinition = new ECRReportDefinition(this,
					                                          "ECRInformationReport", 
					                                          "Header",
					                                          arrSubjects,                                              
					                                          m_arrAttachmentFolderDefinedNames);
				m_oDataSource = new ECRInformationDataSource(Session, SmObject, m_oReportDefinition);
				// The flow store is obtained by service name. The process is keyed by the selected
				// object's class id and object id.
				ISmFlowStore smFlowStoreObject = smSession.GetService("SmartFlow.SmFlowStore") as ISmFlowStore;
                m_smFlowProcessObject = smFlowStoreObject.RetrieveFlowProcess(SmObject.ClassId, SmObject.ObjectId); 
			}
			catch
			{
				throw;
			}        
		}

		/// <summary>
		/// Null if m_oDataSource is not an ECRInformationDataSource.
		/// </summary>
		ECRInformationDataSource TypedDataSource
		{
			get
			{
				return m_oDataSource as ECRInformationDataSource;
			}
		}

		#endregion Construction

		#region Overrides
		internal override string Title
		{
			get
			{
				return "ECR Information Report";
			}
		}
		/// <summary>
		/// Returns one row of three classes per table subject, n+4 rows in all like the subject
		/// array. Folder rows hold only nulls, because the real class of a folder's content is set
		/// per class group in AddMultiObjectsToTable. The Signoffs row puts the users class first
		/// and the SF_NODE class third. That matches the user-then-role arguments
		/// AddSignoffsToTable passes to AddObjectToTable.
		/// </summary>
		internal override ISmClass[][] TablesClasses
		{
			get
			{
				ISmClass smClassECR       = SmClassByClassMechanismName("SF_NODE");
				ISmClass smClassUsers     = Session.MetaInfo.get_SmClassByTableName("USERS");

				ISmClass[][] retVal;
				retVal = new ISmClass[m_arrAttachmentFolderDefinedNames.Length + 4][];

				// These rows contain null if this property is read before
				// GetECRInformationSettings has assigned m_smECRClass and m_smECOClass.
				retVal[ (int)Sections.sMain ] = new ISmClass[] {m_smECRClass,null,null};
				retVal[ (int)Sections.sLink ] = new ISmClass[] {m_smECRClass,null,null};

				for (int idx = 0; idx < m_arrAttachmentFolderDefinedNames.Length; idx++)
				{
					retVal[ (int)Sections.sLink + 1 + idx] = new ISmClass[] {null,null,null};
				}

				retVal[ (int)Sections.sLink + 1 + m_arrAttachmentFolderDefinedNames.Length ] = new ISmClass[] {m_smECOClass,null,null};
				retVal[ (int)Sections.sLink + 2 + m_arrAttachmentFolderDefinedNames.Length ] = new ISmClass[] {smClassUsers,null,smClassECR};

				return retVal;
			}
		}
		#endregion Overrides

		#region Public
		public override void Perform()
		{
			try
			{
				// Must come first, because m_smECRClass is null until this call and the next line
				// dereferences it.
				GetECRInformationSettings();
				m_sSupportedClassName = m_smECRClass.Name;
				CheckSelected();

				GetSettings();
				
				// The result starts as Cancel. If the GUI handler does not set OK, the method
				// returns here without running the report.
				DialogEventArgs dialogEventArgs = new DialogEventArgs(DialogResult.Cancel);
				OnShowGUI(dialogEventArgs);
				if (dialogEventArgs.Result != DialogResult.OK)
					return;

				DisplayProgress();
				RunWorker();
			}
			catch(Exception x)
			{
				throw x;
			}
			finally
			{
				// Runs on every exit, including a cancelled dialog or an exception, so
				// CloseProgress is reached even when DisplayProgress never ran.
				CloseProgress();
			}
		}
		protected override void GetSettings()
		{
			try
			{
				GetAdminSettings();
				GetUserSettings();
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		protected override void SetSettings()
		{			
			try
			{	
				// Record 0 carries the base user settings and, in VBS_VALUE_1, the checked ECR
				// kind ids. GetUserSettings reads that same field back.
				ISmRecordList smRecL = m_smSettingsFunctions.GetEmptySettingData(false);
				SetUserSettings(smRecL);
				smRecL.set_ValueAsString(Globals.VBS_VALUE_1, 0, TypedDataSource.CheckedECRKindIds);
				m_smSettingsFunctions.SetSettingValues("StandardReports", 
					                                   "ECRInformationReport", 
					                                   false, 
					                                   Session.UserMetaInfo.UserId, 
					                                   smRecL as SmRecordList);
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		protected override void ProcessReport()
		{
            try
            {
				base.ProcessReport();

				AddSelectedObjectToHeaderTable();

				// Sections are dispatched by subject. Null or hidden sections produce no rows.
				foreach (TableSectionArray oTableSections in Report.TablesSections)
				{
					if (oTableSections == null)
					{
						continue;
					}
					if (oTableSections.Hidden)
    					continue;
				
					ISmMultiObjects smMultiObjects = null;

					switch (oTableSections.TableSubject.Subject)
					{
						// Both subjects list the selected ECR itself as a single row.
						case "General":
						case "Impact":
		    				AddObjectToTable(SmObject, null, null, oTableSections);
							break;
						case "ECO":
                            ISmObjects smECOObjects = SearchForECOObjects();
							AddObjectsToTable(smECOObjects, oTableSections);
							break;
						case "Signoffs":
							ISmCompositeObjects smSignoffsCompositeObjects = SearchForSignoffObjects();
							AddSignoffsToTable(smSignoffsCompositeObjects, oTableSections);
							break;
						// Any other subject is matched against the folder names, and the inner
						// break only leaves the for loop. A folder named like a fixed subject is
						// handled by that case instead.
						default:
							for (int idx = 0; idx < m_arrAttachmentFolderDefinedNames.Length; idx++)
							{
								if (oTableSections.TableSubject.Subject == m_arrAttachmentFolderDefinedNames[idx])
								{
									smMultiObjects = SearchForAttachedObjects(m_arrAttachmentFolderDefinedNames[idx]);
									AddMultiObjectsToTable(smMultiObjects, oTableSections);
									break;
								}
							}
							break;
					}
				} // foreach (TableSectionArray oTableSections in Report.TablesSections)

				// The report is written once, after all sections are filled.
				WriteReport();
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		/// <summary>
		/// Each composite from SearchForSignoffObjects holds the role node object in class slot 0
		/// and the executor user in slot 1. Index i pairs the two into one row.
		/// </summary>
		void AddSignoffsToTable(ISmCompositeObjects smSignoffsCompositeObjects, TableSectionArray oTableSections)
		{
			if ((smSignoffsCompositeObjects == null) || (smSignoffsCompositeObjects.Count == 0))
				return;
			
			try
			{

				ISmObjects smRoleObjects = smSignoffsCompositeObjects.ObjectsByClassId (smSignoffsCompositeObjects.get_ClassId(0) );
				ISmObjects smUsersObjects = smSignoffsCompositeObjects.ObjectsByClassId (smSignoffsCompositeObjects.get_ClassId(1) );
				
				for (int i=0; i < smSignoffsCompositeObjects.Count; i++)
				{
					AddObjectToTable(smUsersObjects[i], null, smRoleObjects[i], oTableSections);
				}
			} 
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Each element of smMultiObjects is the group for one class, as built by
		/// SearchForAttachedObjects.
		/// </summary>
		void AddMultiObjectsToTable(ISmMultiObjects smMultiObjects, TableSectionArray oTableSections)
		{
			try
			{
				if ((smMultiObjects == null) || (smMultiObjects.Count <= 0))
					return;

				for (int idx = 0; idx < smMultiObjects.Count; idx++)
				{
					ISmObjects smObjects = smMultiObjects[idx];
					
					if (smObjects == null)
					{
						continue;
					}

					// The section is borrowed for each class group. It receives the group's class
					// and ' - ClassName' is appended to its subject, so folder 'Docs' with class
					// 'Drawing' gives 'Docs - Drawing'. A table is created and filled, then the
					// subject and classes are restored so the next group starts from the same
					// state.
					if (!oTableSections.ClassesAreNotInitialized)
					{
						oTableSections.InitializeClasses(new ISmClass[]{smObjects.SmClass, null, null});
						string sSubject = oTableSections.TableSubject.Subject;
						oTableSections.TableSubject.Subject += " - "+smObjects.SmClass.Name;
						CreateTable(oTableSections);
						AddObjectsToTable(smObjects, oTableSections);
						oTableSections.TableSubject.Subject = sSubject;
						oTableSections.UninitializeClasses();
					}
				}
			}
			catch
			{
				throw;
			}
		}
		#endregion Public

		#region Protected
		protected override void GetAdminSettings()
		{
			base.GetAdminSettings();
		}
		/// <summary>
		/// Reads class names from the admin subjects 'ECO' and 'ECR' under 'StandardReports', using
		/// only VBS_VALUE_1 of the first record. A missing setting throws error 00502 and a name
		/// that CheckClass rejects throws 00504, so Perform stops before any dialog is shown.
		/// </summary>
		void GetECRInformationSettings()
		{
			string      sErrorMessage = String.Empty;
			ISmRecordList	smRecLSettings = null;
			int			nIdx = 0;
			try
			{
                smRecLSettings = m_smSettingsFunctions.GetSettingValues("StandardReports", "ECO", true, -1);
                if (smRecLSettings == null || smRecLSettings.RecordCount == 0)
				{
					object[]	objArr = new object[]{ "ECO", "StandardReports" };
					sErrorMessage = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", objArr);
					throw new Exception(TranslateError("00502", sErrorMessage, objArr));		
				}
				string strECOClassName = smRecLSettings.get_ValueAsString(Globals.VBS_VALUE_1,nIdx);
				ISmClass smClass;
				// Assigns the field and tests it in one step. On failure the field is left null.
				if ((m_smECOClass = smClass = CheckClass( strECOClassName )) == null)
				{
					object[]    objArr = new object[]{ strECOClassName, "StandardReports", "ECO" };
					sErrorMessage = Utils.FormatString("First Value '{0}' in the Admin setting for section '{1}', subject '{2}' is invalid. Contact your system administrator.", objArr);
					throw new Exception(TranslateError("00504", sErrorMessage, objArr));		
				}
				
                smRecLSettings = m_smSettingsFunctions.GetSettingValues("StandardReports", "ECR", true, -1);
                if (smRecLSettings == null || smRecLSettings.RecordCount == 0)
				{
					object[]	objArr = new object[]{ "ECR", "StandardReports" };
					sErrorMessage = Utils.FormatString("No settings found in the Admin setting  for '{0}' subject of '{1}' section", objArr);
					throw new Exception(TranslateError("00502", sErrorMessage, objArr));		
				}
				string strECRClassName = smRecLSettings.get_ValueAsString(Globals.VBS_VALUE_1,nIdx);
				if ((m_smECRClass = smClass = CheckClass( strECRClassName )) == null)
				{
					object[] objArr = new object[]{ strECRClassName, "StandardReports", "ECR" };
					sErrorMessage = Utils.FormatString("First Value '{0}' in the Admin setting for section '{1}', subject '{2}' is invalid. Contact your system administrator.", objArr);
					throw new Exception(TranslateError("00504", sErrorMessage, objArr));		
				}
			}
			catch (Exception x)
			{
				throw x;
			}
		}
		/// <summary>
		/// Missing user settings are not an error. The current values of the data source are kept.
		/// </summary>
		protected override void GetUserSettings()
		{
			ISmRecordList smRecLSettings;

			try
			{
				smRecLSettings = m_smSettingsFunctions.GetSettingValues("StandardReports", "ECRInformationReport", false, Session.UserMetaInfo.UserId);
				if (smRecLSettings != null && smRecLSettings.RecordCount != 0)
				{
					GetUserSettings(smRecLSettings);

					TypedDataSource.CheckedECRKindIds = smRecLSettings.get_ValueAsString(Globals.VBS_VALUE_1, 0);
				}
			}
			catch (Exception x)
			{
				throw x;
			}
		}

		#endregion Protected
			
		#region Private
		/// <summary>
		/// Returns null when the process has no secondary linked objects or no folder matches the
		/// name. Returns an empty collection when no linked object is in the folder. Only objects
		/// of each composite's first class are considered, and each candidate costs one
		/// IsObjectLinkedToFolder query. Matches are grouped under their class id as a string.
		/// </summary>
		ISmMultiObjects SearchForAttachedObjects (string sAttachmentFolderName)
		{
			try
			{
				ISmMultiCompositeObjects	smSecondaryLinkedObjects = m_smFlowProcessObject.SecondaryLinkedObjects;
				if ( (smSecondaryLinkedObjects == null) || (smSecondaryLinkedObjects.Count == 0) )
					return null;

				ISmObject smFolder = GetFolder(sAttachmentFolderName);
				if (smFolder == null)
					return null;

				ISmMultiObjects smAttachedObjects = Session.ObjectStore.NewMultiObjects();

				for (int nIndex =0; nIndex < smSecondaryLinkedObjects.Count; nIndex++)
				{
					ISmCompositeObjects smCompositeObjects = smSecondaryLinkedObjects[nIndex];

					ISmObjects smObjects = smCompositeObjects.ObjectsByClassId (smCompositeObjects.get_ClassId(0));

					for (int i=0; i<smObjects.Count; i++)
					{
						ISmObject smObject = smObjects[i];

						if (IsObjectLinkedToFolder (smFolder, smObject))
						{
							smAttachedObjects.AddObject ( smObject.ClassId.ToString(), smObject);
						}
					}
				}
				return smAttachedObjects;
			}
			catch
			{
				throw;
			}
		} // SearchForAttachedObjects method

		/// <summary>
		/// Finds ECOs related to the ECR through the first link class that the ECR class defines
		/// towards the ECO class. Role 'L' is that link and role 'S' is the ECO. BuildSelect takes
		/// its select list from the report's 'ECO' section.
		/// </summary>
		ISmObjects SearchForECOObjects ( )
        {
            try
            {
                ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();
                ISmClasses smClasses = SmObject.SmClass.GeneralLinks.GetLinkClasses ( m_smECOClass.ClassId );
                smQueryDefinition.Roles.Add ( smClasses[0].ClassId, "L" );
                smQueryDefinition.Roles.Add ( m_smECOClass.ClassId, "S" );
				BuildSelect(smQueryDefinition, Report["ECO"], new string[] { "S", null, null });
                return SmObject.RetrieveRelations ( smQueryDefinition );
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// Builds one composite per process history entry, adding the role node's object before the
		/// executor. AddSignoffsToTable relies on that order. Returns null when there is no
		/// history.
		/// </summary>
		ISmCompositeObjects SearchForSignoffObjects ( )
		{
			try
			{
				ISmProcessHistory smProcessHisory = m_smFlowProcessObject.ProcessHistory;

				if ( (smProcessHisory == null) || (smProcessHisory.Count == 0) )
					return null;

				ISmCompositeObjects smSignoffsCompositeObjects = Session.ObjectStore.NewCompositeObjects();
				
				for (int i=0; i<smProcessHisory.Count; i++)
				{
					ISmProcessHistoryItem SmProcessHistoryItem = smProcessHisory[i];
				    ISmObject SmRoleObject = SmProcessHistoryItem.Node.SmObject;
					ISmObject SmExecutorUserObject = SmProcessHistoryItem.History.Executor;

					ISmCompositeObject smCompositObject = Session.ObjectStore.NewCompositeObject();
					
					smCompositObject.AddObject (SmRoleObject);
					smCompositObject.AddObject (SmExecutorUserObject);
					smSignoffsCompositeObjects.Add (smCompositObject);
				}
				return smSignoffsCompositeObjects;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Queries the folder's relations to objects of the candidate's class through the first
		/// link class, selecting only the ids. Returns whether the candidate is among the results.
		/// </summary>
		bool IsObjectLinkedToFolder (ISmObject smFolderObject, ISmObject smLinkedObject)
		{
			try
			{
				ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();
				ISmClasses smClasses = smFolderObject.SmClass.GeneralLinks.GetLinkClasses ( smLinkedObject.ClassId );
				smQueryDefinition.Roles.Add ( smClasses[0].ClassId, "L" );
				smQueryDefinition.Roles.Add ( smLinkedObject.ClassId, "S" );
				smQueryDefinition.Select.Add ( "OBJECT_ID", "S", true );
                smQueryDefinition.Select.Add ( "CLASS_ID", "S", true);

				ISmObjects smObjects = smFolderObject.RetrieveRelations ( smQueryDefinition );

				if ( smObjects != null && smObjects.GetObjectIndex(smLinkedObject.ClassId, smLinkedObject.ObjectId) >= 0 )
				{
					return true;
				}
				return false;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Looks only at objects of the attachment folder class in the process data. Returns the
		/// first one whose TDM_ID contains the name as a substring, so a name 'A' also matches a
		/// folder 'AB'. Returns null when nothing matches.
		/// </summary>
		ISmObject GetFolder (string sFolderName)
		{
			try
			{
				//Checking if folder already exists
				ISmMultiObjects smObjectsData = m_smFlowProcessObject.ObjectsData;

				if ( (smObjectsData == null) || (smObjectsData.Count == 0) )
					return null;

				ISmObjects smExistingFolders = m_smFlowProcessObject.ObjectsData.ItemByClassId ( m_smAttachmentFolderClass.ClassId );
				
				if ( (smExistingFolders == null) || (smExistingFolders.Count == 0) )
					return null;
								
				for (int i=0; i<smExistingFolders.Count; i++)
				{
					ISmRecord smRecord = smExistingFolders[i].Data;
					string sFolderObjectName = smRecord.get_ValueAsString ("TDM_ID");

					if (sFolderObjectName.Contains(sFolderName))
					{
						return smExistingFolders[i];
					}
				}
				return null;

			}
			catch (Exception x)
			{
				throw x;
			}
		}
			
		#endregion Private
}
}
