using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Common.CAB.JalvoVan.Legacy;

namespace JalvoVan.Std.Admin.Legacy
{
	/// <summary>
	/// This class encapsulate execution of COM component.
	/// </summary>
	internal class COMLegacyExecutor : LegacyExecutor
	{
		/// <summary>
		/// ctor.
		/// </summary>
		/// <param name="jalvoVanLegacyService">IJalvoVanLegacyServices instance.</param>
		/// <param name="tooltype">Type object.</param>
		public COMLegacyExecutor(IJalvoVanLegacyServices jalvoVanLegacyService, Type tooltype)
			: base(jalvoVanLegacyService, tooltype)
		{
		}
		/// <summary>
		/// Creates an instance of ILegacyTool type.
		/// </summary>
		/// <param name="legacyToolType">Type object.</param>
		/// <returns>ILegacyTool instance.</returns>
		protected override ILegacyTool CreateTool(Type legacyToolType)
		{
			// Creation is the same as in the base class; only release differs.
			return base.CreateTool(legacyToolType);
		}
		/// <summary>
		/// This method is used to release ILegacyTool instance.
		/// </summary>
		/// <param name="tool">ILegacyTool instance.</param>
		protected override void DisposeTool(ILegacyTool tool)
		{
			// Releases this wrapper's reference to the COM tool. The tool must not be used
			// afterwards.
			Marshal.ReleaseComObject(tool);
			tool = null;
		}
	}
}
