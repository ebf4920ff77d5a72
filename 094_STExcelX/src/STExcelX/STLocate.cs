/*
 * Asks the late-bound integration object to locate the active workbook, passing a record list
 * built from goSmartApp and filled by ST_SetUpFileDescription; with no active file it does
 * nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
namespace STExcelX
{
	internal sealed class STLocate
	{
		// Locate the active document in the JalvoVan tree
		public static void Locate()
		{
			if (STGlobalVars.ST_NoFile())
			{
				return;
			}
			STGlobalVars.SetMainWindowHandle();
			object Envir = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref Envir);
			short retval;
			object[] paramArray;
			bool[] paramIndByRef;
			object[] argArgs = new object[1];
			argArgs[0] = RuntimeHelpers.GetObjectValue(Envir);
			paramArray = argArgs;
			// Single by-reference argument, so the callee's record list is copied back into Envir
			// after the call.
			paramIndByRef = new bool[] { true };
			object objResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Locate", argArgs, null, null, paramIndByRef);
			if (paramIndByRef[0])
			{
				Envir = RuntimeHelpers.GetObjectValue(paramArray[0]);
			}
			retval = Conversions.ToShort(objResult);
		}
	}
}
