using System.Drawing;
namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	/// <summary>
	/// Definitions of a chart node interface
	/// </summary>
	public interface IChartNode
	{
		/// <summary>
		/// Textual representation of the node
		/// </summary>
		string Text {get;}

		/// <summary>
		/// Count of objects summmarized in this node
		/// </summary>
		double Count {get;}

		/// <summary>
		/// Color of the node
		/// </summary>
		Color Color {get;}

		/// <summary>
		/// The only writable member, for storing the drawn area of the node.
		/// </summary>
		RectangleF Coordinate {get;set;}
	}
}
