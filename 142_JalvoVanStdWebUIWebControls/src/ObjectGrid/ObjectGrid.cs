/*
 * Shows a paged list of objects from an IPagedDataSource as a WebGrid, one row per object and
 * optionally per link to it. On binding, CreateControlHierarchy picks the attributes to show for
 * each class, builds the column descriptions, then runs the query and copies the current page into
 * an all-string table with extra columns for icon URLs, a navigate URL and a combined description.
 * OnItemDataBound then gives each item an ID built from the row's class and object ids and puts
 * per-row tooltips into the icon images. OnPreRender registers a client-side accessor script for
 * the grid. Display settings, NavigateUrl and Target live in view state, while the data source and
 * custom attributes must be set again on each request that binds.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Collections;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Foundation.Data.DisplayAttributes;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.ClientSide;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;
using JalvoVan.Std.Web.UI.WebControls.WebGrid;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid;

namespace JalvoVan.Std.Web.UI.WebControls.ObjectGrid
{
	public class ObjectGrid : WebGrid.WebGrid, System.Web.UI.INamingContainer
	{
		#region Constants
		/// <summary>
		/// Joined with WebGridClientID to name the global JavaScript variable that caches the
		/// client grid object.
		/// </summary>
		private const string ObjectGridVarPrefix = "objectGrid_";
		/// <summary>
		/// Used only in the key of the registered script block; the generated function name repeats
		/// the same text literally.
		/// </summary>
		private const string GetObjectGridFunctionPrefix = "GetObjectGrid_";
		/// <summary>
		/// Client function that every hyperlink calls when ClientSideOnClick is set, passing the
		/// grid ID, the item ID and the ClientSideOnClick value.
		/// </summary>
		private const string ClientSideOnClickFunctionName = "ObjectGridGlobal_ObjectClicked";

		/// <summary>
		/// Names of the extra columns that RetrieveDataTable adds to the copied page; icon columns
		/// hold image URLs, not raw data.
		/// </summary>
		private const string LinkClassIconUrlColumnName = "LinkClassIcon";
		private const string ClassIconUrlColumnName = "ClassIdIcon";
		private const string StateIconUrlColumnName = "StateIcon";
		/// <summary>
		/// Also the view-state key for the NavigateUrl template.
		/// </summary>
		private const string NavigateUrlColumnName = "NavigateUrl";
		/// <summary>
		/// Added by RetrieveDataTable only when AttributesToRetrieve holds more than one entry;
		/// FillValues skips it, so rows leave it unset.
		/// </summary>
		private const string ConcatedDescription = "ConcatedDESCRIPTION";

		private const string ObjectGridClientScriptsKey = "ObjectGrid_ClientScripts";

		/// <summary>
		/// ItemID layout: a link part is appended after this separator, e.g. "12|345^7|89".
		/// </summary>
		private const char DataSeparator = '^';
		private const char IdentitySeparator = '|';

		private const string LinkDisplayAttributesKey = "LinkDisplayAttributes";
		#endregion

		#region Init properties
		/// <summary>
		/// Fetched from the session on first use and cached for the life of the control.
		/// </summary>
		private JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil smSessionUtil = null;
		private JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil SmSessionUtil
		{
			get
			{
				if (smSessionUtil == null)
				{
					smSessionUtil = JalvoVan.Std.Foundation.SessionUtility.SmSession.GetService("SmUtil.SmSessionUtil") as JalvoVan.Std.Interop.JalvoVan.SmUtil.ISmSessionUtil;
				}

				return smSessionUtil;
			}
		}

		/// <summary>
		/// Random strings used as image tooltips when the icon columns are built; BindItem finds
		/// them in each rendered hyperlink and swaps in per-row text. New values are made with each
		/// control instance.
		/// </summary>
		private string stateIconToolTipPlaceHolder = System.Guid.NewGuid().ToString();
		private string classIconToolTipPlaceHolder = System.Guid.NewGuid().ToString();
		private string linkClassIconToolTipPlaceHolder = System.Guid.NewGuid().ToString();
		#endregion //#region Init properties

		#region Variables
		/// <summary>
		/// Not kept in view state, so it must be assigned before every DataBind.
		/// </summary>
		private IPagedDataSource dataSource;
		/// <summary>
		/// Raw current page as returned by the data source; BindItem reads its rows by
		/// DataSetIndex. Null means no page was fetched during this request.
		/// </summary>
		private DataTable dataTable;
		private ClassAttributesDictionary customDisplayAttributes;

		/// <summary>
		/// Set while columns are built and read by RetrieveDataTable to decide which icon URL
		/// columns to add, so columns must be built first.
		/// </summary>
		private bool showClassIcon = false;
		private bool showStateIcon = false;
		#endregion

		#region Public
		/// <summary>
		/// Maps a class name to the string array of attribute names to show for it, kept in view
		/// state so postbacks can rebuild the columns. More than one entry switches to the
		/// multi-object layout.
		/// </summary>
		private ClassAttributesDictionary DisplayAttributes
		{
			get
			{
				if (ViewState["DisplayAttributes"] == null)
				{
					ViewState["DisplayAttributes"] = new ClassAttributesDictionary();
				}

				return ((ClassAttributesDictionary)ViewState["DisplayAttributes"]);
			}
		}

		public IPagedDataSource DataSource
		{
			set
			{
				dataSource = value;
			}
			get
			{
				return dataSource;
			}
		}

		/// <summary>
		/// Defaults to Normal; only Custom makes InitDisplayAttributes take the entries from
		/// CustomDisplayAttributes.
		/// </summary>
		public DisplayAttributesMode DisplayAttributesMode
		{
			get
			{
				if (ViewState["DisplayAttributesMode"] == null)
				{
					ViewState["DisplayAttributesMode"] = DisplayAttributesMode.Normal;
				}

				return ((DisplayAttributesMode)ViewState["DisplayAttributesMode"]);
			}
			set
			{
				ViewState["DisplayAttributesMode"] = value;
			}
		}

		/// <summary>
		/// Held only for the current request. In Custom mode, if it is empty, the DisplayAttributes
		/// kept from an earlier request stay in use.
		/// </summary>
		public ClassAttributesDictionary CustomDisplayAttributes
		{
			get
			{
				if (customDisplayAttributes == null)
				{
					customDisplayAttributes = new ClassAttributesDictionary();
				}

				return customDisplayAttributes;
			}
		}

		/// <summary>
		/// Maps a link class name to the link attributes to show; every entry is validated and
		/// requested from the data source, but columns are built from the first entry only.
		/// </summary>
		public ClassAttributesDictionary LinkDisplayAttributes
		{
			get
			{
				if (ViewState[LinkDisplayAttributesKey] == null)
				{
					ViewState[LinkDisplayAttributesKey] = new ClassAttributesDictionary();
				}

				return ((ClassAttributesDictionary)ViewState[LinkDisplayAttributesKey]);
			}
		}

		/// <summary>
		/// When true, adds a leading link class icon column and asks the data source for the link's
		/// CLASS_ID and OBJECT_ID.
		/// </summary>
		public bool ShowLinkIcons
		{
			get
			{
				if (ViewState["ShowLinkIcons"] == null)
				{
					ViewState["ShowLinkIcons"] = false;
				}

				return System.Convert.ToBoolean(ViewState["ShowLinkIcons"]);
			}
			set
			{
				ViewState["ShowLinkIcons"] = value;
			}
		}

		/// <summary>
		/// URL template whose (ClassId), (ObjectId), (LinkClassId) and (LinkObjectId) tokens are
		/// replaced per row in FillNavigateUrlField; it defaults to an empty string.
		/// </summary>
		public string NavigateUrl
		{
			get
			{
				if (ViewState[NavigateUrlColumnName] == null)
				{
					ViewState[NavigateUrlColumnName] = String.Empty;
				}

				return ViewState[NavigateUrlColumnName].ToString();
			}
			set
			{
				ViewState[NavigateUrlColumnName] = value;
			}
		}

		/// <summary>
		/// Copied to every column as its hyperlink target.
		/// </summary>
		public string Target
		{
			get
			{
				if (ViewState["Target"] == null)
				{
					ViewState["Target"] = String.Empty;
				}

				return ViewState["Target"].ToString();
			}
			set
			{
				ViewState["Target"] = value;
			}
		}
		#endregion

		#region Protected
		/// <summary>
		/// When binding, refreshes the display attributes, builds the columns and fetches the page;
		/// when not binding, columns are rebuilt from view state only and text columns get no data
		/// field. CreateColumnInfo must run before RetrieveDataTable, because it sets the icon
		/// flags that decide the extra columns.
		/// </summary>
		protected override void CreateControlHierarchy(Boolean useDataSource)
		{
			if (useDataSource && dataSource == null)
			{
				throw new ArgumentNullException("DataSource", "DataSource must be set before Binding.");
			}

			if (useDataSource)
			{
				InitDisplayAttributes();
			}

			columns = CreateColumnInfo(useDataSource);
			// The data source hands over one page at a time, so the base grid must page with
			// VirtualItemCount rather than slice the data itself.
			AllowCustomPaging = true;

			if (useDataSource)
			{
				// Page size is copied before RetrieveDataTable executes the query, so the data
				// source pages with the grid's size.
				dataSource.PageSize = PageSize;

				DataTable newDataTable = RetrieveDataTable();
				if (newDataTable != null)
				{
					// If no page came back, base.DataSource is left as it was.
					base.DataSource = newDataTable;

					if (AllowPaging)
					{
						VirtualItemCount = this.GetVirtualItemCount();
					}
				}
			}

			base.CreateControlHierarchy(useDataSource);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// Scripts are registered only when the grid is not loaded empty.
			if (!LoadFromEmpty)
			{
				RegisterGetObjectGridJS();

				ScriptUtility.RegisterSystemJavaScriptFile(ClientScriptHelper.GetCurrent(Page), ObjectGridClientScriptsKey, "ObjectGrid.js");
			}
		}

		protected override void OnItemDataBound(WebGridItemEventArgs e)
		{
			// No page was fetched during this request, so there are no source rows to read ids
			// from.
			if (dataTable == null)
			{
				return;
			}
			switch (e.GridItem.ItemType)
			{
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                case ListItemType.SelectedItem:
                case ListItemType.EditItem:
					// Only data rows get ids, click handlers and tooltips; header and footer pass
					// straight to the base.
					BindItem(e.GridItem);
					break;
                case ListItemType.Header:
					break;
                case ListItemType.Footer:
					break;
			}

			base.OnItemDataBound(e);
		}
		#endregion //#region Protected

		#region Private
		#region Create datasource
		/// <summary>
		/// Custom mode takes the caller's entries; any other mode reloads the configured attributes
		/// of each target super class. Link attributes are handled in both cases.
		/// </summary>
		private void InitDisplayAttributes()
		{
			DisplayAttributesMode displayAttributesMode=DisplayAttributesMode;
			if (displayAttributesMode == DisplayAttributesMode.Custom)
			{
				InitCustomDisplayAttributes();
			}
			else
			{
				InitDefaultDisplayAttributes();
			}

			InitLinkDisplayAttributes();
		}

		/// <summary>
		/// Each custom entry must name an existing class with existing attributes, or
		/// ArgumentException is thrown, before it is copied into DisplayAttributes in view state. Entries
		/// given on this request replace those kept from an earlier one.
		/// </summary>
		private void InitCustomDisplayAttributes()
		{
			// Because the clear happens before the loop validates anything, a failing entry leaves
			// DisplayAttributes holding only the entries stored before it.
			if (CustomDisplayAttributes.Count > 0)
				DisplayAttributes.Clear();
			foreach (DictionaryEntry item in CustomDisplayAttributes)
			{
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass)JalvoVan.Std.Foundation.SessionUtility.SmSession.MetaInfo.get_SmClassByName(item.Key.ToString());
				if (sClass == null)
				{
					throw (new ArgumentException("SuperClass does not exist: " + item.Key.ToString(), "CustomDisplayAttributes"));
				}

				// Validate attributes existing for class. Throw exception if not.
                string[] attributes = (string[])(item.Value);
				foreach (string attribute in attributes)
				{
					if (sClass.Attributes.ItemByName(attribute) == null)
					{
						throw (new ArgumentException("Attribute: " + attribute + " does not exist for class: " + sClass.Name, "CustomDisplayAttributes"));
					}
				}

				// Stored under the class's own Name rather than the key as given.
				DisplayAttributes[sClass.Name] = attributes;
			}
		}

		/// <summary>
		/// Checks that each link class and attribute exists, throwing ArgumentException otherwise,
		/// and adds each attribute name to the data source's LinkAttributesToRetrieve.
		/// </summary>
		private void InitLinkDisplayAttributes()
		{
			foreach (DictionaryEntry item in this.LinkDisplayAttributes)
			{
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass)JalvoVan.Std.Foundation.SessionUtility.SmSession.MetaInfo.get_SmClassByName(item.Key.ToString());
				if (sClass == null)
				{
					throw (new ArgumentException("SuperClass does not exist: " + item.Key.ToString(), LinkDisplayAttributesKey));
				}

				// Validate attributes existing for class. Throw exception if not.
                string[] attributes = (string[])(item.Value);
				foreach (string attribute in attributes)
				{
					JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute sAttr = sClass.Attributes.ItemByName(attribute);
					if (sAttr == null)
					{
						throw (new ArgumentException("Attribute: " + attribute + " does not exist for class: " + sClass.Name, LinkDisplayAttributesKey));
					}

					dataSource.LinkAttributesToRetrieve.Add(attribute);
				}
			}
		}

		/// <summary>
		/// Clears first so classes no longer targeted drop out, then stores the user-interface
		/// display attribute names of each target super class under its name.
		/// </summary>
		private void InitDefaultDisplayAttributes()
		{
			DisplayAttributes.Clear();
			for (int i = 0; i < dataSource.TargetSuperClassNames.Length; i++)
			{
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = (JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass)JalvoVan.Std.Foundation.SessionUtility.SmSession.MetaInfo.get_SmClassByName(dataSource.TargetSuperClassNames[i]);
				IDisplayAttributes displayAttrs = DisplayAttributesSettings.GetDisplayAttributesSettings(SessionUtility.SmSession, sClass.ClassId, JalvoVan.Std.Foundation.Data.DisplayAttributes.Context.UserInterface).Attributes;

				string[] displayAttributes = new string[displayAttrs.Count];
				for (int j = 0; j < displayAttrs.Count; j++)
				{
					displayAttributes[j] = displayAttrs[j].Name;
				}

				DisplayAttributes[dataSource.TargetSuperClassNames[i]] = displayAttributes;
			}
		}
		#endregion //#region Create datasource

		#region Create control hierarchy
		/// <summary>
		/// Column order: link class icon, then the object columns from DisplayAttributes, then the
		/// link attribute columns.
		/// </summary>
		private ColumnInfoCollection CreateColumnInfo(bool useDataSource)
		{
			ColumnInfoCollection columns = new ColumnInfoCollection();

			if (ShowLinkIcons)
			{
				this.AddIconColumnInfo(columns, "LINK_CLASS_ID", linkClassIconToolTipPlaceHolder, LinkClassIconUrlColumnName, "");
			}

			// With zero or one class the attribute layout is used; AddColumnInfoForSingleObject
			// returns without columns when there is none.
			if (DisplayAttributes.Count > 1)
			{
				this.AddColumnInfoForMultiObject(columns);
			}
			else //One super class, display in attribute mode
			{
				this.AddColumnInfoForSingleObject(columns, useDataSource);
			}

			if (LinkDisplayAttributes.Count > 0)
			{
				this.AddLinkDisplayInfo(columns, useDataSource);
			}

			return (columns);
		}

		/// <summary>
		/// Every text column is a hyperlink whose URL comes from the per-row NavigateUrl column;
		/// the sort expression is the bare attribute name without alias.
		/// </summary>
		private void AddColumnInfo(ColumnInfoCollection columns, string attrName, string headerText, string dataField)
		{
            HyperLinkColumnInfo hlinkColInfo = new HyperLinkColumnInfo();

			hlinkColInfo.HeaderText = headerText;
			hlinkColInfo.DataTextField = dataField;
			hlinkColInfo.SortExpression = attrName;
			hlinkColInfo.DataNavigateUrlField = NavigateUrlColumnName;
			hlinkColInfo.Target = Target;

			columns.Add(hlinkColInfo);
		}

        /// <summary>
        /// Used when not binding; an empty data field leaves the link text to be restored from view
        /// state.
        /// </summary>
        private void AddColumnInfo(ColumnInfoCollection columns, string attrName, string headerText)
        {
            AddColumnInfo(columns, attrName, headerText, "");
        }

		/// <summary>
		/// Width of one pixel lets the column shrink to the 16 by 16 image; the tooltip is a
		/// placeholder that BindItem replaces per row.
		/// </summary>
		private void AddIconColumnInfo(ColumnInfoCollection columns, string attrName, string imageToolTip, string imageUrlField, string headerText)
		{
			HyperLinkColumnInfo colInfo = new HyperLinkColumnInfo();
			colInfo.ItemStyle.Width = Unit.Pixel(1);
			colInfo.HeaderStyle.Width = Unit.Pixel(1);
			colInfo.ItemStyle.HorizontalAlign=HorizontalAlign.Center;
			colInfo.ImageToolTip = imageToolTip;
			colInfo.DataImageUrlField = imageUrlField;
			colInfo.DataNavigateUrlField = NavigateUrlColumnName;
			colInfo.Target = Target;

			colInfo.HeaderText = headerText;
			colInfo.SortExpression = attrName;
			colInfo.Width = 16;
			colInfo.Height = 16;

			columns.Add(colInfo);
		}

		/// <summary>
		/// Scans every class for CLASS_ID and STATE and stops once both are found; the attribute
		/// objects come from the first class listing each. The result is up to two icon columns and
		/// one DESCRIPTION column.
		/// </summary>
		private void AddColumnInfoForMultiObject(ColumnInfoCollection columns)
		{
			bool hasClassIdAttr = false;
			bool hasStateAttr = false;

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass;
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute classIdAttr = null;
            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute stateAttr = null;
			foreach (DictionaryEntry item in DisplayAttributes)
			{
				sClass = SessionUtility.SmSession.MetaInfo.get_SmClassByName(item.Key.ToString());
				
				// When using ( for instance) TDM_DOCUMENT and FILE_CARD_LIST, both includes CLASS_ID and STATE----->

				foreach (string attr in (string[])item.Value)
				{
					if (attr == "CLASS_ID")
					{
						hasClassIdAttr = true;
						classIdAttr = sClass.Attributes.ItemByName(attr);
					}
					else if (attr == "STATE")
					{
						hasStateAttr = true;
						stateAttr = sClass.Attributes.ItemByName(attr);
					}

					if (hasClassIdAttr && hasStateAttr)
					{
						break;
					}
				}

				if (hasClassIdAttr && hasStateAttr)
				{
					break;
				}
			}

			if (hasClassIdAttr)
			{
                AddIconColumnInfo(columns, classIdAttr.Name, classIconToolTipPlaceHolder, ClassIconUrlColumnName, "");
				showClassIcon = true;
			}

			if (hasStateAttr)
			{
				AddIconColumnInfo(columns, stateAttr.Name, stateIconToolTipPlaceHolder, StateIconUrlColumnName, "");
				showStateIcon = true;
			}

            // Bound to the combined description column rather than to any single attribute.
            AddColumnInfo(columns, "DESCRIPTION", "DESCRIPTION", ConcatedDescription);
		}

		/// <summary>
		/// Uses only the first DisplayAttributes entry. CLASS_ID and STATE become icon columns at
		/// their listed place; other attributes become text columns bound to alias plus name, e.g.
		/// "T.NAME" for alias "T".
		/// </summary>
		private void AddColumnInfoForSingleObject(ColumnInfoCollection columns, bool useDataSource)
		{
			IDictionaryEnumerator enumerator = DisplayAttributes.GetEnumerator();
			if (!enumerator.MoveNext()) return;
			// Guards against an entry enumerated as null before its key and value are read.
			if (enumerator.Current == null) return;
			string[] attrs = (string[])enumerator.Value;
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = SessionUtility.SmSession.MetaInfo.get_SmClassByName(enumerator.Key.ToString());

            JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute attr;
			foreach (string attrName in attrs)
			{
				attr = sClass.Attributes.ItemByName(attrName);
				if (attr.Name == "CLASS_ID")
				{
					AddIconColumnInfo(columns, attr.Name, classIconToolTipPlaceHolder, ClassIconUrlColumnName, attr.ExternalName);
					showClassIcon = true;
				}
				else if (attr.Name == "STATE")
				{
					AddIconColumnInfo(columns, attr.Name, stateIconToolTipPlaceHolder, StateIconUrlColumnName, attr.ExternalName);
					showStateIcon = true;
				}
				else
				{
					if (useDataSource)
						AddColumnInfo(columns, attr.Name, attr.ExternalName, dataSource.TargetAlias + "." + attr.Name);
					else
						AddColumnInfo(columns, attr.Name, attr.ExternalName);
				}
			}
		}

		/// <summary>
		/// Uses only the first LinkDisplayAttributes entry; attributes the class does not have are
		/// skipped here instead of throwing. Attributes that reference the TDM_PRODUCT_VIEW class
		/// get a translated header.
		/// </summary>
		private void AddLinkDisplayInfo(ColumnInfoCollection columns, bool useDataSource)
		{
			IDictionaryEnumerator enumerator = LinkDisplayAttributes.GetEnumerator();
			if (!enumerator.MoveNext()) return;
			if (enumerator.Current == null) return;
			string[] attrs = (string[])enumerator.Value;
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = SessionUtility.SmSession.MetaInfo.get_SmClassByName(enumerator.Key.ToString());
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass linkConfigView = SessionUtility.SmSession.MetaInfo.GetInternalSmClass("TDM_PRODUCT_VIEW");

			foreach (string attrName in attrs)
			{
                JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute attr = sClass.Attributes.ItemByName(attrName);
				if (attr != null)
				{
                    string headerText;
					// We wanna show multiple Configuration View.
					if ((linkConfigView != null) && (linkConfigView.ClassId == attr.ReferencedClassId) )
					{
                        // Falls back to the given English text when no translation is found under
                        // the key.
                        headerText = NlsUtility.GetTranslatedMessage("NAMCONFIGVIEW", "Configuration View");
					}
					else
					{
						headerText = attr.ExternalName;
					}

					if (useDataSource)
					{
						AddColumnInfo(columns, attr.Name, headerText, dataSource.LinkAlias + "." + attr.Name);
					}
					else
					{
						AddColumnInfo(columns, attr.Name, headerText);
					}
				}
			}
		}
		#endregion //#region Create control hierarchy

		#region Retrieve
		/// <summary>
		/// Sets the attributes to fetch, runs the query, moves to CurrentPageIndex and takes the
		/// first table of that page. It returns a new table with the same rows, every column typed
		/// as string, plus the extra columns; it returns null when no table came back.
		/// </summary>
		private DataTable RetrieveDataTable()
		{
			this.SetAttributesToRetrieve();

			dataSource.Execute();
			dataSource.MoveToPage(CurrentPageIndex);

			DataSet dataTableSet = dataSource.GetCurrentPage();
			if (dataTableSet != null && dataTableSet.Tables.Count > 0)
			{
				this.dataTable = dataTableSet.Tables[0];
			}
			else
			{
				this.dataTable = null;
				return this.dataTable; ;
			}

			// String columns let display text be written where the source held typed values.
			DataTable newDataTable = new DataTable();

			foreach (DataColumn column in this.dataTable.Columns)
			{
				newDataTable.Columns.Add(column.ColumnName, typeof(string));
			}

			if (ShowLinkIcons)
			{
				newDataTable.Columns.Add(LinkClassIconUrlColumnName, typeof(string));
			}

			if (showClassIcon)
			{
				newDataTable.Columns.Add(ClassIconUrlColumnName, typeof(string));
			}

			if (showStateIcon)
			{
				newDataTable.Columns.Add(StateIconUrlColumnName, typeof(string));
			}

			if (dataSource.AttributesToRetrieve.Count > 1)
			{
				newDataTable.Columns.Add(ConcatedDescription, typeof(string));
			}

			// Always present, because every hyperlink column reads its URL from it.
			newDataTable.Columns.Add(NavigateUrlColumnName, typeof(string));

			foreach (DataRow row in this.dataTable.Rows)
			{
				DataRow newRow = newDataTable.NewRow();
				// Rows are copied one to one and in order, so BindItem can find the source row at
				// the same index.
				this.FillValues(row, newRow);
				newDataTable.Rows.Add(newRow);
			}

			return newDataTable;
		}

		/// <summary>
		/// Looks up the class, object and link object once per row, then fills each column by name.
		/// </summary>
		private void FillValues(DataRow row, DataRow newRow)
		{
			short classId;
			int objectId;
			short linkClassId;
			int linkObjectId;
			this.GetIds(row, out classId, out objectId, out linkClassId, out linkObjectId);

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = SessionUtility.SmSession.MetaInfo.get_SmClass(classId);
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject sObj = JalvoVan.Std.Web.ObjectCache.GetObject(SessionUtility.SmSession, classId, objectId); ;
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject linkObject = ObjectCache.GetObject(SessionUtility.SmSession, linkClassId, linkObjectId);

			string columnName;
			for (int i = 0; i < newRow.Table.Columns.Count; i++)
			{
				columnName = newRow.Table.Columns[i].ColumnName;

				// The fixed extra columns are checked before the alias prefix, so their names are
				// never read as attributes.
				if (columnName == LinkClassIconUrlColumnName)
				{
					this.FillLinkClassIcons(newRow, linkClassId);
				}
				else if (columnName == ClassIconUrlColumnName)
				{
					this.FillClassIcons(newRow, sClass);
				}
				else if (columnName == StateIconUrlColumnName)
				{
					this.FillStateIcons(newRow, sObj);
				}
				else if (columnName == NavigateUrlColumnName)
				{
					this.FillNavigateUrlField(newRow, classId, objectId, linkClassId, linkObjectId);
				}
				else if (columnName == ConcatedDescription)
				{
					// The source row has no column for the combined description.
					continue;
				}
				else if (columnName.StartsWith(dataSource.LinkAlias + "."))
				{
					this.FillClassAttributeField(row, newRow, columnName, linkObject);
				}
				else
				{
					this.FillClassAttributeField(row, newRow, columnName, sObj);
				}
			}
		}

		/// <summary>
		/// Strips the target alias, else the link alias, e.g. "T.NAME" becomes "NAME". IndexOf
		/// finds the prefix anywhere in the name, but the cut is by prefix length from the start.
		/// </summary>
		private string RemoveAlias(string columnName)
		{
			string targetAliasPrefix = dataSource.TargetAlias + ".";
			string linkAliasPrefix = dataSource.LinkAlias + ".";

			if (columnName.IndexOf(targetAliasPrefix) >= 0)
			{
				return columnName.Substring(targetAliasPrefix.Length);
			}
			else if (columnName.IndexOf(linkAliasPrefix) >= 0)
			{
				return columnName.Substring(linkAliasPrefix.Length);
			}

			return columnName;
		}

		/// <summary>
		/// Only the thumbnail URL is used; when it is null the cell stays unset.
		/// </summary>
		private void FillClassIcons(DataRow row, JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass smClass)
		{
			string smallIconUrl;
			string largeIconUrl;
			string thumbnailIconUrl;
			smClass.GetIcons(out smallIconUrl, out largeIconUrl, out thumbnailIconUrl);
			if (thumbnailIconUrl != null)
			{
				row[ClassIconUrlColumnName] = Utilities.RetrieveImage(thumbnailIconUrl);
			}
		}

		private void FillLinkClassIcons(DataRow row, short linkClassId)
		{
			// -1 comes from GetIds when the page has no link CLASS_ID column.
			if (linkClassId == -1)
			{
				throw (new NotSupportedException("Can't add link icons when there is no link class."));
			}

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass linkClass = SessionUtility.SmSession.MetaInfo.get_SmClass(linkClassId);
			string smallIconUrl;
			string largeIconUrl;
			string thumbnailIconUrl;
			linkClass.GetIcons(out smallIconUrl, out largeIconUrl, out thumbnailIconUrl);
			if (thumbnailIconUrl != null)
			{
				row[LinkClassIconUrlColumnName] = Utilities.RetrieveImage(thumbnailIconUrl);
			}
		}

		private void FillStateIcons(DataRow row, JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject)
		{
			// The cell is set only when the retrieved image text is non-empty.
			string icon = Utilities.RetrieveImage(SmSessionUtil.GetObjectStateIcon(smObject));
			if (icon != null && icon.Length > 0)
			{
				row[StateIconUrlColumnName] = icon;
			}
		}

		/// <summary>
		/// With template "Show.aspx?c=(ClassId)&amp;o=(ObjectId)", classId 12 and objectId 345 give
		/// "Show.aspx?c=12&amp;o=345". Link tokens are replaced only when both link ids are not
		/// negative; otherwise they stay in the URL as written.
		/// </summary>
		private void FillNavigateUrlField(DataRow row, short classId, int objectId, short linkClassId, int linkObjectId)
		{
			string navigateUrl = NavigateUrl;
			
			navigateUrl = navigateUrl.Replace("(ClassId)", classId.ToString());
			navigateUrl = navigateUrl.Replace("(ObjectId)", objectId.ToString());

			if (linkClassId > -1 && linkObjectId > -1)
			{
				navigateUrl = navigateUrl.Replace("(LinkClassId)", linkClassId.ToString());
				navigateUrl = navigateUrl.Replace("(LinkObjectId)", linkObjectId.ToString());
			}
			row[NavigateUrlColumnName] = navigateUrl;
		}

		/// <summary>
		/// For an attribute of the object's class other than CLASS_ID or OBJECT_ID, writes a
		/// display value: references via the object's display text, other types via the raw cell
		/// and attribute type. Anything else is copied unchanged.
		/// </summary>
		private void FillClassAttributeField(DataRow row, DataRow newRow, string columnName, JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject smObject)
		{

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass linkConfigView = SessionUtility.SmSession.MetaInfo.GetInternalSmClass("TDM_PRODUCT_VIEW");

			string attrName = RemoveAlias(columnName);

			if (smObject.SmClass.AttributeExists(attrName))
			{
				if (attrName != "CLASS_ID" && attrName != "OBJECT_ID")
				{
					JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClassAttribute classAttr = smObject.SmClass.Attributes.ItemByName(attrName);

					string displayValue;
					if (classAttr.AttributeType == JalvoVan.Std.Interop.JalvoVan.SmRecList.SmDataTypesEnum.smDTRef)
					{
						displayValue = JalvoVan.Std.Foundation.Data.Convert.ToRefToObjectDisplayValue(smObject, classAttr);

						// An empty reference to the product view class is shown as the text
						// "Tree".
						if ((displayValue == null || displayValue == String.Empty) && (linkConfigView != null && linkConfigView.ClassId == classAttr.ReferencedClassId) )
						{
							displayValue = "Tree";
						}
					}
					else
					{
						displayValue = JalvoVan.Std.Foundation.Data.Convert.ToDisplayValue(row[columnName], classAttr.AttributeType);
					}

					newRow[columnName] = displayValue;

					return;
				}
			}

			newRow[columnName] = row[columnName];
		}

		/// <summary>
		/// Stores a new array per class in the data source's AttributesToRetrieve, so the data
		/// source does not hold the view-state array itself. Link attribute names go into
		/// LinkAttributesToRetrieve.
		/// </summary>
		private void SetAttributesToRetrieve()
		{
			foreach (DictionaryEntry item in DisplayAttributes)
			{

				ArrayList arrayList = new ArrayList();

				foreach (string curStr in (string[])item.Value)
				{
					arrayList.Add(curStr);
				}

				string[] attributesToRetrieve = new string[arrayList.Count];
				arrayList.CopyTo(attributesToRetrieve);

				this.dataSource.AttributesToRetrieve[item.Key.ToString()] = attributesToRetrieve;
			}

			foreach (DictionaryEntry item in LinkDisplayAttributes)
			{
				ArrayList arrayList = new ArrayList();

				foreach (string curStr in (string[])item.Value)
				{
					dataSource.LinkAttributesToRetrieve.Add(curStr);
				}
			}

			if (this.ShowLinkIcons)
			{
				// GetIds and FillLinkClassIcons need the link ids, so they are requested whenever
				// link icons are shown.
				dataSource.LinkAttributesToRetrieve.Add("CLASS_ID");
				dataSource.LinkAttributesToRetrieve.Add("OBJECT_ID");
			}
		}

		/// <summary>
		/// Reads the target and link ids from alias-prefixed columns such as "T.CLASS_ID"; an id
		/// whose column is absent comes back as -1.
		/// </summary>
		private void GetIds(DataRow row, out short classId, out int objectId, out short linkClassId, out int linkObjectId)
		{
			string classIdColumnName = dataSource.TargetAlias + ".CLASS_ID";
			string objectIdColumnName = dataSource.TargetAlias + ".OBJECT_ID";

			string linkClassIdColumnName = dataSource.LinkAlias + ".CLASS_ID";
			string linkObjectIdColumnName = dataSource.LinkAlias + ".OBJECT_ID";

			if (row.Table.Columns.Contains(classIdColumnName))
			{
				classId = short.Parse(row[classIdColumnName].ToString());
			}
			else
			{
				classId = -1;
			}
			if (row.Table.Columns.Contains(objectIdColumnName))
			{
				objectId = int.Parse(row[objectIdColumnName].ToString());
			}
			else
			{
				objectId = -1;
			}
			if (row.Table.Columns.Contains(linkClassIdColumnName))
			{
				linkClassId = short.Parse(row[linkClassIdColumnName].ToString());
			}
			else
			{
				linkClassId = -1;
			}
			if (row.Table.Columns.Contains(linkObjectIdColumnName))
			{
				linkObjectId = int.Parse(row[linkObjectIdColumnName].ToString());
			}
			else
			{
				linkObjectId = -1;
			}
		}

		#endregion //#region Retrieve

		#region model
		/// <summary>
		/// Returns the exact count once everything is fetched. Otherwise it pages ahead until the
		/// 1-based page number reaches a multiple of PagingWindow, e.g. window 10 and
		/// CurrentPageIndex 2 go from 3 to 10 with seven MoveToNextPage calls, then reports one
		/// more than the fetched count so the pager offers a further page.
		/// </summary>
		private int GetVirtualItemCount()
		{
			if (this.dataSource.IsFetchedAll)
			{
				return dataSource.FetchedResultCount;
			}

			int pageIndex = CurrentPageIndex + 1;

			while (pageIndex % PagingWindow > 0)
			{
				dataSource.MoveToNextPage();
				if (this.dataSource.IsFetchedAll)
				{
					return dataSource.FetchedResultCount;
				}
				pageIndex++;
			}

			// The extra one marks that more results exist beyond what has been fetched.
			return this.dataSource.FetchedResultCount + 1;
		}
		#endregion //#region model

		#region clientScripts
		/// <summary>
		/// Writes a global variable and a function GetObjectGrid_ plus the client ID that creates
		/// the client ObjectGrid object on first call, sets its ID and caches it; later calls
		/// return the cached object. The key includes the client ID, so each grid on a page gets
		/// its own block.
		/// </summary>
		private void RegisterGetObjectGridJS()
		{
			string gridName = ObjectGridVarPrefix + this.WebGridClientID;
			StringBuilder scriptSb = new StringBuilder();
			scriptSb.Append("<script language=JavaScript> \n");

			scriptSb.Append("var " + gridName + "; \n");
			scriptSb.Append("function GetObjectGrid_" + this.WebGridClientID + "() \n");
            scriptSb.Append("{ \n");
			scriptSb.Append("\t if (" + gridName + " == null) \n");
			scriptSb.Append("\t {" + gridName + " = new ObjectGrid();} else {return " + gridName + ";} \n");
			scriptSb.Append("\t var grid = " + gridName + "; \n");
			scriptSb.Append("\t grid.ID = '" + this.WebGridClientID + "'; \n");
			scriptSb.Append("\t return grid; \n");
			scriptSb.Append("} \n");

			scriptSb.Append("</script>");

			Page.RegisterClientScriptBlock(GetObjectGridFunctionPrefix + this.WebGridClientID, scriptSb.ToString());
		}
		#endregion //#region clientScripts

		#region Core
		/// <summary>
		/// Finds the source row by DataSetIndex, sets the ItemID, attaches the click handler to
		/// every hyperlink cell and replaces the tooltip placeholders in icon cells with the class
		/// name, link class name or state description of this row.
		/// </summary>
		private void BindItem(WebGridItem item)
		{
			DataRow row = dataTable.Rows[item.DataSetIndex];
			if (row == null)
				throw new Exception("Unexcepted exception.");

			short classId, linkClassId;
			int objectId, linkObjectId;
			GetIds(row, out classId, out objectId, out linkClassId, out linkObjectId);

			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass sClass = SessionUtility.SmSession.MetaInfo.get_SmClass(classId);
			JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject sObj = JalvoVan.Std.Web.ObjectCache.GetObject(SessionUtility.SmSession, classId, objectId); ;

			// Format of ItemID : {classId}|{objectId}^{linkClassId}|{linkObjectId}

			item.ItemID = classId.ToString() + IdentitySeparator + objectId.ToString();

			if (linkClassId > -1 && linkObjectId > -1)
			{
				item.ItemID = item.ItemID + DataSeparator + linkClassId.ToString() + IdentitySeparator + linkObjectId.ToString();
			}

			foreach (TableCell cell in item.Cells)
			{
				if (cell.Controls.Count <= 0) continue;
				// An exact type match, so controls of a type derived from HyperLink are skipped.
				if (cell.Controls[0].GetType() != typeof(HyperLink)) continue;
				HyperLink hyperLink = (HyperLink)cell.Controls[0];

				if (this.ClientSideOnClick.Length > 0)
				{
					string clientOnClickFunction = ClientSideOnClickFunctionName + @"('" + this.WebGridClientID + @"', '" + item.ItemID + @"', '" + this.ClientSideOnClick + @"');";
					ClientSide.Utilities.AddEventHandler(hyperLink, HtmlTextWriterAttribute.Onclick.ToString(), clientOnClickFunction);
				}

				// Icon cells are recognised by the placeholder their image markup carries as its
				// tooltip.
				if (hyperLink.Text.IndexOf(linkClassIconToolTipPlaceHolder) > -1)
				{
					// Link class icon
					if (linkClassId > -1)
					{
						JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmClass linkClass = SessionUtility.SmSession.MetaInfo.get_SmClass(linkClassId);
						AddToolTipToImage(hyperLink, linkClassIconToolTipPlaceHolder, linkClass.ExternalName);
					}
				}
				else if (hyperLink.Text.IndexOf(classIconToolTipPlaceHolder) > -1)
				{
					// Class Id Icon
					AddToolTipToImage(hyperLink, classIconToolTipPlaceHolder, sClass.ExternalName);
				}
				else if (hyperLink.Text.IndexOf(stateIconToolTipPlaceHolder) > -1)
				{
					// State Icon
                    int stateId = (int)(sObj.get_Value("STATE"));
					if (stateId >= 0)
					{
						JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmObject state = (SessionUtility.SmSession.MetaInfo as JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmRawMetaInfo).GetStateByID(stateId);
                        string stateDescription = (string)state.get_Value("DESCRIPTION");
						AddToolTipToImage(hyperLink, stateIconToolTipPlaceHolder, stateDescription);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the placeholder only when the hyperlink text contains image markup, checked
		/// case-insensitively as "&lt;IMG "; other controls and plain text links are left
		/// untouched.
		/// </summary>
		private void AddToolTipToImage(System.Web.UI.Control control, string placeHolder, string toolTip)
		{
			if (control is HyperLink)
			{
				HyperLink hl = (HyperLink)control;
				if (hl.Text.ToUpper().IndexOf("<IMG ") > -1)
				{
					hl.Text = hl.Text.Replace(placeHolder, toolTip);
				}
			}
		}
		#endregion //#region Core
		#endregion //#region Private
	}
}
