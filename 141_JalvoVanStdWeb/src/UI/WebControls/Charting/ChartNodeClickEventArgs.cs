/*
 * Carries the clicked chart node to event handlers; set once in the constructor, then read-only.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	using System;

	public class ChartNodeClickEventArgs : EventArgs
	{
		private IChartNode selectedNode;

		public ChartNodeClickEventArgs(IChartNode n)
		{
			selectedNode = n;
		}

		public IChartNode SelectedNode
		{
			get {return selectedNode;}
		}
	}
}
