/*
 * Runs workbook lifecycle actions (check-in, check-out, new release, obsolete, approval) and a
 * state query against the back end at STGlobalVars.goSmCADInt. Each action sets up the active
 * document and main window handle, builds a record list from goSmartApp.NewRecordList and fills it
 * with ST_SetUpFileDescription. It then passes that list by reference to a late-bound back-end
 * method and converts the result to a short. Excel's DisplayAlerts is turned off for the whole
 * action and back on at the end. Depending on the result, the workbook is closed, reopened or left
 * open.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace STExcel
{
	[StandardModule]
	internal sealed class STLifeCycle
	{
		public static void CheckIn()
		{
			// gInLFC is set only around the back-end CheckIn call. A nested CheckIn made while
			// that call runs therefore does nothing.
			if (STGlobalVars.gInLFC != true)
			{
				STOfficeShared.SetActiveDoc();
				// Alerts are turned off so that Save and the later file operations do not prompt
				// the user. The finally block turns them back on even when an exception leaves the
				// try block.
				NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {
					false
				}, null, null);
				try
				{
				STGlobalVars.SetMainWindowHandle();
				// Check-in goes ahead only after a successful save. If Save returns false, nothing
				// is sent to the back end.
				if (STSave.Save())
				{
					// The path is taken before the call so that it can be compared with the active
					// workbook's path afterwards.
					string ST_FileName = STGlobalVars.ST_ActiveFileFullName();
					object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
					STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
					STGlobalVars.gInLFC = true;
					object[] argsCheckIn = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
					// The true flag makes late binding copy the by-ref argument back into
					// argsCheckIn. The description the back end may have replaced is then read
					// from argsCheckIn[0].
					bool[] paramscheckin = new bool[] { true };
					object checkInResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "CheckIn", argsCheckIn, null, null, paramscheckin);
					if (paramscheckin[0] == true)
						objSTFileDesc = RuntimeHelpers.GetObjectValue(argsCheckIn[0]);
					short CheckInResult = Conversions.ToShort(checkInResult);
					STGlobalVars.gInLFC = false;
					// The original path is reopened only when the result is nonzero and the active
					// workbook's path has changed. A result of 0, or a nonzero result with the
					// same path, leaves the workbook as it is. The & operator evaluates both
					// sides.
					if ((CheckInResult != 0) & (Operators.CompareString(STGlobalVars.ST_ActiveFileFullName(), ST_FileName, false) != 0))
						STGlobalVars.ST_FileOpen(ref ST_FileName);
				}
				}
				finally
				{
					// The flag is cleared again here because an exception from the back-end call
					// skips the reset inside the try block.
					STGlobalVars.gInLFC = false;
					NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {
						true
					}, null, null);
				}
			}
		}
		public static void CheckOut()
		{
			// This path is reopened after the back-end call unless check-out supplies a nonempty
			// FILE_NAME.
			string ST_FileName = STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {false}, null, null);
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
			// The workbook is closed without saving before check-out. It is reopened from
			// ST_FileName further down.
			string saveOption = "NoSave";
			STGlobalVars.ST_FileClose(ref saveOption);
			object[] argsCheckOut = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
			bool[] paramchkOut = new bool[] { true };
			object chkOutResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "CheckOut", argsCheckOut, null, null, paramchkOut);
			if (paramchkOut[0] == true)
				objSTFileDesc = RuntimeHelpers.GetObjectValue(argsCheckOut[0]);
			short chkOutRes = Conversions.ToShort(chkOutResult);
			if (chkOutRes == 0)
			{
				// Only a result of 0 together with a nonempty FILE_NAME changes the path. On any
				// other result the original workbook is reopened.
				if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(objSTFileDesc, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false))
					ST_FileName = Conversions.ToString(NewLateBinding.LateGet(objSTFileDesc, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null));
			}
			// OBJECT_ID and CLASS_ID on the description are reset to these given values after the
			// back-end call.
			NewLateBinding.LateSet(objSTFileDesc, null, "ValueAsInteger", new object[] {"OBJECT_ID", 0, STGlobalVars.NULL_OBJ_ID}, null, null);
			NewLateBinding.LateSet(objSTFileDesc, null, "ValueAsSmallInt", new object[] {"CLASS_ID", 0, (short)(-32767)}, null, null);
			// The chosen path is reopened and its properties are loaded again with the flag set to
			// true.
			STGlobalVars.ST_FileOpen(ref ST_FileName);
			var b = true;
			STProps.LoadProps(ref b);
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {true}, null, null);
		}
		/// <summary>
		/// Does the same steps as CheckOut, in the same order, but calls the back end's NewRelease
		/// method.
		/// </summary>
		public static void NewRel()
		{
			string ST_FileName = STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {false}, null, null);
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
			string saveOption = "NoSave";
			STGlobalVars.ST_FileClose(ref saveOption);
			object[] argsNewRel = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
			bool[] new_param = new bool[] { true };
			object chkOutResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "NewRelease", argsNewRel, null, null, new_param);
			if (new_param[0] == true)
				objSTFileDesc = RuntimeHelpers.GetObjectValue(argsNewRel[0]);
			short chkOutRes = Conversions.ToShort(chkOutResult);
			if (chkOutRes == 0)
			{
				if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(objSTFileDesc, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null), "", false))
					ST_FileName = Conversions.ToString(NewLateBinding.LateGet(objSTFileDesc, null, "Value", new object[] { "FILE_NAME", 0 }, null, null, null));
			}
			NewLateBinding.LateSet(objSTFileDesc, null, "ValueAsInteger", new object[] {"OBJECT_ID", 0, STGlobalVars.NULL_OBJ_ID}, null, null);
			NewLateBinding.LateSet(objSTFileDesc, null, "ValueAsSmallInt", new object[] {"CLASS_ID", 0, (short)(-32767)}, null, null);
			STGlobalVars.ST_FileOpen(ref ST_FileName);
			var b = true;
			STProps.LoadProps(ref b);
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {true}, null, null);
		}
		public static void Obsolete()
		{
			string ST_FileName = STGlobalVars.ST_ActiveFileFullName();
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {false}, null, null);
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
			// Obsolete closes the workbook with an empty save option instead of "NoSave".
			string stTFileClose = "";
			STGlobalVars.ST_FileClose(ref stTFileClose);
			object[] argsObsolete = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
			bool[] prmsObsolete = new bool[] { true };
			object chkOutResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Obsolete", argsObsolete, null, null, prmsObsolete);
			if (prmsObsolete[0] == true)
				objSTFileDesc = RuntimeHelpers.GetObjectValue(argsObsolete[0]);
			short chkOutRes = Conversions.ToShort(chkOutResult);
			// Only a nonzero result reopens the original path. On 0 the workbook stays closed.
			if (chkOutRes != 0)
				STGlobalVars.ST_FileOpen(ref ST_FileName);
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] {true}, null, null);
		}
		public static void Release()
		{
			string currFilePath = "";
			bool releaseCompleted = false;
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			STGlobalVars.SetMainWindowHandle();
			STOfficeShared.SetActiveDoc();
			// ~x != 0 is false only when x is -1. In that case Save is skipped and approval
			// proceeds. Otherwise Save must return true: for example, ST_FileReadOnly returning 0
			// gives ~0 = -1, so Save is called, and if it fails the whole block is skipped.
			if (!((~STGlobalVars.ST_FileReadOnly() != 0) && !STSave.Save()))
			{
				currFilePath = STGlobalVars.ST_ActiveFileFullName();
				object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
				STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
				object[] argsRelease = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
				bool[] prmsRel = new bool[] { true };
				object chkOutResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Approve", argsRelease, null, null, prmsRel);
				if (prmsRel[0] == true)
					objSTFileDesc = RuntimeHelpers.GetObjectValue(argsRelease[0]);
				short chkOutRes = Conversions.ToShort(chkOutResult);
				// Only 0 counts as success. After a successful approval the workbook is left open
				// as it is.
				if (chkOutRes == 0)
					releaseCompleted = true;
			}

			// When approval fails the workbook is reopened. After a failed save, currFilePath is
			// still an empty string and the open workbook is left as it is.
			if (!releaseCompleted && currFilePath.Length != 0)
				STGlobalVars.ST_FileOpen(ref currFilePath);
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
		}
		/// <summary>
		/// Returns -2 when no workbook is open and 0 when the integration is inactive. Otherwise it
		/// returns the back end's GetObjectState result.
		/// </summary>
		public static short ST_GetState()
		{
			if (STGlobalVars.ST_NoFile())
				return -2;
			else
			{
				short Status = 0;
				if (STGlobalVars.gST_IntegrationActive == true)
				{
					object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
					STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
					object[] object_state_args = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
					bool[] objstspar = new bool[] { true };
					object StatusResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "GetObjectState", object_state_args, null, null, objstspar);
					if (objstspar[0] == true)
						objSTFileDesc = RuntimeHelpers.GetObjectValue(object_state_args[0]);				
					Status = Conversions.ToShort(StatusResult);
				}
				return Status;
			}
		}
	}
}
