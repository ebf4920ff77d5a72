/*
 * Runs one conversion job against a running SolidWorks instance, driving it through late-bound COM
 * reflection rather than compiled bindings. ExecuteJob first attaches to the application through
 * GetSolidWorksApplication and sets the work directory. It then looks up the referenced document
 * object, copies its file locally and opens it silently as a drawing. Next it runs a callback that
 * pushes properties into the document, saves and quits it, copies the file back to the vault and
 * deletes the local copy. The application handle lives in Globals and is shared by every instance,
 * while m_solidWorksType must be loaded by GetSolidWorksApplication before any InvokeMember call.
 */
using System;
using System.IO;
using System.Reflection;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Globalization;



using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Solutions.JobServer
{
    internal class SolidWorks
    {
        #region Private Members
        /// <summary>
        /// Passed to OpenDoc4 as the document type, so every opened file is treated as a drawing.
        /// </summary>
        private const int swDocDRAWING = 3;
        /// <summary>
        /// Option flag for OpenDoc4 and Save3 so neither call shows dialogs on the server.
        /// </summary>
        private const int swOpenDocOptions_Silent = 1;
        private const int swSaveAsOptions_Silent = 1;
        
        
       
        private csUtil           m_util;
        private Assembly          m_solidWorksAssembly;
        private object            m_activeDocumentObject;

        private System.Type       m_solidWorksType;
        private System.Type       m_documentType;

        /// <summary>
        /// Only ever copied into by-reference status slots of OpenDoc4 and Save3; values written
        /// back land in those argument arrays, not in this field.
        /// </summary>
        private int               m_longStatus;
        #endregion Private Members

        #region Properties

        /// <summary>
        /// Attaches by ProgID to an already running instance; Marshal.GetActiveObject throws when
        /// none is registered, and that exception reaches the caller's catch.
        /// </summary>
        public object SolidWorksObject
        {
            get {
                // The COM object is cached in Globals, so every instance of this class shares the
                // same application handle; GetSolidWorksApplication drops a handle to an application
                // that has since exited, so it is attached again here.
                if (Globals.m_solidWorksObject == null)
                {
                    Globals.m_solidWorksObject = Marshal.GetActiveObject("Sldworks.application");
                }

                return Globals.m_solidWorksObject;
            }
        }
        #endregion Properties

        #region Public Functions
        /// <summary>
        /// Thin wrapper over GetSolidWorksApplication; on false, ErrorInfo carries the NLS message
        /// built there.
        /// </summary>
        public bool IsAvailable(out string ErrorInfo)
        {
            ErrorInfo = string.Empty;

            if (!GetSolidWorksApplication(ref ErrorInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each failure returns false with errorInfo set, and the steps must run in order: attach,
        /// open, update, save and quit, copy back, delete.
        /// </summary>
        public bool ExecuteJob(ISmObject jobToDo, out string errorInfo, ISmRecordList parameters)
        {
            errorInfo = string.Empty;

            string sDocName;

            csUtil util = new csUtil();
            // Holds substitution arguments for NLS messages; only slots 0 and 1 are filled,
            // matching the {0} and {1} placeholders.
            object[] arrInput = new object[10];

            if (!GetSolidWorksApplication(ref errorInfo))
            {
                return false;
            }
            //
            // Get work directory from conversion parameters
            //
            Globals.WorkDirecroty = parameters.get_ValueAsString("WORK_DIR", 0);
	        // An empty WORK_DIR parameter falls back to the TEMP environment variable.
	        if (Globals.WorkDirecroty == "")
	        {
                Globals.WorkDirecroty = System.Environment.GetEnvironmentVariable("TEMP");
	        }
            //
            // Retrieve the document object that need to execute
            //
            ISmObject docObject = Globals.SmGlobalSession.ObjectStore.RetrieveObject(jobToDo.Data.get_ValueAsSmallInt(Globals.VBS_ON_CLASS_ID), jobToDo.Data.get_ValueAsInteger(Globals.VBS_ON_OBJECT_ID)).Clone();
            if (docObject == null)
            {
                // Slot 0 gets the job's class external name and slot 1 the missing object id,
                // feeding message 274.
                arrInput.SetValue(jobToDo.SmClass.ExternalName, 0);
                arrInput.SetValue(jobToDo.Data.get_ValueAsInteger(Globals.VBS_ON_OBJECT_ID).ToString(), 1);

                errorInfo = util.CreateNLSMessage("274", "Inconsistent Database. Reference from Class //{0}// to an Object with Object Id //{1}// is invalid. The object does not exist in the Database.", arrInput);

                util = null;
                arrInput = null;
                return false;
            }
            docObject.Retrieve();

            // Stored globally so other code can read which server runs the current job.
            Globals.ExecutingServerName = jobToDo.Data.get_ValueAsString(Globals.VBS_EXECUTING_SERVER);

            arrInput.SetValue(jobToDo.ClassId.ToString(), 0);
            arrInput.SetValue(jobToDo.PrimaryAttributesAsString(" "), 1);

            // Logs the class id and the primary attributes joined by single spaces, followed by
            // "found".
            Globals.WriteToLog(util.CreateNLSMessage("1", arrInput.GetValue(0) + " " + arrInput.GetValue(1) + " found", arrInput, "jalvovan.std.NLS.Errors.FDA"));

            // sDocName receives the local path that is later opened, saved, quit and deleted.
            if (!util.CopyFileToLocal(docObject, out sDocName, out errorInfo))
            {
                util = null;
                arrInput = null;
                return false;
            }

            if (!SolidWorksOpenDocument(docObject, sDocName, out errorInfo))
            {
                m_util = null;
                arrInput = null;
                return false;
            }
            //
            // update document properties and thumbnails
            //

            if (UpdateInformation(ref errorInfo, docObject))
            {
                // Saves through Save3 and closes the document; on failure it returns without
                // deleting the local copy.
                if (!CloseApplication(true, sDocName, ref errorInfo))
                {
                    return false;
                }

			    //
			    // Copy file back to vault
			    //
                if (!util.FileBackToVault(docObject, sDocName, out errorInfo))
                {
					//
					// In case of failure we will try to close the file before we exit
					//
                    if (File.Exists(sDocName))
                    {
                        // Removes the local copy so a failed vault copy leaves no working file
                        // behind.
                        File.Delete(sDocName);
                    }
                    util = null;
                    arrInput = null;
                    return false;
                }

			    if (File.Exists(sDocName))
			    {
                    File.Delete(sDocName);
                }
            }
            else
            {
                // The update step failed, so the document is closed without saving and the local
                // copy is discarded.
                m_solidWorksType.InvokeMember("QuitDoc", BindingFlags.InvokeMethod, null, SolidWorksObject, new object[] { sDocName });
                if (File.Exists(sDocName))
                {
                    File.Delete(sDocName);
                }
                util = null;
                arrInput = null;
                return false;
            }

            errorInfo = "";
            util = null;
            arrInput = null;

            return true;
        }
        #endregion Public Functions

        #region Private Functions
        /// <summary>
        /// Recreates m_util on every call and reloads the type used for all later InvokeMember
        /// calls.
        /// </summary>
        private bool GetSolidWorksApplication(ref string errorInfo)
        {
            m_util = new csUtil();

            try
            {
                if (!m_util.LoadAssembly("Sldworks.application", out errorInfo, out m_solidWorksAssembly, out m_solidWorksType, Globals.WorkDirecroty))
                {
                    return false;
                }
                if (Globals.m_solidWorksObject != null)
                {
                    try
                    {
                        // Reading ActiveDoc serves only as a liveness probe; any exception means
                        // the cached handle is stale.
                        m_solidWorksType.InvokeMember("ActiveDoc", BindingFlags.GetProperty, null, Globals.m_solidWorksObject, null, CultureInfo.InvariantCulture);
                    }
                    catch (System.Exception)
                    {
                        // The cached application has exited; attach to the running one again.
                        Globals.m_solidWorksObject = null;
                    }
                }
                // Reading the property re-attaches when the cache was cleared; if no instance
                // runs, GetActiveObject throws and the outer catch returns message 104.
                if (SolidWorksObject == null)
                {
					errorInfo = m_util.CreateNLSMessage("104", "SolidWorks 2007 should be running on this system", null, "jalvovan.std.NLS.Errors.FDA");
                    return false;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
				errorInfo = m_util.CreateNLSMessage("104", "SolidWorks 2007 should be running on this system", null, "jalvovan.std.NLS.Errors.FDA");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The object parameter is not read; only fileName decides which file is opened.
        /// </summary>
        private bool SolidWorksOpenDocument(ISmObject jobToDo, string fileName, out string errorInfo)
        {
            //using SolidWorks methods
            //
            // Set the arguments
            //
            errorInfo = string.Empty;
            try
            {
                string Configuration = "Default";
                // OpenDoc4 arguments in order: path, document type, options, configuration name
                // and a status slot.
                object[] docArgs = new object[] {fileName, swDocDRAWING,                             swOpenDocOptions_Silent, Configuration, m_longStatus};

                ParameterModifier[] docModifiers = new ParameterModifier[1];
                // By reference
                docModifiers[0] = new ParameterModifier(5);
                docModifiers[0][0] = false;
                docModifiers[0][1] = false;
                docModifiers[0][2] = false;
                docModifiers[0][3] = false;
                docModifiers[0][4] = true;

                m_activeDocumentObject = m_solidWorksType.InvokeMember("OpenDoc4", BindingFlags.InvokeMethod, null, SolidWorksObject, docArgs, docModifiers, CultureInfo.InvariantCulture, null);
                // A null return means OpenDoc4 opened nothing, so the file name is reported
                // instead of a COM error.
                if (m_activeDocumentObject == null)
                {
                    errorInfo = "Document could not be opened: " + fileName;
                    return false;
                }

                errorInfo = "";

                return true;
            }
            catch (System.Exception e)
            {
                errorInfo = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Relies on m_util, which GetSolidWorksApplication sets; it stops processes named
        /// SLDWORKS.
        /// </summary>
        public void CloseProcess()
        {
            m_util.CloseProcess("SLDWORKS");
        }


        /// <summary>
        /// With save false, nothing is done and true is returned; exceptions are swallowed and
        /// reported only as false, leaving errorInfo unchanged.
        /// </summary>
        private bool CloseApplication(bool save, string filePath, ref string errorInfo)
        {

            try
            {
                if (save)
                {
                    // Save3 takes the options followed by two by-reference status slots, which is
                    // why slots 1 and 2 are marked true below.
                    object[] argumentArray = new object[3] { swSaveAsOptions_Silent, m_longStatus, m_longStatus };

                    ParameterModifier[] docModifiers = new ParameterModifier[1];
                    // By reference
                    docModifiers[0] = new ParameterModifier(3);
                    docModifiers[0][0] = false;
                    docModifiers[0][1] = true;
                    docModifiers[0][2] = true;
                    // Saves whatever document is active in the application rather than
                    // m_activeDocumentObject, and a null active document fails the save.
                    object activeDoc = m_solidWorksType.InvokeMember("ActiveDoc", BindingFlags.GetProperty, null, SolidWorksObject, null, CultureInfo.InvariantCulture);
                    if (activeDoc == null)
                    {
                        return false;
                    }


                    System.Type activeDocType = activeDoc.GetType();


                    object retVal = activeDocType.InvokeMember("Save3", BindingFlags.InvokeMethod, null, activeDoc, argumentArray, docModifiers, CultureInfo.InvariantCulture, null);
                    // Only a boxed true counts as success; null, false or a non-bool result all
                    // fail.
                    if (retVal == null || !(retVal is bool && (bool)retVal))
                    {
                        return false;
                    }
                    // QuitDoc closes the document by its path, which must match the name it was
                    // opened under.
                    m_solidWorksType.InvokeMember("QuitDoc", BindingFlags.InvokeMethod, null, SolidWorksObject, new object[] { filePath });
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// docObject is not used; on failure m_util is cleared and the false result sends
        /// ExecuteJob down its quit-and-discard path.
        /// </summary>
        bool UpdateInformation(ref string errorInfo, ISmObject docObject)
        {
            if (!UpdateFromST(out errorInfo))
            {
                m_util = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the application to run the named callback command with -1 and an empty string as
        /// its other arguments.
        /// </summary>
        private bool UpdateFromST(out string errorInfo)
        {
            errorInfo = string.Empty;

            object[] arrayArgs = new object[3];

            //Prefix JalvoVanLoadProps#SolidWorks
			//Pass properties from JalvoVan to Resource
            arrayArgs.SetValue("SMWORKS@JalvoVanLoadProps", 0);
            arrayArgs.SetValue(-1, 1);
            arrayArgs.SetValue("", 2);

            object retVal = m_solidWorksType.InvokeMember("CallBack", BindingFlags.InvokeMethod, null, SolidWorksObject, arrayArgs, CultureInfo.InvariantCulture);
            // Success is judged only by a non-null return; the returned value itself is not
            // inspected.
            if (retVal == null)
            {
                return false;
            }
 
            return true;
        }

        /// <summary>
        /// Reads a named property from the application object through csUtil, reporting failures
        /// through errorInfo.
        /// </summary>
        private bool GetSolidWorksProperty(string propertyName, out object value, ref string errorInfo)
        {
            return m_util.GetProperty(m_solidWorksType, SolidWorksObject, propertyName, BindingFlags.GetProperty, null, null, out value, ref errorInfo);
        }

        /// <summary>
        /// Same as the other overload, but also returns the property's runtime type.
        /// </summary>
        private bool GetSolidWorksProperty(string propertyName, out object value, out System.Type returnType, ref string errorInfo)
        {
            return m_util.GetProperty(m_solidWorksType, SolidWorksObject, propertyName, BindingFlags.GetProperty, null, null, out value, ref errorInfo, out returnType);
        }
        #endregion Private Functions
    }
}
