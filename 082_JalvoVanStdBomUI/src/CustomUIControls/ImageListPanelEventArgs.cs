/*
 * Event data holding one integer, SelectedItem, which the constructor sets from the selected item
 * index.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using System.Windows.Forms.Design;

using System.Drawing.Design;


namespace CustomUIControls
{
	public class ImageListPanelEventArgs : System.EventArgs
	{
		public int SelectedItem;
		public ImageListPanelEventArgs(int selectedItem)
		{
			SelectedItem = selectedItem;
		}
	}
}
