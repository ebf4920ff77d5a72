/*
 * Passes a description of the active workbook to the back end's Locate method by reference, using
 * the same record-list setup as the lifecycle actions. When no file is open it returns without
 * doing anything.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace STExcel
{
	[StandardModule]
	internal sealed class STLocate
	{
		public static void Locate()
		{
			if (STGlobalVars.ST_NoFile())
				return;
			STGlobalVars.SetMainWindowHandle();
			object objSTFileDesc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			STGlobalVars.ST_SetUpFileDescription(ref objSTFileDesc);
			object[] majarat = new object[] { RuntimeHelpers.GetObjectValue(objSTFileDesc) };
			bool[] langfc = new bool[] { true };
			// Because langfc[0] is true, any replacement description is copied back into
			// majarat[0].
			object LocateResult = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "Locate", majarat, null, null, langfc);
			if (langfc[0] == true)
				objSTFileDesc = RuntimeHelpers.GetObjectValue(majarat[0]);
			short LocateRes = Conversions.ToShort(LocateResult);
		}
	}
}
