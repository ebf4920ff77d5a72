/*
 * Runs document lifecycle commands on the active workbook through the late-bound integration
 * object goSmCADInt. Each lifecycle command sets the main window handle and active document, gets
 * a fresh record list from goSmartApp, fills it with ST_SetUpFileDescription and passes it by
 * reference to the matching integration method, reading the result as a short status. CheckOut and
 * NewRel close the workbook unsaved first and reopen it afterwards, at the record list's FILE_NAME
 * when the status is 0. CheckIn and Release offer a save first and may reopen the original path
 * only after a nonzero status. The shared flag gInLFC blocks a nested CheckIn.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
namespace STExcelX
{
	internal sealed class STLifeCycle
	{
		/// <summary>
		/// Checks in the active workbook only if the save step succeeds; no file is closed here, so
		/// the original is reopened only when the integration call leaves a different file active.
		/// </summary>
		public static void CheckIn()
		{
			// gInLFC is true while the integration CheckIn call runs; a CheckIn reached during
			// that call returns without doing anything.
			if ((!STGlobalVars.gInLFC))
			{
				string objActiveFileFullName;
				STOfficeShared.SetActiveDoc();
				STGlobalVars.SetMainWindowHandle();
				bool saveIt = false;
				// The save result is late-bound and converted to bool; if it converts to false,
				// nothing is checked in.
				if (Conversions.ToBoolean(STSave.SaveIt(ref saveIt)))
				{
					short retval;
					// Captured before the call so the active file after it can be compared with
					// this one.
					objActiveFileFullName = STGlobalVars.ST_ActiveFileFullName();
					object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
					STGlobalVars.ST_SetUpFileDescription(ref Envir);
					STGlobalVars.gInLFC = true;
					try
					{
						object[] paramArray;
						bool[] paramIndByRef;
						object[] argArgs = new object[1];
						argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
						paramArray = argArgs;
						// Marking the single argument by-reference lets the late binder write the
						// callee's updated record list back into argArgs, which is then copied
						// into Envir.
						paramIndByRef = new bool[] { true };
						object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "CheckIn", argArgs, null, null, paramIndByRef);
						if (paramIndByRef[0])
						{
							Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
						}
						retval = Conversions.ToShort(objResult);
					}
					finally
					{
						// Reset once the call returns or throws, so later check-ins are not
						// blocked.
						STGlobalVars.gInLFC = false;
					}
					// Reopens the original path only when the status is nonzero and the active
					// file name differs, compared case-sensitively; status 1 with an unchanged
					// name does nothing.
					if ((retval != 0) & (Operators.CompareString(STGlobalVars.ST_ActiveFileFullName(), objActiveFileFullName, false) != 0))
					{
						STGlobalVars.ST_FileOpen(ref objActiveFileFullName);
					}
				}
			}
		}

		/// <summary>
		/// Closes the workbook without saving, asks the integration object to check it out, reopens
		/// either the original path or the returned one, then reloads properties.
		/// </summary>
		public static void CheckOut()
		{
			// Default reopen path, kept when the check-out fails or returns an empty FILE_NAME.
			string strRetvalPath = STGlobalVars.ST_ActiveFileFullName();
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref Envir);
			short retval;
			object[] objArgs;
			string NoSaveOption = "NoSave";
			// The record list is filled while the workbook is still open; the close happens before
			// the integration call.
			STGlobalVars.ST_FileClose(ref NoSaveOption);
			object[] paramArray;
			bool[] paramIndByRef;
			object[] argArgs = new object[1];
			argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
			paramArray = argArgs;
			paramIndByRef = new bool[] { true };
			object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "CheckOut", argArgs, null, null, paramIndByRef);
			if (paramIndByRef[0])
			{
				Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
			}
			retval = Conversions.ToShort(objResult);
			// Status 0 with a non-empty FILE_NAME entry at index 0 switches the reopen path to the
			// value the call wrote back into the record list.
			if ((retval == 0) && (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(Envir, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false)))
			{
				objArgs = new object[] { "FILE_NAME", 0 };
				strRetvalPath = Conversions.ToString(NewLateBinding.LateGet(Envir, null, "Value", objArgs, null, null, null));
			}
			objArgs = new object[] { "OBJECT_ID", 0, STGlobalVars.NULL_OBJ_ID };
			NewLateBinding.LateSet(Envir, null, "ValueAsInteger", objArgs, null, null);
			objArgs = new object[] { "CLASS_ID", 0, (short)(-32767) };
			NewLateBinding.LateSet(Envir, null, "ValueAsSmallInt", objArgs, null, null);
			// The workbook is reopened whatever the status, then properties are loaded with the
			// transfer flag set to true.
			STGlobalVars.ST_FileOpen(ref strRetvalPath);
			bool bTransferFromJalvoVan = true;
			STProps.LoadProps(ref bTransferFromJalvoVan);
		}

		/// <summary>
		/// Same sequence as CheckOut but calls NewRelease; the reopen path changes only on status 0
		/// with a non-empty FILE_NAME.
		/// </summary>
		public static void NewRel()
		{
			string strRetvalPath = STGlobalVars.ST_ActiveFileFullName();
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref Envir);
			short retval;
			object[] objArgs;
			string NoSaveOption = "NoSave";
			STGlobalVars.ST_FileClose(ref NoSaveOption);
			object[] paramArray;
			bool[] paramIndByRef;
			object[] argArgs = new object[1];
			argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
			paramArray = argArgs;
			paramIndByRef = new bool[] { true };
			object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "NewRelease", argArgs, null, null, paramIndByRef);
			if (paramIndByRef[0])
			{
				Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
			}
			retval = Conversions.ToShort(objResult);
			if (retval == 0)
			{
				if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(Envir, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false))
				{
					objArgs = new object[] { "FILE_NAME", 0 };
					strRetvalPath = Conversions.ToString(NewLateBinding.LateGet(Envir, null, "Value", objArgs, null, null, null));
				}
			}
			objArgs = new object[] { "OBJECT_ID", 0, STGlobalVars.NULL_OBJ_ID };
			NewLateBinding.LateSet(Envir, null, "ValueAsInteger", objArgs, null, null);
			objArgs = new object[] { "CLASS_ID", 0, (short)(-32767) };
			NewLateBinding.LateSet(Envir, null, "ValueAsSmallInt", objArgs, null, null);
			STGlobalVars.ST_FileOpen(ref strRetvalPath);
			bool bTransferFromJalvoVan = true;
			STProps.LoadProps(ref bTransferFromJalvoVan);
		}

		/// <summary>
		/// Closes the workbook, calls Obsolete, and reopens the original path only on a nonzero
		/// status, so on status 0 the workbook stays closed.
		/// </summary>
		public static void Obsolete()
		{
			string strRetvalPath = STGlobalVars.ST_ActiveFileFullName();
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref Envir);
			short retval;
			// Unlike the other commands, the close option here is an empty string rather than
			// NoSave.
			string NoSaveOption = "";
			STGlobalVars.ST_FileClose(ref NoSaveOption);
			object[] paramArray;
			bool[] paramIndByRef;
			object[] argArgs = new object[1];
			argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
			paramArray = argArgs;
			paramIndByRef = new bool[] { true };
			object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Obsolete", argArgs, null, null, paramIndByRef);
			if (paramIndByRef[0])
			{
				Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
			}
			retval = Conversions.ToShort(objResult);
			if (retval != 0)
			{
				STGlobalVars.ST_FileOpen(ref strRetvalPath);
			}
		}

		/// <summary>
		/// Offers a save unless the file is read-only, calls Approve, and reopens the saved path
		/// unless the status is 0.
		/// </summary>
		public static void Release()
		{
			// Stays empty if the save is declined; the open workbook is then left as it is.
			string strRetvalPath = "";
			bool bMainFileOpen = false;
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			bool bSaved = true;
			// ST_FileReadOnly returns an integral flag; ~x is nonzero for every x except -1, so
			// the save step is skipped, and the file counts as saved, only when it returns -1.
			if ((~STGlobalVars.ST_FileReadOnly()) != 0)
			{
				bool saveIt;
				saveIt = false;
				// If the save result negates to true, as false does, the workbook counts as
				// unsaved and Approve is not called.
				if (Conversions.ToBoolean(Operators.NotObject(STSave.SaveIt(ref saveIt))))
				{
					bSaved = false;
				}
			}
			if (bSaved)
			{
				strRetvalPath = STGlobalVars.ST_ActiveFileFullName();
				object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
				STGlobalVars.ST_SetUpFileDescription(ref Envir);
				short retval;
				object[] paramArray;
				bool[] paramIndByRef;
				object[] argArgs = new object[1];
				argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
				paramArray = argArgs;
				paramIndByRef = new bool[] { true };
				object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Approve", argArgs, null, null, paramIndByRef);
				if (paramIndByRef[0])
				{
					Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
				}
				retval = Conversions.ToShort(objResult);
				// Status 0 sets bMainFileOpen, which suppresses the reopen below.
				if (retval == 0)
				{
					bMainFileOpen = true;
				}
			}
			// Reopens after a nonzero Approve status.
			if (!bMainFileOpen && strRetvalPath.Length != 0)
			{
				STGlobalVars.ST_FileOpen(ref strRetvalPath);
			}
		}

        /// <summary>
        /// Returns -2 when there is no active file, 0 when integration is inactive, and otherwise
        /// the short status GetObjectState returns for the active workbook's record list.
        /// </summary>
        public static short ST_GetState()
        {
            {
                // Get the state from JalvoVan when in Integration Mode
                if (STGlobalVars.ST_NoFile())
                    return (short)-2;

                short retval = 0;
                if (STGlobalVars.gST_IntegrationActive)
                {
                    object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
                    STGlobalVars.ST_SetUpFileDescription(ref Envir);
                    object[] paramArray;
                    bool[] paramIndByRef;
                    object[] argArgs = new object[1];
                    argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
                    paramArray = argArgs;
                    paramIndByRef = new bool[] { true };
                    object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "GetObjectState", argArgs, null, null, paramIndByRef);
                    if (paramIndByRef[0])
                    {
                        Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
                    }
                    retval = Conversions.ToShort(objResult);
                }
                return retval;
            }
        }
	}

}
