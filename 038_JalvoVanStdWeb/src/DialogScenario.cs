/*
 * Adds a settable dialog result to a serializable scenario. The result keeps its default value
 * until it is assigned.
 */
namespace JalvoVan.Std.Web
{
	using System;

	[Serializable]
	public class DialogScenario : Scenario
	{
		private DialogResult result;

		public DialogScenario() {}

		public DialogResult Result
		{ 
			get { return result; } 
			set { result = value; }
		}
	}
}
