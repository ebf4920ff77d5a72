/*
 * Supplies the job server's shared helpers: splitting and probing file paths, creating folders
 * with a write test and an error dialog, copying a document's file from its vault into the work
 * directory and moving it back, formatting object attributes as text, building translated
 * messages, and loading and checking custom job types by reflection. The class keeps no state; the
 * session, work directory, log and interface table all come from Globals. Vault transfers go
 * through the SmSessionUtil service and pick the vault from the object's STATE.
 * LoadCustomJobAssembly runs LoadAssembly first and then ImplementsICustomJob on the loaded type.
 */
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics;

using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal;

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// Every method works only from its arguments and from Globals at call time, so any instance
    /// behaves the same and callers may create one wherever it is needed.
    /// </summary>
    public class csUtil
    {
        /// <summary>
        /// Split file name to Directory, File name & Extention.
        /// </summary>
        /// <param name="FullName">Full path</param>
        /// <param name="Directory">Directory Path</param>
        /// <param name="FileName"></param>
        /// <param name="Extension"></param>
        /// <returns></returns>
        public bool SplitDirFileNameExtension(String FullName, out string Directory, out string FileName, out string Extension)
        {
            // Each part is found on its own, from the last separator or the last dot; for
            // C:\jobs\plan.v2.pdf the parts are "C:\jobs", "plan.v2" and "pdf". The return value
            // is always true, so callers must check the out strings instead.
            Directory = GetDirectory(FullName);
            FileName = GetFileName(FullName);
            Extension = GetExtension(FullName);
            return true;
        }

        /// <summary>
        /// Split Path
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public string GetDirectory(string Path)
        {
            // Both separators: the job server also runs where '/' separates the folders.
            int pos = Path.LastIndexOfAny(new char[] { '\\', '/' });
            // The separator itself is dropped, so C:\jobs\plan.pdf gives C:\jobs. A bare name with
            // no separator gives an empty string, which FileBackToVault rejects as an invalid
            // path.
            if (pos != -1)
                return Path.Substring(0, pos);
            else
                return String.Empty;
        }

        /// <summary>
        /// Split FileName
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public string GetFileName(string Path)
        {
            // The name lies between the last separator and the last dot. For C:\dir\report.pdf,
            // posDir is 6 and posPoint is 13, so Substring(7, 6) yields "report".
            int posPoint = Path.LastIndexOf(".");
            int posDir = Path.LastIndexOfAny(new char[] { '\\', '/' });
            // A dot that is missing or sits before the last separator gives an empty result.
            // C:\a.b\file has posPoint 4 and posDir 6, so the method returns "" rather than
            // "file".
            if (posPoint > posDir)
            {
                if (posDir != -1)
                {
                    return Path.Substring(posDir + 1, posPoint - 1 - posDir);
                }
                else
                {
                    // With no separator, all the text before the last dot is the name, so
                    // "report.pdf" gives "report".
                    return Path.Substring(0, posPoint);
                }
            }
            else
                return String.Empty;
        }

        /// <summary>
        /// Split Extension
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public string GetExtension(string Path)
        {
            // Only the last dot counts and separators are not looked at, so "archive.tar.gz" gives
            // "gz" and C:\a.b\file gives "b\file". An empty result is what CopyFileToLocal and
            // FileBackToVault reject.
            int pos = Path.LastIndexOf(".");
            if (pos != -1)
                return Path.Substring(pos + 1);
            else
                return String.Empty;
        }

        /// <summary>
        /// Creates the specified folder
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public bool CreateDirectory(string Path)
        {
            // Eliminate last "\" 
            while (Path.EndsWith("\\"))
            {
                // Trailing backslashes are stripped so that the last backslash found below is the
                // one before the final folder name. Only backslashes are stripped, not '/'.
                Path = Path.Substring(0, Path.Length - 1);
            }

            // A missing folder is created level by level, with a write probe where a new level
            // starts. An existing folder gets only the read/write probe.
            if (!Directory.Exists(Path) == true)
            {
                string errorOut;
                string errorMessage;
                // PRE: D:\\MyFolder\\Documents and Settings\\MyDir1
                int pos = 0;

                // Walks the backslashes from left to right. With D:\A\B, LastIndexOf is 4; the
                // first pass sets pos to 2 and tests "D:", the second sets pos to 4 and tests
                // "D:\A", and then the loop ends. Forward slashes are not treated as separators
                // here.
                while (pos < Path.LastIndexOf("\\"))
                {
                    // see if we need to create folder from root - like D:\\
                    pos = Path.IndexOf("\\", pos + 1);

                    // An existing prefix is probed for writing only when its next level is still
                    // missing, because that is where a new folder would be made. Existing levels
                    // are passed over without a probe.
                    if (Directory.Exists(Path.Substring(0, pos)))
                    {
                        // Is Root exists - like D:\\
                        // Check permissions
                        int nextPos = Path.IndexOf("\\", pos + 1);
                        string childPath = nextPos == -1 ? Path : Path.Substring(0, nextPos);
                        // The probe message and ID from CheckRW are discarded. Message 28822 takes
                        // their place and names the existing parent folder that failed the probe.
                        if (!Directory.Exists(childPath) && !CheckRW(Path.Substring(0, pos), out errorOut, out errorMessage))
                        {
                            frmMsgBox frmGetNote = new frmMsgBox();
                            SmButton btnOk = new SmButton("OK", DialogResult.OK);
                            object[] parameters = new object[1];
                            parameters.SetValue(Path.Substring(0, pos), 0);
                            errorMessage = this.CreateNLSMessage("28822", "You do not have permissions on folder {0}.", parameters);
                            Globals.WriteToLog(errorMessage);
                            // The error is logged first and then shown in a dialog with one OK
                            // button. Levels created in earlier passes of the loop are left in
                            // place when false is returned.
                            frmGetNote.Start(MessageDegree.Error, errorMessage, btnOk);

                            return false;
                        }
                    }
                    else
                    {
                        // First time this folder is accessed
                        Directory.CreateDirectory(Path.Substring(0, pos));
                    }
                }

                // The loop stops before the final segment, so this call is what creates the last
                // level.
                Directory.CreateDirectory(Path);
                return true;
            }
            else
            {
                // Directory Exists !
                // Check R/W permissions on path
                string errorOut;
                string errorMessage;
                // For an existing folder, the message ID and template come from CheckRW: 28064,
                // with a {0} placeholder that is filled with the folder path.
                if (!CheckRW(Path, out errorOut, out errorMessage))
                {
                    frmMsgBox frmGetNote = new frmMsgBox();
                    SmButton btnOk = new SmButton("OK", DialogResult.OK);
                    object[] parameters = new object[1];
                    parameters.SetValue(Path, 0);
                    errorMessage = this.CreateNLSMessage(errorOut, errorMessage, parameters);
                    Globals.WriteToLog(errorMessage);
                    frmGetNote.Start(MessageDegree.Error, errorMessage, btnOk);
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Ceck if we have RW permission to path
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="errorID">Error ID. '0' if ok</param>
        /// <param name="errorMessage">NLSable message</param>
        /// <returns></returns>
        public bool CheckRW(string Path, out string errorID, out string errorMessage)
        {
            // Returns true with ID "0" when the path can be opened or created. Any exception gives
            // false with ID 28064 and a template whose {0} the caller fills. The exception text is
            // written only to the console.
            FileStream inFile = null;
            // hack to check R/W on directory
            if (Directory.Exists(Path) || Path.IndexOf(".") == -1) //if there is no file name we get here
            {
                // An existing folder, or any path without a dot, is treated as a folder, and a
                // probe file named Read Write Check.log inside it is used. A path that has a dot
                // and is not an existing folder is opened as a file.
                Path += "\\Read Write Check.log";
            }

            try
            {
                // OpenOrCreate creates an empty file when the target is missing. A file path that
                // did not exist before is therefore left behind as an empty file; only the probe
                // file is deleted afterwards.
                inFile = new FileStream(Path, FileMode.OpenOrCreate);
                inFile.Close();
                // The probe is recognised by its name part, which GetFileName reduces to "Read
                // Write Check". A caller's own file with that name part is deleted as well.
                if (GetFileName(Path) == "Read Write Check")
                {
                    File.Delete(Path);
                }
                errorMessage = "";
                errorID = "0";
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // On failure the stream is also closed and the probe removed. File.Delete does not
                // throw when the file is absent.
                if (inFile != null)
                {
                    inFile.Close();
                }
                if (GetFileName(Path) == "Read Write Check")
                {
                    File.Delete(Path);
                }
                errorMessage = "File {0} is inaccessible";
                errorID = "28064";
                return false;
            }
        }



        /// <summary>
        /// Get values for UserAccountManagmentValue
        /// </summary>
        /// <param name="Parameter"></param>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public object GetUserAccountMgmValue(UserAccountManagmentValue Parameter, string UserName, string Password)
        {
            // The per-user values use the given login and password instead of the session user.
            // Every other value is passed to the one-argument overload, so both overloads agree on
            // the policy values.
            ISmRawSession rawSession = (ISmRawSession)Globals.SmGlobalSession;
            ISmRawUserAccountManagement rawUAM = (ISmRawUserAccountManagement)rawSession.UserAccountManagementObject;

            switch (Parameter)
            {
                case UserAccountManagmentValue.HashedPassword:
                    return rawUAM.HashPassword(UserName, Password);
                case UserAccountManagmentValue.UserLockStatus:
                    return rawUAM.GetUserLockStatus(UserName);
                default:
                    return GetUserAccountMgmValue(Parameter);
            }
        }

        /// <summary>
        /// Get values for UserAccountManagmentValue
        /// </summary>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public object GetUserAccountMgmValue(UserAccountManagmentValue Parameter)
        {
            // The global session is cast to ISmRawSession on every call. The cast throws if
            // Globals.SmGlobalSession does not implement that interface.
            ISmRawSession rawSession = (ISmRawSession)Globals.SmGlobalSession;
            ISmRawUserAccountManagement rawUAM = (ISmRawUserAccountManagement)rawSession.UserAccountManagementObject;

            switch (Parameter)
            {
                case UserAccountManagmentValue.MaxPasswordAge:
                    return rawUAM.MaximumPasswordAge;
                case UserAccountManagmentValue.MinPasswordAge:
                    return rawUAM.MinimumPasswordAge;
                case UserAccountManagmentValue.MinPasswordLength:
                    return rawUAM.MinimumPasswordLength;
                case UserAccountManagmentValue.AccountLockoutThreshhold:
                    return rawUAM.AccountLockoutThreshold;
                // Without explicit credentials, the hash and the lock status are taken for the
                // login stored in the session's user meta info.
                case UserAccountManagmentValue.HashedPassword:
                    ISmUserMetaInfo userInfo = (ISmUserMetaInfo)Globals.SmGlobalSession.UserMetaInfo;
                    return rawUAM.HashPassword(userInfo.UserLogin, userInfo.UserPassword);
                case UserAccountManagmentValue.UserLockStatus:
                    ISmUserMetaInfo userinfo2 = (ISmUserMetaInfo)Globals.SmGlobalSession.UserMetaInfo;
                    return rawUAM.GetUserLockStatus(userinfo2.UserLogin);
                // An enum value not listed here returns null, so callers must null-check the boxed
                // result before casting it.
                default:
                    return null;
            }
        }


        /// <summary>
        /// Copy file to local folder
        /// </summary>
        /// <param name="docObject"></param>
        /// <param name="fileName"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool CopyFileToLocal(ISmObject docObject, out string fileName, out string errorInfo)
        {
            // Copies the document's vault file into Globals.WorkDirecroty under its
            // CAD_REF_FILE_NAME. On success, fileName holds the local path and errorInfo is empty.
            // On failure, errorInfo holds a translated or exception message, and fileName may hold
            // the reference name or the vault file name instead of a path.
            object[] parameters = new object[10];
            ISmObject vaultObject;
            VaultTypeEnum VaultType;
            string oldFileName;
            string oldVaultDir = "";
            fileName = "";
            //Check that file name exists
            oldFileName = docObject.Data.get_ValueAsString("CAD_REF_FILE_NAME");

            // A name without an extension is rejected up front, because the copy below rebuilds
            // the file name from its name and extension parts.
            if (oldFileName == null || this.GetExtension(oldFileName) == "")
            {
                errorInfo = CreateNLSMessage("28901", "The file name does not exist or is corrupt", null);
                return false;
            }

            // Only STATE 3 (VT_OS vault) and STATE 1 (VT_WIP vault) can be copied. STATE 4 and
            // every other value give message 28065 with an empty second argument.
            switch (docObject.Data.get_ValueAsInteger("STATE"))
            {
                case 3:
                    VaultType = VaultTypeEnum.VT_OS;
                    break;
                case 1:
                    VaultType = VaultTypeEnum.VT_WIP;
                    break;
                case 4:
                    parameters.SetValue(oldFileName, 0);
                    parameters.SetValue("", 1);
                    errorInfo = CreateNLSMessage("28065", "File {0} state is not suitable for the operation {1}", parameters);
                    fileName = oldFileName;
                    return false;

                default:
                    parameters.SetValue(oldFileName, 0);
                    parameters.SetValue("", 1);
                    errorInfo = CreateNLSMessage("28065", "File {0} state is not suitable for the operation {1}", parameters);
                    fileName = oldFileName;
                    return false;
            }
            //Get Session
            SmSessionUtil objSessionUtil = (SmSessionUtil)Globals.SmGlobalSession.GetService("SmUtil.SmSessionUtil");

            //Create the vault object according to the state we on
            vaultObject = objSessionUtil.GetVaultForObject(VaultType, docObject);

            // When no vault object is found, the existence check is skipped and the copy below is
            // still attempted.
            if (vaultObject != null)
            {
                oldFileName = docObject.Data.get_ValueAsString("FILE_NAME");
                oldVaultDir = docObject.Data.get_ValueAsString("DIRECTORY");
                // A nonzero result from FileExists is taken as "not found". The check uses the
                // vault-side FILE_NAME and DIRECTORY, which can differ from CAD_REF_FILE_NAME.
                if (objSessionUtil.FileExists(vaultObject.ObjectId, oldVaultDir, oldFileName) != 0)
                {
                    parameters.SetValue(oldFileName, 0);
                    parameters.SetValue(vaultObject.Data.get_ValueAsString("VAULT_NAME"), 1);
                    parameters.SetValue(oldVaultDir, 2);
                    errorInfo = CreateNLSMessage("332", "File '{0}' does not exist in vault '{1}' sub-folder '{2}'.", parameters);
                    Globals.WriteToLog(errorInfo);
                    parameters = null; 
                    // On this path, fileName gets the vault file name, not the reference name set
                    // by the earlier failures.
                    fileName = oldFileName;
                    return false;
                }
            }

            // The local target is the work directory plus the reference name; work directory
            // C:\Work and drawing.dwg give C:\Work\drawing.dwg.
            fileName = Globals.WorkDirecroty + System.IO.Path.DirectorySeparatorChar + docObject.Data.get_ValueAsString("CAD_REF_FILE_NAME");
            // Any earlier copy is deleted first, so that the File.Exists check after the transfer
            // shows whether this copy succeeded.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            try
            {

                // Transfer from VAULT to local station.
                string vaultDir1;
                string FileName1;
                string Extension1;

                // The path is split and rejoined so the service gets the folder and the file name
                // separately: C:\Work\drawing.dwg becomes "C:\Work" and "drawing.dwg".
                this.SplitDirFileNameExtension(fileName, out vaultDir1, out FileName1, out Extension1);
                FileName1 = FileName1 + "." + Extension1;

                // Keep this order: AddReferenceToFileCopy gets the target folder and name before
                // CopyObjectFileFromVaultPermission writes the file with FileModeEnum.SmReadOnly.
                objSessionUtil.AddReferenceToFileCopy(docObject, docObject, (int)MoveActionEnums.SmWORKDIRECTORY, vaultDir1, FileName1, true);
                
                objSessionUtil.CopyObjectFileFromVaultPermission(docObject, FileName1, vaultDir1, FileModeEnum.SmReadOnly);

            }
            catch (Exception exp)
            {
                // An exception from the service ends the copy and returns its raw message rather
                // than a translated one.
                parameters = null;
                errorInfo = exp.Message;
                return false;

            }

            // The service can return without throwing and still leave no file, so existence is the
            // final test. Message 3084 names the file and the folder.
            if (!File.Exists(fileName))
            {
                parameters.SetValue(GetFileName(fileName) + "." + GetExtension(fileName), 0);
                parameters.SetValue(this.GetDirectory(fileName), 1);
                errorInfo = CreateNLSMessage("3084", "An error occurred while copying the file from the vault. File: '{0}' folder: '{1}'.", parameters);
                parameters = null;
                return false;
            }
            parameters.SetValue(fileName, 0);
            // The success note is looked up in the FDA message namespace, not in the Common one
            // used for the errors above.
            Globals.WriteToLog(CreateNLSMessage("11", "Could not find NLS:File copied to {0}", parameters, "jalvovan.std.NLS.Errors.FDA"));
            parameters = null;
            errorInfo = "";
            return true;
        }

        /// <summary>
        /// CHECK-IN file to original vault
        /// </summary>
        /// <param name="docObject"></param>
        /// <param name="fileName"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool FileBackToVault(ISmObject docObject, string fileName, out string errorInfo)
        {
            // Checks the local file back into the vault chosen from STATE. vaultid starts at 0 and
            // stays 0 when no vault object is found for that state. It then carries the vault id
            // into MoveFileToVault and afterwards holds that call's result.
            int vaultid = 0;

            string vaultDir;
            string FileName1;
            string Extension1;

            bool deleteOldVaultFile = false;

            object[] parameters = new object[10];
            //Get Session
            SmSessionUtil objSessionUtil = (SmSessionUtil)Globals.SmGlobalSession.GetService("SmUtil.SmSessionUtil");
            //Create the vault according to the state we on
            switch (docObject.Data.get_ValueAsSmallInt("STATE"))
            {
                // Same state mapping as CopyFileToLocal: 1 uses the VT_WIP vault and 3 uses the
                // VT_OS vault. GetVaultForObject is called a second time to read the id once the
                // result is known to be non-null.
                case 1:
                    if (objSessionUtil.GetVaultForObject(VaultTypeEnum.VT_WIP, docObject) == null)
                        objSessionUtil.GetVaultDirectoryForObject(VaultTypeEnum.VT_WIP, docObject);
                    else
                        vaultid = objSessionUtil.GetVaultForObject(VaultTypeEnum.VT_WIP, docObject).ObjectId;
                    break;
                case 3:
                    if (objSessionUtil.GetVaultForObject(VaultTypeEnum.VT_OS, docObject) == null)
                        objSessionUtil.GetVaultDirectoryForObject(VaultTypeEnum.VT_OS, docObject);
                    else
                        vaultid = objSessionUtil.GetVaultForObject(VaultTypeEnum.VT_OS, docObject).ObjectId;
                    break;
                // STATE 4 and any other value stop here with message 28065 and empty arguments.
                case 4:
                    parameters.SetValue("", 0);
                    parameters.SetValue("", 1);
                    errorInfo = CreateNLSMessage("28065", "File {0} state is not suitable for the operation {1}", parameters);
                    parameters = null;
                    return false;

                default:
                    parameters.SetValue("", 0);
                    parameters.SetValue("", 1);
                    errorInfo = CreateNLSMessage("28065", "File {0} state is not suitable for the operation {1}", parameters);
                    parameters = null;
                    return false;
            }


            // The local path must have a folder, a name and an extension. For C:\Work\drawing.dwg
            // these are "C:\Work", "drawing" and "dwg".
            SplitDirFileNameExtension(fileName, out vaultDir, out FileName1, out Extension1);

            if (vaultDir == string.Empty)
            {
                errorInfo = CreateNLSMessage("28901", "The file name does not exist or is corrupt", null);
                parameters = null;
                return false;
            }
            else if (fileName == string.Empty)
            {
                errorInfo = CreateNLSMessage("28901", "The file name does not exist or is corrupt", null);
                parameters = null;
                return false;
            }
            else if (Extension1 == string.Empty)
            {
                errorInfo = CreateNLSMessage("28901", "The file name does not exist or is corrupt", null);
                parameters = null;
                return false;
            }
            // Transfer from local station to VAULT. 
            vaultid = objSessionUtil.MoveFileToVault(vaultDir, FileName1 + "." + Extension1, vaultid, docObject.Data.get_ValueAsString("DIRECTORY"), docObject.Data.get_ValueAsString("FILE_NAME"), deleteOldVaultFile);
            // MoveFileToVault gets the local folder and name, the vault id, and the document's
            // DIRECTORY and FILE_NAME as the target, with deleteOldVaultFile always false. A
            // nonzero result is read as failure and reported with message 3086.
            if (vaultid != 0)
            {

                parameters.SetValue(GetFileName(fileName) + "." + GetExtension(fileName), 0);
                parameters.SetValue(GetDirectory(fileName), 1);
                errorInfo = CreateNLSMessage("3086", "An error occurred while moving the file back to the vault. File: '{0}' folder: '{1}'.", parameters);
                parameters = null;
                return false;
            }
            parameters = null;
            errorInfo = "";
            return true;
        }

        /// <summary>
        /// Close all instances of process by name
        /// </summary>
        /// <param name="processName"></param>
        public void CloseProcess(string processName)
        {
            // The name is matched without the .exe extension, for example "notepad". Process.Kill
            // throws for a process that has already exited or cannot be stopped, and that
            // exception ends the loop, leaving later matches running.
            Process[] curUserProc = System.Diagnostics.Process.GetProcessesByName(processName);
            foreach (Process proc in curUserProc)
            {
                proc.Kill();
            }
        }


        /// <summary>
        /// Get ISmobject value as string
        /// </summary>
        /// <param name="STObject"></param>
        /// <param name="AttName"></param>
        /// <param name="DateFormat"></param>
        /// <param name="Result"></param>
        /// <returns></returns>
        public bool GetValue(ISmObject STObject, string AttName, string DateFormat, out string Result)
        {
            // Retrieve the attribute
            ISmClassAttribute STAtt;
            // Returns false only when the attribute is missing from the object, and logs message
            // 8500 in that case. Any attribute type not handled below returns true with an empty
            // Result.
            object[] parameters = new object[10];

            STAtt = STObject.Attributes.ItemByName(AttName);
            if (STAtt == null)
            {
                parameters.SetValue(AttName, 0);
                Globals.WriteToLog(CreateNLSMessage("8500", "'{0}' header does not exist in the record list.", parameters));
                parameters = null;
                Result = "";
                return false;
            }
            Result = "";
            switch (STAtt.AttributeType)
            {
                case SmDataTypesEnum.smAttTypeShortChar:
                case SmDataTypesEnum.smAttTypeInteger:
                    // An integer or short-char attribute named Globals.VBS_DATE_TIME holds
                    // date-time text. That text is parsed with the current culture, converted to
                    // local time and printed in the default format.
                    if (STAtt.Name == Globals.VBS_DATE_TIME)
                    {
                        Result = STObject.Data.get_ValueAsString(AttName).ToString();
                        Result = Convert.ToDateTime(Result).ToLocalTime().ToString();
                    }
                    else 
                    {
                        Result = STObject.Data.get_ValueAsString(AttName);
                    }
                    break;
                case SmDataTypesEnum.smAttTypeReference:

                    // A reference attribute shows the referenced object's display value. When
                    // there is no referenced projection, projection id 0 is passed.
                    ISmProjection refAttProjection = STAtt.ReferencedProjection;
                    int projectionId = refAttProjection == null ? 0 : refAttProjection.Id;
                    Result = STObject.RetrieveDisplayValue(AttName, projectionId);
                    break;

                case SmDataTypesEnum.smAttTypeFloat:
                case SmDataTypesEnum.smAttTypeBoolean:
                    Result = STObject.Data.get_ValueAsString(AttName);
                    break;

                case SmDataTypesEnum.smAttTypeDate:
                case SmDataTypesEnum.smAttTypeDateTime:
                    // A date value of 0 means no value and gives an empty string instead of a
                    // formatted date.
                    if (STObject.Data.get_ValueAsDate(AttName) == 0)
                    {
                        Result = "";
                    }
                    else
                    {
                        // An empty DateFormat falls back to Globals.ST_EXT_FORMATE. The change
                        // applies only to this call.
                        if (DateFormat == "")
                        {
                            DateFormat = Globals.ST_EXT_FORMATE;
                        }
                        Result = STObject.Data.get_ValueAsString(AttName).ToString();

                        // Only objects of the "TDMX Signature" class are shifted to local time
                        // before formatting. Other dates are formatted as stored.
                        if (STObject.SmClass.Name == "TDMX Signature")
                        {
                            Result = Convert.ToDateTime(Result).ToLocalTime().ToString(DateFormat);
                        }
                        else
                        {
                            Result = Convert.ToDateTime(Result).ToString(DateFormat);
                        }

                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Create NLS based message
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="defaultMessage"></param>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public string CreateNLSMessage(string messageID, string defaultMessage, object[] Parameters)
        {
            // Uses the Common error namespace. Call the four-argument overload for other areas, as
            // CopyFileToLocal does for FDA messages.
            return CreateNLSMessage(messageID, defaultMessage, Parameters, "jalvovan.std.NLS.Errors.Common");
        }

        /// <summary>
        /// Create NLS based message WITH spacific area
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="defaultMessage"></param>
        /// <param name="Parameters"></param>
        /// <param name="namespaceUri"></param>
        /// <returns></returns>
        public string CreateNLSMessage(string messageID, string defaultMessage, object[] Parameters, string namespaceUri)
        {
            // A new csTranslator is created on each call. The namespace, ID, default text and
            // Parameters are handed to it, and its result is returned in place of the default.
            csTranslator translator = new csTranslator();
            defaultMessage = translator.GetErrorMessage(namespaceUri, messageID, defaultMessage, Parameters);
            return defaultMessage;
        }

        /// <summary>
        /// Check if External Job Type (loaded type according to progID) implements ICustomJob
        /// </summary>
        /// <param name="ExternalJobType"></param>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public bool ImplementsICustomJob(System.Type ExternalJobType, out string interfaceName)
        {
            // Two phases must both pass. First, each ICustomJob method must exist by name on the
            // type with matching parameters. Second, each public method of the type that is listed
            // in Globals.ICustomJobInfo must match that table for every parameter. interfaceName
            // is set before any check, so callers can report it on failure.
            System.Type type = typeof(ICustomJob);
            interfaceName = type.Name;

            // It is enough to check defined methods. They also have Params

            foreach (System.Reflection.MethodInfo intMethod in type.GetMethods())
            {
                // GetMethod by name alone throws AmbiguousMatchException when the type has
                // overloads of that name, and that exception is not caught here.
                System.Reflection.MethodInfo findName = ExternalJobType.GetMethod(intMethod.Name);
                if (findName == null)
                {
                    return false;
                }
                else
                {
                    //check if type, name and count or parameters match
                    if (intMethod.GetParameters().GetLength(0) == findName.GetParameters().GetLength(0))
                    {
                        // Parameters are compared in pairs by index: return type text, Position,
                        // IsOptional, IsLcid, IsRetval and the short type name. The namespace of a
                        // parameter type is not compared in this phase.
                        for (int j = 0; j < intMethod.GetParameters().GetLength(0); j++)
                        {
                            System.Reflection.ParameterInfo intParameter = (System.Reflection.ParameterInfo)intMethod.GetParameters().GetValue(j);
                            System.Reflection.ParameterInfo extParameter = (System.Reflection.ParameterInfo)findName.GetParameters().GetValue(j);
                            if (intMethod.ReturnType.ToString() == findName.ReturnType.ToString())
                            {
                                if (intParameter.Position.ToString() == extParameter.Position.ToString())
                                {
                                    if (intParameter.IsOptional.ToString() == extParameter.IsOptional.ToString())
                                    {
                                        if (intParameter.IsLcid.ToString() == extParameter.IsLcid.ToString())
                                        {
                                            if (intParameter.IsRetval.ToString() == extParameter.IsRetval.ToString())
                                            {
                                                if (intParameter.ParameterType.Name == extParameter.ParameterType.Name)
                                                {
                                                    // continue moves on to the next parameter. The first
                                                    // mismatch anywhere returns false.
                                                    continue;
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Now check methods + parameters + imp methods according to the table from icustomjobs.xml

            foreach (System.Reflection.MethodInfo MethodInfo in ExternalJobType.GetMethods())
            {
                // Every public method of the type is checked, inherited ones included. Methods
                // without parameters never enter the inner loop, and methods whose name has no row
                // in the table are skipped.
                foreach (System.Reflection.ParameterInfo ParameterInfo in MethodInfo.GetParameters())
                {
                    // Column 0 of the table holds the method name. A method listed there must have
                    // a row for each of its parameters, matched by ParameterName.
                    DataRow[] result = Globals.ICustomJobInfo.Select(Globals.ICustomJobInfo.Columns[0].ColumnName + " = '" + MethodInfo.Name.ToString() + "'");
                    if (result.GetLength(0) > 0)
                    {
                        DataRow[] result1 = Globals.ICustomJobInfo.Select(Globals.ICustomJobInfo.Columns[0].ColumnName + " = '" + MethodInfo.Name.ToString() + "' and ParameterName = '" + ParameterInfo.Name.ToString() + "'");

                        if (result1.GetLength(0) > 0)
                        {
                            // Table values are compared with ToString results. Booleans must
                            // therefore be stored as "True" or "False", and types by their full
                            // name, such as "System.String". Only the first matching row is used.
                            if (result1[0]["MethodReturnType"].ToString() == MethodInfo.ReturnType.ToString() && result1[0]["ParameterType"].ToString() == ParameterInfo.ParameterType.ToString())
                            {
                                if (result1[0]["ParameterPosition"].ToString() == ParameterInfo.Position.ToString())
                                {
                                    if (result1[0]["ParameterIsOptional"].ToString() == ParameterInfo.IsOptional.ToString())
                                    {
                                        if (result1[0]["ParameterIsOut"].ToString() == ParameterInfo.IsOut.ToString())
                                        {
                                            if (result1[0]["ParameterIsIn"].ToString() == ParameterInfo.IsIn.ToString())
                                            {
                                                if (result1[0]["ParameterIsLcid"].ToString() == ParameterInfo.IsLcid.ToString())
                                                {
                                                    if (result1[0]["ParameterIsRetval"].ToString() == ParameterInfo.IsRetval.ToString())
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Reached when any one of the nested comparisons above fails.
                            return false;

                        }
                        else
                        {
                            return false;
                        }

                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Load assembly using full name and return the matching object according to the last part of name
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="errorDetails"></param>
        /// <param name="ExtAssembly"></param>
        /// <param name="mainExtJobType"></param>
        /// <returns></returns>
        public bool LoadCustomJobAssembly(string assemblyName, out string errorDetails, out System.Reflection.Assembly ExtAssembly, out System.Type mainExtJobType, string jobServerPath)
        {

            // LoadAssembly fills errorDetails, ExtAssembly and mainExtJobType. If it fails, those
            // values are passed back to the caller as they are.
            if (LoadAssembly(assemblyName, out errorDetails, out ExtAssembly, out mainExtJobType, jobServerPath) == false)
            {
                return false;
            }
            string intName;
            // CHECK ONLY FDA INTERFACE FOR NON COM JOBS
            if (mainExtJobType.IsCOMObject == false && ImplementsICustomJob(mainExtJobType, out intName) == false)
            {
                object[] parameters = new object[1];
                parameters.SetValue(intName, 0);
                errorDetails = this.CreateNLSMessage("59", "It does not implement " + intName, parameters, "jalvovan.std.NLS.Errors.FDA");
                ExtAssembly = null;
                mainExtJobType = null;
                return false;
            }
            errorDetails = "";
            return true;

        }


        /// <summary>
        /// Returs all the Electroic Signatures (TDMS instances) of a specific smobject
        /// </summary>
        /// <param name="smObject"></param>
        /// <returns></returns>
        public SmRecordList GetObjectElectronicSignatures(ISmObject smObject)
        {
            // Returns null when the "TDMX Signature" class is not defined. Otherwise it returns
            // the query result, which may be empty.
            ISmClass TDMSClass;
            if (Globals.CheckExistence("TDMX Signature", out TDMSClass) == false)
            {
                return null;
            }
            ISmQuery pQuery = Globals.SmGlobalSession.ObjectStore.NewQuery();
            ISmQueryDefinition pQry = pQuery.QueryDefinition;

            // The signature class is queried under alias "F". The filter matches both the object
            // id and the class id of smObject, so signatures of an object with the same id in
            // another class are left out.
            pQry.Roles.Add(TDMSClass.ClassId, "F");
            pQry.Where.Add("", Globals.VBS_ES_OBJECT_ID, "=", smObject.ObjectId, false, "F");
            pQry.Where.Add("AND", Globals.VBS_ES_CLASS_ID, "=", smObject.ClassId, false, "F");
            pQry.Select.Add("CLASS_ID", "F", true);
            pQry.Select.Add("OBJECT_ID", "F", true);
            pQry.Select.Add(Globals.VBS_DATE_TIME, "F", true);
            // Newest signature first, ordered by the Globals.VBS_DATE_TIME attribute.
            pQry.OrderBy.Add(Globals.VBS_DATE_TIME, 0, OrderByTypeEnum.sortatDESCENDING, "F");

            pQuery.Run();
            return pQuery.QueryResult;
        }

        /// <summary>
        /// Returs true if the smobject has Electroic Signatures, and false in othw case
        /// </summary>
        /// <param name="smObject"></param>
        /// <returns></returns>
        public bool isObjectSignable(ISmObject smObject)
        {
            // True only when the signature class exists and the object's class has a
            // TDMX_ES_STATUS attribute. No query for existing signatures is made here;
            // GetObjectElectronicSignatures does that.
            ISmClass TDMSClass;
            if (Globals.CheckExistence("TDMX Signature", out TDMSClass) == false)
            {
                return false;
            }
            if (!smObject.SmClass.AttributeExists("TDMX_ES_STATUS"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load assembly using full name and return the matching object according to the last part of name
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="errorDetails"></param>
        /// <param name="ExtAssembly"></param>
        /// <param name="mainExtJobType"></param>
        /// <returns></returns>
        public bool LoadAssembly(string assemblyName, out string errorDetails, out System.Reflection.Assembly ExtAssembly, out System.Type mainExtJobType, string jobServerPath)
        {

            // Kick off name, find - > assemblyname.dll , get this tuype before loading
            object[] parameters = new object[2];
            // The text before the last dot names the DLL, and the whole text names the type:
            // Sample.Jobs.Export loads Sample.Jobs.dll and asks it for type Sample.Jobs.Export. A
            // name with no dot is rejected with message 60.
            int posPoint = assemblyName.LastIndexOf(".");

            if (posPoint == -1)
            {
                parameters.SetValue(assemblyName, 0);
                errorDetails = this.CreateNLSMessage("60", "'{0}' is an invalid name for a custom job", parameters, "jalvovan.std.NLS.Errors.FDA");
                ExtAssembly = null;
                mainExtJobType = null;
                return false;
            }
            try
            {
                // A load failure is swallowed, and the name is then tried as a COM ProgID instead.
                ExtAssembly = System.Reflection.Assembly.LoadFrom(assemblyName.Substring(0, posPoint + 1) + "dll");
            }
            catch
            {
                ExtAssembly = null;
            }
            try
            {
                if (ExtAssembly == null)
                {
                    // GetTypeFromProgID returns null for an unregistered ProgID, which leads to
                    // the not-found error below.
                    mainExtJobType = Type.GetTypeFromProgID(assemblyName);
                }
                else
                {
                    mainExtJobType = ExtAssembly.GetType(assemblyName);
                }
                if (mainExtJobType == null)
                {
                    // Thrown only to reach the shared catch. A missing type and any lookup
                    // exception both end with the outputs cleared and the message in errorDetails.
                    throw new FileNotFoundException(CreateNLSMessage("28901", "The file name does not exist or is corrupt", null));
                }

            }
            catch (Exception exp)
            {
                errorDetails = exp.Message;
                ExtAssembly = null;
                mainExtJobType = null;
                return false;
            }
            errorDetails = "";
            return true;
        }

        //Enums
        public enum MessageDegree
        {
            /// <summary>
            /// Severity passed to frmMsgBox.Start; CreateDirectory uses Error.
            /// </summary>
            Information = 0,
            Warning = 1,
            Error = 2,
        }

        public enum LogLevels
        {
            /// <summary>
            /// Values rise from None at 0 to LogAll at 4.
            /// </summary>
            None = 0,
            Low = 1,
            Normal = 2,
            High = 3,
            LogAll = 4
        }


        /// <summary>
        /// Returns the the property value and type after checking that this property is exist
        /// </summary>
        /// <param name="propertyContainerType"></param>
        /// <param name="instanceOfContainerType"></param>
        /// <param name="propertyName"></param>
        /// <param name="flags>"></param>
        /// <param name="bind"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="returnValue"></param>
        /// <param name="errorInfo"></param>
        /// <param name="returnValueType"></param>
        /// <returns></returns>
        public bool GetProperty(System.Type propertyContainerType, object instanceOfContainerType, string propertyName, BindingFlags flags, Binder bind, CultureInfo cultureInfo, out object returnValue, ref string errorInfo, out System.Type returnValueType)
        {
            // Type.GetProperty(string) finds public properties only. flags, bind and cultureInfo
            // affect the read, not the lookup. errorInfo is ref and keeps its old text on success.
            PropertyInfo propInfo = propertyContainerType.GetProperty(propertyName);

            if (propInfo != null)
            {
                try
                {
                    // BindingFlags.GetProperty is always added to the caller's flags. A getter
                    // that throws is caught, and errorInfo gets the Message of the caught
                    // exception.
                    returnValue = propInfo.GetValue(instanceOfContainerType, flags | BindingFlags.GetProperty, bind, null, cultureInfo);
                    returnValueType = propInfo.PropertyType;
                    return true;
                }
                catch (Exception ex)
                {
                    errorInfo = ex.Message;
                    returnValue = null;
                    returnValueType = null;
                    return false;
                }
            }
            else
            {
                object[] parameters = new object[1];
                parameters.SetValue(propertyName, 0);
                // Message 7302 takes the property name as {0}; the default text already contains
                // the name.
                errorInfo = this.CreateNLSMessage("7302", propertyName + " does not exist!", parameters);
                returnValue = null;
                returnValueType = null;
                return false;
            }
        }

        /// <summary>
        /// Returns the the property value and AS A SIDE EFFECT the property type  - the object as parameter
        /// </summary>
        /// <param name="propertyContainerType"></param>
        /// <param name="instanceOfContainerType"></param>
        /// <param name="propertyName"></param>
        /// <param name="flags"></param>
        /// <param name="bind"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="returnValue"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool GetProperty(System.Type propertyContainerType, object instanceOfContainerType, string propertyName, BindingFlags flags, Binder bind, CultureInfo cultureInfo, out object returnValue, ref string errorInfo)
        {
            // Same lookup and errors as the full overload; the property type is read and then
            // dropped.
            System.Type returnValueType;

            return GetProperty(propertyContainerType, instanceOfContainerType, propertyName, flags, bind, cultureInfo, out returnValue, ref errorInfo, out returnValueType);

        }

        /// <summary>
        /// INVOKE  MNETHOD ON OBJECT - RETURN RESULT AND TYPE
        /// </summary>
        /// <param name="methodContainerType"></param>
        /// <param name="instanceOfContainerType"></param>
        /// <param name="methodName"></param>
        /// <param name="flags"></param>
        /// <param name="bind"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="parameters"></param>
        /// <param name="returnValue"></param>
        /// <param name="returnValueType"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool InvokeMethod(System.Type methodContainerType, object instanceOfContainerType, string methodName, BindingFlags flags, Binder bind, CultureInfo cultureInfo, ref object[] parameters, out object returnValue, out System.Type returnValueType, ref string errorInfo)
        {
            // GetMethod(string) finds public methods by name only and throws
            // AmbiguousMatchException for overloaded names. That call sits outside the try, so the
            // exception reaches the caller.
            System.Reflection.MethodInfo method = methodContainerType.GetMethod(methodName);

            if (method != null)
            {
                try
                {
                    // parameters goes straight to Invoke, which writes out and ref results back
                    // into the same array. Null is accepted for methods without parameters.
                    // BindingFlags.InvokeMethod is always added to the caller's flags.
                    returnValue = method.Invoke(instanceOfContainerType, flags | BindingFlags.InvokeMethod, bind, parameters, cultureInfo);
                    returnValueType = method.ReturnType;
                    return true;
                }
                catch (Exception ex)
                {
                    errorInfo = ex.Message;
                    returnValue = null;
                    returnValueType = null;
                    return false;
                }
            }
            else
            {
                object[] parameters1 = new object[1];
                parameters1.SetValue(methodName, 0);
                // A missing method is reported with message 7302, the same ID used for a missing
                // property.
                errorInfo = this.CreateNLSMessage("7302", methodName + " does not exist!", parameters1);
                returnValue = null;
                returnValueType = null;
                return false;
            }
        }

        /// <summary>
        /// INVOKE  MNETHOD ON OBJECT - RETURN RESULT
        /// </summary>
        /// <param name="methodContainerType"></param>
        /// <param name="instanceOfContainerType"></param>
        /// <param name="methodName"></param>
        /// <param name="flags"></param>
        /// <param name="bind"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="parameters"></param>
        /// <param name="returnValue"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool InvokeMethod(System.Type methodContainerType, object instanceOfContainerType, string methodName, BindingFlags flags, Binder bind, CultureInfo cultureInfo, ref object[] parameters, out object returnValue, ref string errorInfo)
        {
            System.Type returnValueType;

            // Forwards to the full overload and drops the return type.
            return InvokeMethod(methodContainerType, instanceOfContainerType, methodName, flags, bind, cultureInfo, ref parameters, out returnValue, out returnValueType, ref errorInfo);

        }

        /// <summary>
        /// Selects what GetUserAccountMgmValue returns. The first four values are session-wide
        /// password and lockout settings. The last two are per user and use either the given
        /// credentials or the session user.
        /// </summary>
        public enum UserAccountManagmentValue
        {
            MaxPasswordAge,
            MinPasswordAge,
            MinPasswordLength,
            AccountLockoutThreshhold,
            HashedPassword,
            UserLockStatus
        }

    }
}
