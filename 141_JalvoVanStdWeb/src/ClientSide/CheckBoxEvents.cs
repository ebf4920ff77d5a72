/*
 * Routes client-side click and change script registration for a custom check box to its inner
 * input element. Rather than the control list stored at construction, it hands the base Events
 * class a new one-item list holding only InputCheckBox.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.CustomControls;

namespace JalvoVan.Std.Web.ClientSide
{
	//Events
	/// <summary>
	/// Summary description for CheckBoxEvents.
	/// </summary>
	internal class CheckBoxEvents : Events
	{
		protected JalvoVan.Std.Web.UI.WebControls.CustomControls.CheckBox customCheckBox; 

		public CheckBoxEvents(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.CustomControls.CheckBox customCheckBox,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.customCheckBox = customCheckBox;
		}

		public override void AddToOnClickEvent(string scriptName)
		{
			ArrayList onClickEventControlList = new ArrayList();
			onClickEventControlList.Add(customCheckBox.InputCheckBox);
			base.AddToOnClickEvent(onClickEventControlList,scriptName,true);
		}

		public override void AddToOnChangeEvent(string scriptName)
		{
			// Change scripts are registered as click scripts on the same inner input, so both
			// event kinds end up on one handler.
			AddToOnClickEvent(scriptName);
		}
	}
}
