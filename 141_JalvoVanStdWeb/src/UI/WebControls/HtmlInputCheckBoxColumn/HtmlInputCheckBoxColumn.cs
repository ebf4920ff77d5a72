using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace JalvoVan.Std.Web.UI.WebControls.HtmlInputCheckBoxColumn
{
	/// <summary>
	/// Summary description for HtmlInputCheckBoxColumn.
	/// </summary>
	internal class HtmlCheckBoxItem : ITemplate
	{
		string dataField = null;

		bool readOnly = true;

		//HtmlCheckBoxItem Constructor that includes a parameter to determine if read-only mode is True

		public HtmlCheckBoxItem(bool editable) 
		{
			readOnly= !editable;
		}

		public string DataField  
		{
			get {return dataField;}
			set {dataField = value;}
		}

		void ITemplate.InstantiateIn(Control container) 
		{
			HtmlInputCheckBox checkBox = new HtmlInputCheckBox();

			// With no data field the box is never bound and stays unchecked and enabled.
			if ((dataField != null) && (dataField != "")) 
			{
				checkBox.DataBinding += new EventHandler(this.BindData);
			}

			container.Controls.Add(checkBox);
		}

		//Reaches back into the row the containing grid item is bound to and
		//sets the check box from the value of the data field.

		private void BindData(object sender, EventArgs e) 
		{
			HtmlInputCheckBox checkBox = (HtmlInputCheckBox)sender;
			DataGridItem container = (DataGridItem)checkBox.NamingContainer ;
			checkBox.Checked = false;
			checkBox.Disabled = readOnly;
			// The grid must be bound to DataRowView rows, such as a DataView or DataTable, or
			// these casts throw.
			string dataStr = ((System.Data.DataRowView)(container.DataItem))[dataField].ToString();
			Type dataType = ((System.Data.DataRowView)(container.DataItem)).DataView.Table.Columns[dataField].DataType;
			// A DBNull value gives an empty string, which leaves the box unchecked.
			if (dataStr != "")
			{
				// Only Boolean columns set the box; any other column type leaves it unchecked.
				switch(dataType.ToString())
				{
					case "System.Boolean":
					{
						checkBox.Checked = System.Boolean.Parse(dataStr);
						break;
					}
				}
			}
		}
	}
	
	public class HtmlInputCheckBoxColumn : TemplateColumn 
	{
		HtmlCheckBoxItem viewItem;
		HtmlCheckBoxItem editItem;
		HtmlCheckBoxItem headerItem;


		//Constructor instantiates the ItemTemplate, EditItem
		//and header (optional) as new HtmlCheckBoxItem objects

		public HtmlInputCheckBoxColumn(bool checkBoxHeader)
		{
			viewItem = new HtmlCheckBoxItem(false);
			ItemTemplate = viewItem;

			editItem = new HtmlCheckBoxItem(true);
			EditItemTemplate = editItem;

			if(checkBoxHeader == true)
			{
				// The header box is editable but has no data field, so it is never bound.
				headerItem = new HtmlCheckBoxItem(true);
				HeaderTemplate = headerItem;
			}
		}
		public HtmlInputCheckBoxColumn():this(false)
		{
		}


		/// <summary>
		/// Reads from the view template only; the setter keeps view and edit templates in step.
		/// </summary>
		public string DataField 
		{
			get {return viewItem.DataField;}
			set {viewItem.DataField = value; editItem.DataField = value;}
		}

	}
}
