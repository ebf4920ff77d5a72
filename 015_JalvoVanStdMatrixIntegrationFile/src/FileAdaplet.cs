using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartWebAppUtils;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System;
using System.IO;

namespace JalvoVan.Std.MatrixIntegration.Files
{
	public class FileAdaplet : IFileAdaplet
	{
		/// <summary>
		/// Logger and context are static, so each new instance replaces them for all instances.
		/// </summary>
		IConfigurationProvider m_configurationProvider;
		static ILogger m_logger;
		static Context m_loggerContext;

		public FileAdaplet()
			: this(null, null)
		{
		}

		public FileAdaplet(IConfigurationProvider configProvider, ILogger logger)
		{
			m_configurationProvider = configProvider ?? new ConfigurationProvider();
			m_logger = logger ?? new LoggerWrapper();
			m_loggerContext = new Context("FileAdaplet");
		}

		/// <summary>
		/// This function retrieves a file object orginized with its StoreName,relative path and StoreID by the API Adaptlet,
		/// </summary>
		/// <param name="classId">The class Id</param>
		/// <param name="session">An active SmSession object (usually created by the Adapter)</param>
		/// <param name="objectId">The object id</param>
		/// <returns>The file object orginized with its StoreName, relative path and StoreID</returns>
		public ISmObject GetFileObject(ISmSession session, short classId, int objectId)
		{
			// Validate parameters
			if (session == null)
			{
				throw new ArgumentException("Sm Session not valid");
			}

			ISmClass classObj = session.MetaInfo.get_SmClass((int)classId);

			if (classObj == null)
			{
				// Log error
				m_logger.Log(LogTypes.Error, "GetFileData failed. Requested class id does not exist");
				throw new ApplicationException("Invalid Oid - class id does not exist");
			}

			// return null if the class is not a files class
			if (!classObj.FileManaged)
			{
				return null;
			}

			//Retrieve object data from the server
			ISmObject fileObject = session.ObjectStore.NewObject(classId);
			fileObject.ObjectId = objectId;
			RetrieveObjectAttributes(ref fileObject);

			// if file is checked out file will be downloaded from the already checkout file object
			if (classObj.RevisionManaged && IsFileCheckedOut(session, fileObject))
			{
				ISmObject checkedOutRevisionFileObject = fileObject.RetrieveLastRevisionObject(RevisionFilterEnum.rfCheckedOutRevisionOnly);
				if (checkedOutRevisionFileObject != null)
				{
					RetrieveObjectAttributes(ref checkedOutRevisionFileObject);
					fileObject = checkedOutRevisionFileObject;
				}
			}

			// check user has view permissions on the file object against MatrixOne
			ISmOperation viewOperation = session.MetaInfo.get_SmOperationByName("VIEW");
			// Permission is checked on the object actually returned, which after the swap above is
			// the checked-out revision.
			if (!session.UserMetaInfo.OperationAllowedForObject(fileObject, viewOperation.Id, false))
			{
				m_logger.Log(LogTypes.Error, "user not allowed to view file");
				return null;
			}

			return fileObject;
		}

		private void RetrieveObjectAttributes(ref ISmObject fileObject)
		{
			// validate that the headers exist and add missing ones
			if (!fileObject.Data.Headers.HeaderExists("FILE_NAME"))
			{
				fileObject.AddAttributes("FILE_NAME");
			}

			if (!fileObject.Data.Headers.HeaderExists("VAULT_OBJECT_ID"))
			{
				fileObject.AddAttributes("VAULT_OBJECT_ID");
			}

			if (!fileObject.Data.Headers.HeaderExists("DIRECTORY"))
			{
				fileObject.AddAttributes("DIRECTORY");
			}

			if (!fileObject.Data.Headers.HeaderExists("STATE"))
			{
				fileObject.AddAttributes("STATE");
			}

			try
			{
				fileObject.RetrieveAttributes();
			}
			catch (Exception)
			{
				// Log error
				string vr_errorMessage = "GetFileData failed. Unable to retrieve object";
				m_logger.Log(LogTypes.Error, vr_errorMessage);
				throw new ApplicationException("err");
			}
		}

		/// <summary>
		/// This function checks whether a file is checked out.
		/// </summary>
		/// <param name="session">The sm session</param>
		/// <param name="fileObject">The file Object</param>
		/// <returns></returns>
		private bool IsFileCheckedOut(ISmSession session, ISmObject fileObject)
		{
			bool isCheckedOut = false;
			int vr_state = (int)fileObject.get_Value("STATE");
			// A non-positive STATE or int.MinValue is treated as no state, so the object counts as
			// not checked out.
			if (vr_state > 0 && vr_state != int.MinValue)
			{
				ISmOperation vl_stateOperation = session.MetaInfo.get_OperationsForClass(fileObject.ClassId, false).ItemByName("CHECKOUT");
				ISmSessionUtil sessionUtil = session.GetService("SmUtil.SmSessionUtil") as ISmSessionUtil;

				// The checkout operation's target state is the state a checked-out file carries;
				// matching it is the only test for being checked out.
				ISmObject stateObject = sessionUtil.GetTargetState(vl_stateOperation, false);
				int stateId = (int)stateObject.get_Value("OBJECT_ID");
				if (vr_state == stateId)
				{
					isCheckedOut = true;
				}
			}

			return isCheckedOut;
		}

