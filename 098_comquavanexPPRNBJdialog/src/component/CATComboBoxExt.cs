/*
 * Stores the text, width and height of an editable combo in its own fields instead of passing them
 * to the base class. All instances share one drop-down notification object.
 */
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNBJdialog.component
{
	
	public class CATComboBoxExt:CATComboBox
	{
		/// <summary>
		/// The notification sent when the drop-down is asked for, one for all these combos.
		/// </summary>
		private static CATNotification _dropdownActivated = new CATNotification("DropDownActivated");
		private System.String _text = null;
		/// <summary>
		/// Width starts at 16 and height at 1 until the setters change them.
		/// </summary>
		private int _width = 16;
		private int _height = 1;
		
		public CATComboBoxExt(CATDialog iDialog, System.String iName):base(iDialog, iName)
		{
			// Every instance is editable from the moment it is built.
			setEditable(true);
		}
		
		public override CATNotification getDropDownActivatedNotification()
		{
			return _dropdownActivated;
		}
		
		public override System.String getText()
		{
			// Returns null until setText is first called, because the value is only what was last
			// stored in this object.
			return _text;
		}
		
		public override void  setText(System.String @string)
		{
			_text = @string;
		}
		
		public override int getWidth()
		{
			return _width;
		}
		
		public override void  setWidth(int iWidth)
		{
			_width = iWidth;
		}
		
		public virtual int getHeight()
		{
			return _height;
		}
		
		public virtual void  setHeight(int iHeight)
		{
			_height = iHeight;
		}
	}
}
