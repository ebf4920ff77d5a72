/*
 * Runs document lifecycle actions (CheckIn, CheckOut, NewRelease, Obsolete, Approve) and a state
 * query against a late-bound backend object. Each action takes a fresh record list from goSmartApp
 * and fills it with the active file's description. It then passes the list by reference through
 * CallWithRecordList to a named method on goSmCADInt, which returns a short status. Around that
 * call, Word alerts are switched off and the document is first saved or closed. Afterwards the
 * status decides whether the file is reopened and under which name.
 */
#pragma warning disable 1591

namespace STWord
{
	using System;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	
	
	/// <summary>
	/// Represents the Standard Module
	///</summary>
	[global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
	internal sealed class STLifeCycle
	{
		
		/// <summary>
		/// Invokes methodName on target with the record list as its only argument. copyBack asks
		/// the late binder to copy that argument back. When the binder reports it as written back,
		/// the caller's variable receives the possibly replaced list. That is how fields the
		/// backend filled in, such as the FILE_NAME read by CheckOut, become visible to the caller.
		/// </summary>
		internal static object CallWithRecordList(object target, string methodName, ref object recordList)
		{
			object[] arguments = new object[] { recordList };
			bool[] copyBack = new bool[] { true };
			object returnValue = NewLateBinding.LateGet(target, null, methodName, arguments, null, null, copyBack);
			if (copyBack[0])
			{
				recordList = arguments[0];
			}
			return returnValue;
		}
		
		public static void CheckIn()
		{
			short result = 0;
			// gInLFC is true while a backend CheckIn is in progress, so a CheckIn that starts
			// during one does nothing.
			if (STWord.STGlobalVars.gInLFC == false)
			{
				STWord.STOfficeShared.SetActiveDoc();
				NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
				// The finally block clears gInLFC and turns alerts back on even if Save or the
				// backend call throws.
				try
				{
				STWord.STGlobalVars.SetMainWindowHandle();
				// Nothing is sent to the backend unless the document saves first.
				if (STWord.STSave.Save())
				{
					// The path is captured before the backend call so that it can be compared with
					// the active file afterwards.
					string saveFile = STWord.STGlobalVars.ST_ActiveFileFullName();
					object oNewRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
					STWord.STGlobalVars.ST_SetUpFileDescription(ref oNewRecordList);
					STWord.STGlobalVars.gInLFC = true;
					result = System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "CheckIn", ref oNewRecordList));
					STWord.STGlobalVars.gInLFC = false;
					// A nonzero status together with a changed active document reopens the saved
					// path. For example, status 1 while the active name differs from saveFile
					// brings saveFile back.
					if ((result != 0)
								&& (Strings.StrComp(STWord.STGlobalVars.ST_ActiveFileFullName(), saveFile, 
						CompareMethod.Binary) != 0))
					{
						STWord.STGlobalVars.ST_FileOpen(ref saveFile);
					}
				}
				}
				finally
				{
					STWord.STGlobalVars.gInLFC = false;
					NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
				}
			}
		}
		