		/// <summary>
		/// This function copies a file from MatrixOne to the given destination folder.
		/// </summary>
		/// <param name="session">The sm session</param>
		/// <param name="fileObject">The file Object</param>
		/// <param name="fileName">The file name</param>
		/// <param name="destinationFolder">The destination name</param>
		public void RetrieveFile(ISmSession session, ISmObject fileObject, string fileName, string destinationFolder)
		{
			// Validate parameters
			if (session == null)
			{
				throw new ArgumentException("Sm Session not valid");
			}

			// Validate parameters
			if (fileObject == null)
			{
				throw new ArgumentException("file SmObject not valid");
			}

			RetrieveObjectAttributes(ref fileObject);

			string vl_vaultFileName = Convert.ToString(fileObject.get_Value("FILE_NAME"));
			// A null or empty FILE_NAME means no file is attached, so this fails before any copy
			// is tried.
			if (string.IsNullOrEmpty(vl_vaultFileName))
			{
				string vr_noFilesMessage = string.Format("Object: id- {0} classId- {1} has no files attached.", fileObject.ObjectId, fileObject.ClassId);
				// Log error
				m_logger.Log(LogTypes.Error, vr_noFilesMessage, m_loggerContext);
				throw new ApplicationException(vr_noFilesMessage);
			}
			
			string vr_directory = Convert.ToString(fileObject.get_Value("DIRECTORY"));
			object vr_vaultObjectIDObject = fileObject.get_Value("VAULT_OBJECT_ID");
			// A missing vault object id is passed on as int.MinValue rather than failing here.
			var vr_vaultObjectID = vr_vaultObjectIDObject == null ? int.MinValue : (int)vr_vaultObjectIDObject;
			ISmSessionUtil sessionUtil = session.GetService("SmUtil.SmSessionUtil") as ISmSessionUtil;
			// extract file from MatrixOne Store
			if (sessionUtil != null)
			{
				int vr_res = sessionUtil.CopyFileFromVault(vr_vaultObjectID, vr_directory, vl_vaultFileName, destinationFolder, fileName);
				// Any non-zero result counts as failure; the text comes from the shared error
				// buffer, or the default message when that buffer is empty.
				if (vr_res != 0)
				{
					ISmWebAppUtils vl_webAppUtils = new SmWebAppUtils();
					ISmErrorHandlingHelper vl_errorHandler = vl_webAppUtils.ErrorHandlingHelper;

					string vr_error = vl_errorHandler.GetErrorBuffer();
					if (string.IsNullOrEmpty(vr_error))
					{
						vr_error = Constants.DefaultErrorMessage;
					}

					m_logger.Log(LogTypes.Error, "Unable to retrieve file " + fileName + " - " + vr_error);

					throw new ApplicationException(vr_error);
				}

			}
		}

		/// <summary>
		/// Returns the External Store name defined for the MatrixOne External store (configured in the System Configuration)
		/// Note if the store key is not defined in the system configuration, an empty string is returned
		/// </summary>
		/// <returns>the Name of the MatrixOne External Store on which this instance of this initialzes</returns>
		public string GetStoreName()
		{
			string storeName = string.Empty;

			object storeNameObj = null;

			IConfiguration configuration = m_configurationProvider.CreateConfiguration();
			if (configuration != null)
			{
				storeNameObj = configuration["jalvovan.std.MatrixIntegration.config", Constants.StoreKeyName];
			}

			// A missing key yields an empty string rather than null, so callers can always use the
			// result as text.
			if (storeNameObj != null)
			{
				storeName = storeNameObj.ToString();
				m_logger.Log(LogTypes.Error, "External MatrixOne Store name is " + storeName, m_loggerContext);
			}
			else
			{
				m_logger.Log(LogTypes.Error, "System Configuration doesn't define the MatrixOne External Store Name", m_loggerContext);
			}

			return storeName;
		}

        /// <summary>
        /// Delete all the already extracted files (fetched from vault)
        /// </summary>
        /// <param name="path">path of folder to delete</param> 
        public void DeleteTemporaryFiles(string path, TimeSpan deleteThreshold)
        {
            m_logger.Log(LogTypes.Error, "Starting to delete temporary files extracted from vault");
            try
            {
                DirectoryInfo vl_folder = new DirectoryInfo(path);
                DirectoryInfo[] vl_directories = vl_folder.GetDirectories();
                // Folders created before now minus the threshold are removed; with a one-hour
                // threshold at 12:00, anything created before 11:00 goes.
                DateTime vl_deletePreviousToDate = DateTime.Now - deleteThreshold;
                foreach (DirectoryInfo directory in vl_directories)
                {
                    if (directory.CreationTime < vl_deletePreviousToDate)
                    {
                        // Each folder is deleted on its own so one locked folder does not stop the
                        // rest of the round.
                        try
                        {
                            directory.Delete(true);
                        }
                        catch (Exception exz)
                        {
                            string info = string.Format("Failed to delete directory: {0}. Error: {1}", directory.Name, exz.Message);
                            m_logger.Log(LogTypes.Warning, info);
                        }
                    }
                }
                m_logger.Log(LogTypes.Warning, "Finished this round of deleting temporary files");
            }
            catch (Exception ex)
            {
                m_logger.Log(LogTypes.Warning, "Failed to delete temporary files: " + ex.Message);
            }
        }
	}
}
