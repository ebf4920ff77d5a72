using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// A representation of a WebGrid displayed item.
	/// </summary>
	/// <remarks>
	/// The <see cref="WebGridItem"/> object is an object wrapper for a
	/// <see cref="T:System.Web.UI.WebControls.DataGridItem"/> object that actually represents
	/// an item in a System.Web.UI.WebControls.DataGrid object.
	/// </remarks>
	public class WebGridItem
	{
		//=====================================================================
		// Member variables
		//=====================================================================
		private DataGridItem dataGridItem;
		/// <summary>
		/// Starts empty rather than null, so reading ItemID before it is set returns an empty
		/// string.
		/// </summary>
		private string itemId = "";		// ItemID of a WebGridItem class
		/// <summary>
		/// Only stored here; this class never reads it, so whatever shows the checkbox must read
		/// the property.
		/// </summary>
		private bool showCheckBox = true;

		// This parameter gets rendred as attribute of the datagridItems at the rendering phase
		private const string WebGridItemIDProperty = "WebGridItemID"; //Should be Renderred as parameter on the client side

		//Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		internal WebGridItem() {}

		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="gridItem">Underlying DataGridItem object</param>
		internal WebGridItem(DataGridItem gridItem)
		{
			// Every member except ItemID's getter and ShowCheckBox goes through this item, so an
			// instance made with the parameterless constructor throws on them.
			dataGridItem = gridItem;
		}

		/// <summary>
		/// Gets or Set ItemID propeties
		/// </summary>
		public string ItemID
		{
			get
			{
				return this.itemId;
			}
			set
			{
				this.itemId = value ;
				// The value is kept both locally and as a rendered row attribute, so the client
				// sees the same ID; setting null stores null locally.
				this.dataGridItem.Attributes[WebGridItemIDProperty] = value;
			}
		}

		/// <summary>
		/// Gets or sets an indication whether to show checkbox next
		/// to the current item
		/// </summary>
		public bool ShowCheckBox
		{
			get
			{
				return this.showCheckBox;
			}
			set
			{
				this.showCheckBox = value ;
			}
		}

		/// <summary>
		/// Gets the collection of additional attribues that will be 
		/// rendered.
		/// </summary>
		public System.Web.UI.AttributeCollection Attributes
		{
			get
			{
				// This is the live attribute collection of the wrapped row, so changes here are
				// rendered and can overwrite the ItemID attribute.
				return dataGridItem.Attributes;
			}
		}

		/// <summary>
		/// Gets the collection of TableCell objects in the row,
		/// for accessing individual controls within a cell.
		/// </summary>
		public System.Web.UI.WebControls.TableCellCollection Cells
		{
			get
			{
				return dataGridItem.Cells;
			}
		}

		/// <summary>
		/// Gets the 0-based index of the item in the DataGrid control
		/// </summary>
		public int ItemIndex
		{
			get
			{
				// This is the position among displayed items, which differs from DataSetIndex when
				// the grid is paged.
				return dataGridItem.ItemIndex;
			}
		}

		/// <summary>
		/// Gets the index of the item in the bound data source
		/// </summary>
		public int DataSetIndex
		{
			get
			{
				// This is the index in the whole bound source, so it keeps counting across pages.
				return dataGridItem.DataSetIndex;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the Web server control.
		/// </summary>
		public virtual Color BackColor
		{
			get
			{
				return dataGridItem.BackColor;
			}
			set
			{
				dataGridItem.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the border color of the Web server control.
		/// </summary>
		public virtual Color BorderColor
		{
			get
			{
				return dataGridItem.BorderColor;
			}
			set
			{
				dataGridItem.BorderColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the border style of the Web server control.
		/// </summary>
		public virtual BorderStyle BorderStyle
		{
			get
			{
				return dataGridItem.BorderStyle;
			}
			set
			{
				dataGridItem.BorderStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the border width of a Web server control.
		/// </summary>
		public virtual Unit BorderWidth
		{
			get
			{
				return dataGridItem.BorderWidth;
			}
			set
			{
				dataGridItem.BorderWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the cascading style sheet (CSS) class rendered by the Web server control on the cclient.
		/// </summary>
		public virtual string CssClass
		{
			get
			{
				return dataGridItem.CssClass;
			}
			set
			{
				dataGridItem.CssClass = value;
			}
		}

		/// <summary>
		/// Gets font information for rendering text in the Web server control.
		/// </summary>
		public virtual FontInfo Font
		{
			get
			{
				return dataGridItem.Font;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color (typically the color of the text) of the Web server control.
		/// </summary>
		public virtual Color ForeColor
		{
			get
			{
				return dataGridItem.ForeColor;
			}
			set
			{
				dataGridItem.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the Web server control.
		/// </summary>
		public virtual Unit Height
		{
			get
			{
				return dataGridItem.Height;
			}
			set
			{
				dataGridItem.Height = value;
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the Web server control.
		/// </summary>
		public virtual HorizontalAlign HorizontalAlign
		{
			get
			{
				return dataGridItem.HorizontalAlign;
			}
			set
			{
				dataGridItem.HorizontalAlign = value;
			}
		}

		/// <summary>
		/// Gets the item type of this DataGridItem control
		/// </summary>
		public virtual ListItemType ItemType
		{
			get
			{
				return dataGridItem.ItemType;
			}
		}

		/// <summary>
		/// Gets or sets the tooltip text associated with a Web server control.
		/// </summary>
		public virtual string ToolTip
		{
			get
			{
				return dataGridItem.ToolTip;
			}
			set
			{
				dataGridItem.ToolTip = value;
			}
		}


		/// <summary>
		/// Gets or sets the Width of a column in a DataGrid
		/// Web server control.
		/// </summary>
		public virtual Unit Width
		{
			get
			{
				return dataGridItem.Width;
			}
			set
			{
				dataGridItem.Width = value;
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the Web server control.
		/// </summary>
		public virtual VerticalAlign VerticalAlign
		{
			get
			{
				return dataGridItem.VerticalAlign;
			}
			set
			{
				dataGridItem.VerticalAlign = value;
			}
		}

		/// <summary>
		/// This method copies any non-blank elements of the specified style
		/// </summary>
		/// <param name="style">Style object</param>
		public void ApplyStyle(Style style)
		{
			// Non-blank values from the given style replace existing values on the row.
			dataGridItem.ApplyStyle(style);
		}

		/// <summary>
		/// This method copies any non-blank elements of the specified style
		/// that do not exist in the current style
		/// </summary>
		/// <param name="style">Style object</param>
		public void MergeStyle(Style style)
		{
			// Unlike ApplyStyle, values already set on the row are kept.
			dataGridItem.MergeStyle(style);
		}

		/// <summary>
		/// Copies the base attributes of the specified <see cref="System.Web.UI.WebControls.WebControl"/>
		/// to the underlying item.
		/// </summary>
		public void CopyBaseAttributes(WebControl controlSrc)
		{
			dataGridItem.CopyBaseAttributes(controlSrc);
		}
	}
}