		public static void CheckOut()
		{
			string saveFile = STWord.STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			STWord.STGlobalVars.SetMainWindowHandle();
			STWord.STOfficeShared.SetActiveDoc();
			object oNewRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
			STWord.STGlobalVars.ST_SetUpFileDescription(ref oNewRecordList);
			// The document is closed with the NoSave argument before the backend call and is
			// reopened further down.
			string noSave = "NoSave";
			STWord.STGlobalVars.ST_FileClose(ref noSave);
			short result = System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "CheckOut", ref oNewRecordList));
			// Only a zero status with a non-empty FILE_NAME in row 0 redirects the reopen to that
			// name. Otherwise the path captured at the start is reopened.
			if (result == 0)
			{
				if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(oNewRecordList, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false))
				{
					saveFile = System.Convert.ToString(NewLateBinding.LateGet(oNewRecordList, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null));
				}
			}
			// Row 0's OBJECT_ID and CLASS_ID are overwritten with NULL_OBJ_ID and -32767 before
			// the file is reopened.
			NewLateBinding.LateSet(oNewRecordList, null, "ValueAsInteger", new object[] { "OBJECT_ID", 0, STWord.STGlobalVars.NULL_OBJ_ID }, null, null);
			NewLateBinding.LateSet(oNewRecordList, null, "ValueAsSmallInt", new object[] { "CLASS_ID", 0, ((short)(-32767)) }, null, null);
			STWord.STGlobalVars.ST_FileOpen(ref saveFile);
			bool dummyRecord = true;
			// Properties are reloaded from the freshly reopened document.
			STWord.STProps.LoadProps(ref dummyRecord);
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
		}
		
		/// <summary>
		/// Follows the same sequence as CheckOut, but calls NewRelease on the backend.
		/// </summary>
		public static void NewRel()
		{
			string saveFile = STWord.STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			STWord.STGlobalVars.SetMainWindowHandle();
			STWord.STOfficeShared.SetActiveDoc();
			object oNewRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
			STWord.STGlobalVars.ST_SetUpFileDescription(ref oNewRecordList);
			string noSave = "NoSave";
			STWord.STGlobalVars.ST_FileClose(ref noSave);
			short result = System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "NewRelease", ref oNewRecordList));
			if (result == 0)
			{
				if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(oNewRecordList, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false))
				{
					saveFile = System.Convert.ToString(NewLateBinding.LateGet(oNewRecordList, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null));
				}
			}
			NewLateBinding.LateSet(oNewRecordList, null, "ValueAsInteger", new object[] { "OBJECT_ID", 0, STWord.STGlobalVars.NULL_OBJ_ID }, null, null);
			NewLateBinding.LateSet(oNewRecordList, null, "ValueAsSmallInt", new object[] { "CLASS_ID", 0, ((short)(-32767)) }, null, null);
			STWord.STGlobalVars.ST_FileOpen(ref saveFile);
			bool dummyRecord = true;
			STWord.STProps.LoadProps(ref dummyRecord);
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
		}
		
		public static void Obsolete()
		{
			string saveFile = STWord.STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			STWord.STGlobalVars.SetMainWindowHandle();
			STWord.STOfficeShared.SetActiveDoc();
			object oNewRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
			STWord.STGlobalVars.ST_SetUpFileDescription(ref oNewRecordList);
			// The close is given an empty string here, whereas CheckOut and NewRel pass NoSave.
			string saveIt = "";
			STWord.STGlobalVars.ST_FileClose(ref saveIt);
			short result = System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "Obsolete", ref oNewRecordList));
			// Unlike CheckOut, the file is reopened only when Obsolete returns nonzero. On zero
			// the document stays closed.
			if (result != 0)
			{
				STWord.STGlobalVars.ST_FileOpen(ref saveFile);
			}
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
		}
		
		public static void Release()
		{
			string saveFile = "";
			// reopenFile is set only when Approve returns zero.
			bool reopenFile = false;
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			STWord.STGlobalVars.SetMainWindowHandle();
			STWord.STOfficeShared.SetActiveDoc();
			// The complement equals zero only when ST_FileReadOnly returns -1, and in that case
			// Save is skipped. For any other value the file must save before Approve is called.
			if (~STWord.STGlobalVars.ST_FileReadOnly() == 0 || STWord.STSave.Save())
			{
				saveFile = STWord.STGlobalVars.ST_ActiveFileFullName();
				object oNewRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
				STWord.STGlobalVars.ST_SetUpFileDescription(ref oNewRecordList);
				short result = System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "Approve", ref oNewRecordList));
				if (result == 0)
				{
					reopenFile = true;
				}
			}
			// ST_FileOpen runs when Approve returns nonzero. If the save failed, saveFile is
			// still the empty string and the open document is left as it is.
			if (reopenFile == false && saveFile.Length != 0)
			{
				STWord.STGlobalVars.ST_FileOpen(ref saveFile);
			}
			NewLateBinding.LateSet(STWord.STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
		}
		
		/// <summary>
		/// Returns -2 when no file is open and 0 when integration is off. Otherwise it returns the
		/// backend's GetObjectState status for the active file.
		/// </summary>
		public static short ST_GetState()
		{
			if (STWord.STGlobalVars.ST_NoFile())
			{
				return -2;
			}
			if (STWord.STGlobalVars.gST_IntegrationActive)
			{
				object tRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
				STWord.STGlobalVars.ST_SetUpFileDescription(ref tRecordList);
				return System.Convert.ToInt16(CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "GetObjectState", ref tRecordList));
			}
			else
			{
				return 0;
			}
		}
	}
}
#pragma warning restore 1591
