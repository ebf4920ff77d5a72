using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    internal sealed class STWhereUsed
    {
		public static void WhereUsed()
		{
			var RecID = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(STGlobalVars.goSmartApp, null, "NewRecordList", new object[0], null, null, null));
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { false }, null, null);
			// Fills the new record list with the current document's description before the
			// where-used query runs.
			STGlobalVars.ST_SetUpFileDescription(ref RecID);

			object[] Args = new object[] { RuntimeHelpers.GetObjectValue(RecID) };
			bool[] CopyBack = new bool[] { true };
			object Result = NewLateBinding.LateGet(STGlobalVars.goSmCADInt, null, "WhereUsed", Args, null, null, CopyBack);
			if (CopyBack[0])
			{
				RecID = RuntimeHelpers.GetObjectValue(Args[0]);
			}
			short Failure = Conversions.ToShort(Result);
			// Only a zero result brings the parents window forward; any other value is treated as
			// a failure and nothing is activated.
			if (Failure == 0)
			{
				STGlobalFunc.ActivateWindow("JalvoVan: Parents of ");
			}
			NewLateBinding.LateSet(STOfficeShared.gobjAppInstance, null, "DisplayAlerts", new object[] { true }, null, null);
			return;
		}
	}
}
