/*
 * Drives a running CAD application through COM late binding to process one job. ExecuteJob
 * resolves the object the job refers to and copies its file locally, then opens it in the
 * application. It has a command-caller object inside the application update the drawing, and on
 * success saves and closes it and returns the file to the vault. GetAutoCadApplication is re-run
 * before each stage to reattach: it loads the application and drawing types, checks the COM object
 * cached in Globals.m_autoCadObject, and refreshes m_activeDocumentObject. Other private methods
 * depend on the m_util, m_autoCadType, m_documentType and m_activeDocumentObject fields it sets.
 * Most failures come back as false with a localized message in errorInfo.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Solutions.JobServer
{
    internal class AutoCad
    {
        /// <summary>
        /// ProgID passed to Marshal.GetActiveObject, and also the name given to csUtil.LoadAssembly
        /// for the application types.
        /// </summary>
        private const string ApplicationAssemblyName = "AutoCad.Application";
        /// <summary>
        /// Resource name passed to CreateNLSMessage for the localized texts produced in this class.
        /// </summary>
        private const string NlsErrorsResource = "jalvovan.std.NLS.Errors.FDA";

        /// <summary>
        /// Recreated by every GetAutoCadApplication call; some failure paths set it to null, so a
        /// later use needs that call to run first.
        /// </summary>
        private csUtil m_util;
        private Assembly m_autoCadAssembly;
        /// <summary>
        /// Active drawing as last read by GetAutoCadApplication; CheckEmptyCadPainting skips its
        /// check when this is null, and CloseApplication's Save and Close act on it.
        /// </summary>
        private object m_activeDocumentObject;
        /// <summary>
        /// After loading, this is replaced by its IAcadApplication interface type, so all member
        /// lookups go through that interface.
        /// </summary>
        public Type m_autoCadType;
        private Type m_documentType;
        private Type m_AcadEntity;

        public object AutoCadObject
        {
            get
            {
                // The reference lives in Globals, so it is shared across instances;
                // GetAutoCadApplication clears it when stale and the next read attaches again.
                if (Globals.m_autoCadObject == null)
                {
                    object application = Marshal.GetActiveObject(ApplicationAssemblyName);
                    Globals.m_autoCadObject = application;
                }
                return Globals.m_autoCadObject;
            }
        }

        /// <summary>
        /// Succeeds only when the application can be reached and either no active drawing was read
        /// or the active drawing reports a non-null FullName.
        /// </summary>
        public bool IsAvailable(out string ErrorInfo)
        {
            ErrorInfo = string.Empty;
            if (!GetAutoCadApplication(ref ErrorInfo))
            {
                return false;
            }
            if (!CheckEmptyCadPainting(ref ErrorInfo))
            {
                return false;
            }
            return true;
        }

        public bool ExecuteJob(ISmObject jobToDo, out string errorInfo, ISmRecordList parameters)
        {
            errorInfo = string.Empty;
            string localFileName;
            csUtil util = new csUtil();
            object[] ErrInsertValues = new object[10];
            if (!GetAutoCadApplication(ref errorInfo))
            {
                return false;
            }
            // An empty WORK_DIR falls back to the TEMP variable; this directory is passed to every
            // later LoadAssembly call.
            Globals.WorkDirecroty = parameters.get_ValueAsString("WORK_DIR", 0);
            if (Globals.WorkDirecroty == "")
            {
                Globals.WorkDirecroty = Environment.GetEnvironmentVariable("TEMP");
            }

            // Looks the object up by the class id and object id stored in the job, then works on a
            // clone of it.
            ISmObject document = Globals.SmGlobalSession.ObjectStore.RetrieveObject(jobToDo.Data.get_ValueAsSmallInt(Globals.VBS_ON_CLASS_ID), jobToDo.Data.get_ValueAsInteger(Globals.VBS_ON_OBJECT_ID)).Clone();
            if (document == null)
            {
                // Slots 0 and 1 fill the {0} and {1} placeholders of message 274.
                ErrInsertValues.SetValue(jobToDo.SmClass.ExternalName, 0);
                ErrInsertValues.SetValue(jobToDo.Data.get_ValueAsInteger(Globals.VBS_ON_OBJECT_ID).ToString(), 1);
                errorInfo = util.CreateNLSMessage("274", "Inconsistent Database. Reference from Class //{0}// to an Object with Object Id //{1}// is invalid. The object does not exist in the Database.", ErrInsertValues);
                util = null;
                ErrInsertValues = null;
                return false;
            }
            document.Retrieve();
            Globals.ExecutingServerName = jobToDo.Data.get_ValueAsString(Globals.VBS_EXECUTING_SERVER);

            ErrInsertValues.SetValue(jobToDo.ClassId.ToString(), 0);
            ErrInsertValues.SetValue(jobToDo.PrimaryAttributesAsString(" "), 1);
            // Logs message 1 with the job's class id and its primary attributes joined by spaces.
            Globals.WriteToLog(util.CreateNLSMessage("1", ErrInsertValues.GetValue(0) + " " + ErrInsertValues.GetValue(1) + " found", ErrInsertValues, NlsErrorsResource));

            // The local path produced here is used by the open, the vault return and every
            // clean-up branch below.
            if (!util.CopyFileToLocal(document, out localFileName, out errorInfo))
            {
                util = null;
                ErrInsertValues = null;
                return false;
            }
            if (!AutoCadOpenDocument(document, localFileName, out errorInfo))
            {
                m_util = null;
                ErrInsertValues = null;
                return false;
            }
            // On success the order matters: the drawing is saved and closed before the file goes
            // back to the vault, and the local copy is deleted only after that.
            if (UpdateInformation(ref errorInfo, document))
            {
                if (!CloseApplication(true))
                {
                    util = null;
                    ErrInsertValues = null;
                    return false;
                }
                if (!util.FileBackToVault(document, localFileName, out errorInfo))
                {
                    // The local copy is removed even when the vault return fails.
                    if (File.Exists(localFileName))
                    {
                        File.Delete(localFileName);
                    }
                    util = null;
                    ErrInsertValues = null;
                    return false;
                }
                if (File.Exists(localFileName))
                {
                    File.Delete(localFileName);
                }
            }
            else
            {
                // Reattaches before closing, because the cached application or active drawing may
                // be stale; CloseApplication(false) skips Save, so the update is discarded.
                string closeInfo = string.Empty;
                if (GetAutoCadApplication(ref closeInfo))
                {
                    CloseApplication(false);
                }
                if (File.Exists(localFileName))
                {
                    File.Delete(localFileName);
                }
                util = null;
                ErrInsertValues = null;
                return false;
            }
            errorInfo = "";
            util = null;
            ErrInsertValues = null;
            return true;
        }

        private bool GetAutoCadApplication(ref string errorInfo)
        {
            m_util = new csUtil();
            try
            {
                // The loaded type is narrowed to IAcadApplication right away; if that interface is
                // missing, the thrown exception lands in the catch and reports message 104.
                if (!m_util.LoadAssembly(ApplicationAssemblyName, out errorInfo, out m_autoCadAssembly, out m_autoCadType, Globals.WorkDirecroty))
                {
                    return false;
                }
                string applicationInterface = "IAcadApplication";
                m_autoCadType = m_autoCadType.GetInterface(applicationInterface);
                if (m_autoCadType == null)
                {
                    throw new Exception();
                }
                // Reading Name works as a liveness probe: if the cached COM object no longer
                // answers, it is cleared so AutoCadObject calls GetActiveObject again.
                if (Globals.m_autoCadObject != null)
                {
                    try
                    {
                        m_autoCadType.InvokeMember("Name", BindingFlags.GetProperty, null, Globals.m_autoCadObject, null, CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // The cached application has exited; attach to the running one again.
                        Globals.m_autoCadObject = null;
                    }
                }
                // The same out field is reused, so m_autoCadAssembly ends up holding the drawing
                // assembly.
                if (!m_util.LoadAssembly("AutoCad.Drawing", out errorInfo, out m_autoCadAssembly, out m_documentType, Globals.WorkDirecroty))
                {
                    return false;
                }
                // A failed ActiveDocument read still counts as success when the Documents
                // collection reports a Count of 0; a failed Documents or Count read returns false.
                if (!m_util.GetProperty(m_autoCadType, AutoCadObject, "ActiveDocument", BindingFlags.GetProperty, null, null, out m_activeDocumentObject, ref errorInfo))
                {
                    object documents = null;
                    Type documentsType = null;
                    object count;
                    if (GetAppDocuments(out documents, out documentsType, ref errorInfo)
                        && m_util.GetProperty(documentsType, documents, "Count", BindingFlags.GetProperty, null, CultureInfo.InvariantCulture, out count, ref errorInfo)
                        && int.Parse(count.ToString()) == 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception text goes only to the console; the caller receives the generic
                // message 104.
                Console.WriteLine(ex.Message);
                errorInfo = m_util.CreateNLSMessage("104", "AutoCAD 2007 should be running on this system", null, NlsErrorsResource);
                return false;
            }
            return true;
        }

        private bool CheckEmptyCadPainting(ref string errorInfo)
        {
            // With no active drawing there is nothing to check, so this passes.
            if (m_activeDocumentObject == null)
            {
                return true;
            }
            errorInfo = string.Empty;
            object fullName;
            if (!m_util.GetProperty(m_documentType, m_activeDocumentObject, "FullName", BindingFlags.GetProperty, null, null, out fullName, ref errorInfo))
            {
                return false;
            }
            // A null FullName fails with message 105.
            if (fullName == null)
            {
                errorInfo = m_util.CreateNLSMessage("105", "An empty drawing should be opened", null, NlsErrorsResource);
                return false;
            }
            return true;
        }

        private bool AutoCadOpenDocument(ISmObject jobToDo, string fileName, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                object documents = null;
                Type documentsType = null;
                if (!GetAppDocuments(out documents, out documentsType, ref errorInfo))
                {
                    return false;
                }
                // Open receives the file path plus two null optional arguments, passed by ref.
                object[] args = new object[3];
                args.SetValue(fileName, 0);
                args.SetValue(null, 1);
                args.SetValue(null, 2);
                object openResult;
                if (!m_util.InvokeMethod(documentsType, documents, "Open", BindingFlags.InvokeMethod, null, null, ref args, out openResult, ref errorInfo))
                {
                    return false;
                }
                object applicationName;
                // A missing Name or Version only skips the log line; the document is already open,
                // so the method still reports success.
                if (!GetAutoCadProperty("Name", out applicationName, ref errorInfo))
                {
                    return true;
                }
                object applicationVersion;
                if (!GetAutoCadProperty("Version", out applicationVersion, ref errorInfo))
                {
                    return true;
                }
                // The args array is reused as the insert values for message 2.
                args.SetValue(applicationName.ToString(), 0);
                args.SetValue(applicationVersion.ToString(), 1);
                Globals.WriteToLog(m_util.CreateNLSMessage("2", "Document opened in " + args.GetValue(0) + " " + args.GetValue(1), args, NlsErrorsResource));
                errorInfo = "";
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ex.Message;
                // On an exception the active drawing is closed without saving before the exception
                // text is reported.
                CloseApplication(false);
                return false;
            }
        }

        private bool GetAppDocuments(out object documentsObject, out Type documentsType, ref string errorInfo)
        {
            if (!GetAutoCadProperty("Documents", out documentsObject, out documentsType, ref errorInfo))
            {
                return false;
            }
            // Narrows to IAcadDocuments; if that interface is missing, the caller gets message
            // 104.
            documentsType = documentsType.GetInterface("IAcadDocuments");
            if (documentsType == null)
            {
                errorInfo = m_util.CreateNLSMessage("104", "AutoCAD 2007 should be running on this system", null, NlsErrorsResource);
                return false;
            }
            return true;
        }

        public void CloseProcess()
        {
            // Passes the process name "acad" to csUtil; m_util must have been set by an earlier
            // GetAutoCadApplication call.
            m_util.CloseProcess("acad");
        }

        /// <summary>
        /// With save set, it reattaches first so m_activeDocumentObject is current, then calls
        /// Save; either failure returns false before Close. Close then runs in both cases with
        /// false and an empty string. Error text stays local, so callers only see the bool.
        /// </summary>
        private bool CloseApplication(bool save)
        {
            string errorInfo = string.Empty;
            object[] args = new object[0];
            object result;
            if (save)
            {
                if (!GetAutoCadApplication(ref errorInfo))
                {
                    return false;
                }
                if (!m_util.InvokeMethod(m_documentType, m_activeDocumentObject, "Save", BindingFlags.InvokeMethod, null, null, ref args, out result, ref errorInfo))
                {
                    return false;
                }
            }
            args = new object[2];
            args.SetValue(false, 0);
            args.SetValue("", 1);
            if (!m_util.InvokeMethod(m_documentType, m_activeDocumentObject, "Close", BindingFlags.InvokeMethod, null, null, ref args, out result, ref errorInfo))
            {
                return false;
            }
            return true;
        }

        private bool UpdateInformation(ref string errorInfo, ISmObject docObject)
        {
            // A failed update clears m_util, so the helper must be recreated through
            // GetAutoCadApplication before its next use, as ExecuteJob's failure branch does.
            if (!UpdateFromST(out errorInfo))
            {
                m_util = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets a command-caller object from the application via GetInterfaceObject with a ProgID,
        /// then loads the types registered under that same name. It hands the object the
        /// application and the session's home directory, runs UpdateFromST, and maps a nonzero
        /// result code to text.
        /// </summary>
        private bool UpdateFromST(out string errorInfo)
        {
            errorInfo = string.Empty;
            int resultCode;
            object commandCaller;
            Assembly callerAssembly;
            Type callerType;
            object[] args = new object[1];
            args.SetValue("SmDeskCommandCaller.CommandCaller", 0);
            if (!m_util.InvokeMethod(m_autoCadType, AutoCadObject, "GetInterfaceObject", BindingFlags.Instance, null, null, ref args, out commandCaller, ref errorInfo))
            {
                return false;
            }
            // The ProgID still in args is reused as the assembly name, so callerType describes the
            // command caller.
            if (!m_util.LoadAssembly(args.GetValue(0).ToString(), out errorInfo, out callerAssembly, out callerType, Globals.WorkDirecroty))
            {
                return false;
            }
            object[] setArgs = new object[2];
            setArgs.SetValue(AutoCadObject, 0);
            setArgs.SetValue(Globals.SmGlobalSession.Config.HomeDirectory, 1);
            // Marks both arguments as by-ref and binds them by name to oAcad and loadPath.
            ParameterModifier[] modifiers = new ParameterModifier[1];
            modifiers[0] = new ParameterModifier(2);
            modifiers[0][0] = true;
            modifiers[0][1] = true;
            string[] namedParameters = new string[2];
            namedParameters[0] = "oAcad";
            namedParameters[1] = "loadPath";
            try
            {
                callerType.InvokeMember("SetAutoCad", BindingFlags.InvokeMethod, null, commandCaller, setArgs, modifiers, CultureInfo.InvariantCulture, namedParameters);
                // A result that does not parse leaves resultCode at 0, which counts as success; a
                // null result throws at ToString and is reported by the catch.
                int.TryParse(callerType.InvokeMember("UpdateFromST", BindingFlags.InvokeMethod, null, commandCaller, null).ToString(), out resultCode);
            }
            catch (Exception ex)
            {
                errorInfo = ex.Message;
                return false;
            }
            // Zero means success; for example, 100 produces message 106 followed by message 108.
            if (resultCode == 0)
            {
                return true;
            }
            errorInfo = TranslateCodes(resultCode);
            return false;
        }

        /// <summary>
        /// Builds the prefix message 106 followed by the text for the code; any unlisted code uses
        /// message 115 with the number inserted, so 999 gives "Error No. 999".
        /// </summary>
        private string TranslateCodes(int code)
        {
            StringBuilder message = new StringBuilder();
            message.Append(m_util.CreateNLSMessage("106", "An AutoCAD Error occured: ", null, NlsErrorsResource));
            switch (code)
            {
                case 137:
                    message.Append(m_util.CreateNLSMessage("107", "File is unnamed or not found in JalvoVan", null, NlsErrorsResource));
                    break;
                case 100:
                    message.Append(m_util.CreateNLSMessage("108", "File is read-only", null, NlsErrorsResource));
                    break;
                case 15:
                    message.Append(m_util.CreateNLSMessage("109", "Failed to get object data from JalvoVan (null object data)", null, NlsErrorsResource));
                    break;
                case 337:
                    message.Append(m_util.CreateNLSMessage("110", "Revision block update problem", null, NlsErrorsResource));
                    break;
                case 340:
                    message.Append(m_util.CreateNLSMessage("111", "Title block (or file properties) update problem", null, NlsErrorsResource));
                    break;
                case 73:
                    message.Append(m_util.CreateNLSMessage("112", "Failed to save document if file was modified", null, NlsErrorsResource));
                    break;
                case 123:
                    message.Append(m_util.CreateNLSMessage("113", "Exception occurred.", null, NlsErrorsResource));
                    break;
                case 2:
                    message.Append(m_util.CreateNLSMessage("114", "Not a supported version of CAD.", null, NlsErrorsResource));
                    break;
                default:
                    object[] insertValues = new object[1];
                    insertValues.SetValue(code, 0);
                    message.Append(m_util.CreateNLSMessage("115", "Error No. " + code.ToString(), insertValues, NlsErrorsResource));
                    break;
            }
            return message.ToString();
        }

        /// <summary>
        /// Reads a property of the application object through its interface type.
        /// </summary>
        private bool GetAutoCadProperty(string propertyName, out object value, ref string errorInfo)
        {
            return m_util.GetProperty(m_autoCadType, AutoCadObject, propertyName, BindingFlags.GetProperty, null, null, out value, ref errorInfo);
        }

        /// <summary>
        /// This overload also returns the property's type, which GetAppDocuments narrows to
        /// IAcadDocuments.
        /// </summary>
        private bool GetAutoCadProperty(string propertyName, out object value, out Type returnType, ref string errorInfo)
        {
            return m_util.GetProperty(m_autoCadType, AutoCadObject, propertyName, BindingFlags.GetProperty, null, null, out value, ref errorInfo, out returnType);
        }
    }
}
