using System;
using System.Windows.Forms;

using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// This class encapsulates execution of ILegacyTool instance.
	/// </summary>
	internal class AssemblyLegacyExecutor : LegacyExecutor
	{
		/// <summary>
		/// ctor.
		/// </summary>
		/// <param name="jalvoVanLegacyService">IJalvoVanLegacyServices instance.</param>
		/// <param name="tooltype">Type object.</param>
		public AssemblyLegacyExecutor(IJalvoVanLegacyServices jalvoVanLegacyService, Type tooltype)
			: base(jalvoVanLegacyService, tooltype)
		{

		}
		/// <summary>
		/// This method is used to release ILegacyTool instance.
		/// </summary>
		/// <param name="tool">ILegacyTool instance.</param>
		protected override void DisposeTool(ILegacyTool tool)
		{
			// Tools that do not implement IDisposable are left to the garbage collector.
			if (tool is IDisposable)
				((IDisposable)tool).Dispose();
		}
	}
}
