/*
 * Asks the backend to locate the active document by building a record list that describes it and
 * passing that list to the Locate method on goSmCADInt.
 */
#pragma warning disable 1591

namespace STWord
{
	using System;
	using Microsoft.VisualBasic.CompilerServices;
	
	
	/// <summary>
	/// Represents the Standard Module
	///</summary>
	[global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
	internal sealed class STLocate
	{
		
		public static void Locate()
		{
			// With no file open, the method returns before any backend call.
			if (STWord.STGlobalVars.ST_NoFile())
			{
				return;
			}
			STWord.STGlobalVars.SetMainWindowHandle();
			object LocateRecordList = NewLateBinding.LateGet(STWord.STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null);
			STWord.STGlobalVars.ST_SetUpFileDescription(ref LocateRecordList);
			short result = System.Convert.ToInt16(STLifeCycle.CallWithRecordList(STWord.STGlobalVars.goSmCADInt, "Locate", ref LocateRecordList));
		}
	}
}
#pragma warning restore 1591
