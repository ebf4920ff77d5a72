/*
 * Describes one TreeGrid column: header and footer text, header image, styles, sort settings,
 * bound data member and field, and an optional edit control. Plain values live in a
 * HybridDictionary exposed as ViewState under short string keys, so each getter returns a default
 * (empty string, true, or the enum's zero value) when its key is absent. Styles, the owner and the
 * edit control sit in fields marked NonSerialized and are created on first access or set from
 * outside. SetOwner must run before Initialize, which reads design mode from the owner's site.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo
{
	[DesignTimeVisible(false), ToolboxItem(false), Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ColumnInfo
	{
		/// <summary>
		/// Chains to the protected constructor so the dictionary exists before DataMember writes
		/// into it.
		/// </summary>
		protected internal ColumnInfo(string dataMember) : this()
		{
			DataMember = dataMember;
		}

		protected ColumnInfo()
		{
			// HybridDictionary starts as a small list and switches to a hashtable as it grows,
			// which suits the few keys a column stores.
			this.stateBag = new HybridDictionary();
		}

		#region Overrides

		public override string ToString()
		{
			return string.Empty;
		}

		#endregion

		#region Internal variables

		/// <summary>
		/// Dictionary keys for the stored values; changing one makes values saved under the old key
		/// unreadable.
		/// </summary>
		private const string FooterTextKey = "ft";
		private const string HeaderTextKey = "ht";
		private const string HeaderImageUrlKey = "hiu";
		private const string SortExpressionKey = "se";
		private const string VisibleKey = "v";
		
		private const string SortingTypeKey = "st";
		private const string DataMemberKey = "dm";
		private const string DataFieldKey = "df";
		
		private bool designMode;
		private IDictionary stateBag;
		
		/// <summary>
		/// Binary serialization skips these fields, so after deserialization each style getter
		/// creates a new empty style and owner and edit control stay null until set again.
		/// </summary>
		[NonSerialized]
		private IComponent owner;
		[NonSerialized]
		private TableItemStyle headerStyle;
		[NonSerialized]
		private TableItemStyle footerStyle;
		[NonSerialized]
		private TableItemStyle itemStyle;

		[NonSerialized]
		private Control editControl;

		#endregion

		#region Protected variables
		
		protected IComponent Owner
		{
			get { return owner; }
		}

		protected IDictionary ViewState 
		{
			get { return stateBag; }
		}

		protected bool DesignMode 
		{
			get { return designMode; }
		}

		#endregion

		#region Properties

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Style"), Description("The style applied to footer within this column.")]
		public virtual TableItemStyle FooterStyle 
		{
			get 
			{
				if (footerStyle == null)
				{
					footerStyle = new TableItemStyle();
				}
				return footerStyle;
			}
		}

		[DefaultValue(""), Category("Appearance"), Description("The text within the footer of this column.")]
		public virtual string FooterText
		{
			get 
			{
				// A missing key yields the empty string, and storing null also reads back as
				// empty.
				object text = ViewState[FooterTextKey];
				if (text != null)
				{
					return (string)text;
				}
				return string.Empty;
			}
			set 
			{
				ViewState[FooterTextKey] = value;
			}
		}

		[DefaultValue(""), Category("Appearance"), Description("The url of the image to be displayed in the header of this column.")]
		public virtual string HeaderImageUrl 
		{
			get 
			{
				object text = ViewState[HeaderImageUrlKey];
				if (text != null)
				{
					return (string)text;
				}
				return string.Empty;
			}
			set 
			{
				ViewState[HeaderImageUrlKey] = value;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Style"), Description("The style applied to header within this column.")]
		public virtual TableItemStyle HeaderStyle 
		{
			get 
			{
				if (headerStyle == null)
				{
					headerStyle = new TableItemStyle();
				}
				return headerStyle;
			}
		}

		[DefaultValue(""), Category("Appearance"), Description("The text within the header of this column.")]
		public virtual string HeaderText 
		{
			get 
			{
				object text = ViewState[HeaderTextKey];
				if (text != null)
				{
					return (string)text;
				}
				return string.Empty;
			}
			set 
			{
				ViewState[HeaderTextKey] = value;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Style"), Description("The style applied to rows within this column.")]
		public virtual TableItemStyle ItemStyle
		{
			get
			{
				if (itemStyle == null)
				{
					// Only a newly created item style gets wrapping turned off; header and footer
					// styles keep TableItemStyle's default.
					itemStyle = new TableItemStyle();
					// Ensure default wrap behavior
					itemStyle.Wrap = false;
				}
				return itemStyle;
			}
		}

		[DefaultValue(""), Category("Behavior"), Description("The sort expression associated with the column.")]
		public virtual string SortExpression
		{
			get 
			{
				object sortExpression = ViewState[SortExpressionKey];
				if (sortExpression != null) 
				{
					return (string)sortExpression;
				}
				return string.Empty;
			}
			set 
			{
				ViewState[SortExpressionKey] = value;
			}
		}

		[Category("Behavior"), Description("Whether the column is visible or not."), DefaultValue(true)]
		public virtual bool Visible
		{
			get 
			{
				// A missing key means visible; otherwise the stored value is unboxed as bool.
				object b = ViewState[VisibleKey];
				if (b == null) 
				{
					return true;
				}
				return (bool)b;
			}
			set 
			{
				ViewState[VisibleKey] = value;
			}
		}

		#endregion

		#region Internal Operations

		internal void SetOwner(System.ComponentModel.IComponent owner) 
		{
			this.owner = owner;
		}

		#endregion

		#region Public Operations

		public virtual void Initialize()
		{
			// designMode stays false when there is no owner or site, and it is read only here, not
			// on each DesignMode access.
			if (owner != null && owner.Site != null)
				designMode = owner.Site.DesignMode;
		}

		#endregion

		#region Private & Protected varables

		/// <summary>
		/// Read-only from outside; subclasses set it through SetDataField.
		/// </summary>
		public string DataField
		{
			get 
			{
				object text = ViewState[DataFieldKey];
				if (text != null)
				{
					return (string)text;
				}
				return string.Empty;
			}
		}

		protected void SetDataField(string dataField)
		{
			ViewState[DataFieldKey] = dataField;
		}

		public string DataMember
		{
			get 
			{
				object text = ViewState[DataMemberKey];
				if (text != null)
				{
					return (string)text;
				}
				return string.Empty;
			}
			set 
			{
				ViewState[DataMemberKey] = value;
			}
		}

		[PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), Category("Behavior"), DefaultValue(default(SortDirectionEnum))]
		public SortDirectionEnum SortType
		{
			get 
			{
				object sortDirection = ViewState[SortingTypeKey];
				if (sortDirection != null)
				{
					// The enum is stored boxed, so the cast unboxes it; with nothing stored the
					// getter returns the enum's zero value.
					return (SortDirectionEnum)sortDirection;
				}
				return default(SortDirectionEnum);
			}
			set 
			{
				ViewState[SortingTypeKey] = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true)]
		public Control EditControl 
		{
			// Held in a plain field, not in the dictionary, and not serialized.
			get { return editControl; }
			set { editControl = value; }
		}

		#endregion
	}
}
