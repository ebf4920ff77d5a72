/*
 * Provides client-side property and event helpers for a custom drop-down list. When the list is
 * read-only, each property override asks the base Properties class for a function name built from
 * a one-item list holding the inner DropDownListControl, instead of the full control list.
 * Otherwise it returns the base default. The events class only stores the page, parent, controls
 * and list, and adds no behaviour of its own.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.CustomControls;

namespace JalvoVan.Std.Web.ClientSide
{
	#region DropDownList classes
	/// <summary>
	/// Summary description for DropDownListProperties.
	/// </summary>
	public class DropDownListProperties : Properties
	{
		protected JalvoVan.Std.Web.UI.WebControls.CustomControls.DropDownList dropDownList; 

		public DropDownListProperties(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.CustomControls.DropDownList dropDownList,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.dropDownList = dropDownList;
		}

		public override string GetListItemCollectionGetterFunctionName()
		{
			// Read Only
			if ( dropDownList.ReadOnly )
			{
				ArrayList getListItemsControlList= new ArrayList();
				getListItemsControlList.Add(dropDownList.DropDownListControl);
				return base.GetListItemCollectionGetterFunctionName(getListItemsControlList);
			}

			return base.GetListItemCollectionGetterFunctionName();
		}

		public override string GetValueSetterFunctionName(string newValue)
		{
			// Read Only
			if ( dropDownList.ReadOnly )
			{
				ArrayList getListItemsControlList= new ArrayList();
				getListItemsControlList.Add(dropDownList.DropDownListControl);
				// The new value is passed on unchanged, together with the single-control list.
				return base.GetValueSetterFunctionName(getListItemsControlList,newValue);
			}
		
			return base.GetValueSetterFunctionName(newValue);
		}

		public override string GetValueGetterFunctionName()
		{
			// Read Only
			if ( dropDownList.ReadOnly )
			{
				// A new list is built on every call, so nothing here is cached between calls.
				ArrayList getListItemsControlList= new ArrayList();
				getListItemsControlList.Add(dropDownList.DropDownListControl);
				return base.GetValueGetterFunctionName(getListItemsControlList);
			}
		
			return base.GetValueGetterFunctionName();
		}

	}

	/// <summary>
	/// Summary description for DropDownListEvents.
	/// </summary>
	public class DropDownListEvents : Events
	{
		/// <summary>
		/// Kept for derived or later use; this class overrides nothing.
		/// </summary>
		protected JalvoVan.Std.Web.UI.WebControls.CustomControls.DropDownList dropDownList; 

		public DropDownListEvents(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.CustomControls.DropDownList dropDownList,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.dropDownList = dropDownList;
		}
	}	
	#endregion DropDownList classes
}
