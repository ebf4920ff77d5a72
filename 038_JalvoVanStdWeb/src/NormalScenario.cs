using System;
using System.Web;
using System.Web.UI;

using JalvoVan.Std.Web.UI;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// Summary description for Scenario.
	/// </summary>
	[Serializable()]
	public class NormalScenario : Scenario
	{
		/// <summary>
		/// Adds nothing to Scenario; serializable so instances can be persisted.
		/// </summary>
		public NormalScenario()
		{
		}
	}
}
