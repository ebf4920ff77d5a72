/*
 * Renders a CATTable dialog as an HTML table and reports its preferred size. The render method
 * picks a key-table model, works out column widths and the page of rows to show, then writes, in
 * order, the toolbar bar, the header row, an optional column-customization row and the data rows,
 * with cell images, checkboxes, radios, links and tooltips. When data caching is on and no cached
 * model exists, a TableDataCachingSerializer records the rendered columns and cells as an escaped,
 * ';'-terminated string. getDataCachingModel later parses that string back into a
 * TableDataCachingModel, which answers the same model queries from the snapshot. For this to work,
 * the order in which render calls the serializer must match the order in which unserialize reads.
 */
namespace com.quavanex.catjdialog.catjdghtml
{
	using System;
	using System.Collections;

	using com.quavanex.catjdialog;
	using com.quavanex.catjdialog.theme;
	using com.quavanex.catjsystem;
	using com.quavanex.catjsystem.catjsymonitor;

	using System.Diagnostics.CodeAnalysis;

	[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "CATJdgHTML.CATTable_html.#readInt()", Justification = "No localization this is parsing DataCachingModel")]
	[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "CATJdgHTML.CATTable_html.#readBoolean()", Justification = "No localization this is parsing DataCachingModel")]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/quavanex/catjdialog/catjdghtml/CATIImageGenerator;com/quavanex/catjdialog/catjdghtml/CATIWidgetMenuSupport;")]
	public partial class CATTable_html : CATHTMLWidgetRenderer, CATIImageGenerator, CATIWidgetMenuSupport
	{

		/// <summary>
		/// Payload given to the onContentChanged callbacks registered by render. It carries the
		/// renderer that must refresh and the table whose cached data must be dropped.
		/// </summary>
		private class CallbackData
		{
			public CATHTMLRenderer _renderer;
			public CATTable _table;
			public CallbackData(CATHTMLRenderer iRenderer, CATTable iTable)
			{
				this._renderer = iRenderer;
				this._table = iTable;
			}
			/// <summary>
			/// Two payloads are equal when both their renderer and their table are equal. A
			/// non-CallbackData argument is never equal. A null field in the other payload throws
			/// when it is compared.
			/// </summary>
			public override bool Equals(object iObject)
			{
				if (iObject is CATTable_html.CallbackData)
				{
					CATTable_html.CallbackData c = (CATTable_html.CallbackData) iObject;
					if (c._renderer.Equals(this._renderer) && c._table.Equals(this._table)) return true;
				}
				return false;
			}

		} // End of class CallbackData

		/// <summary>
		/// Compared with getBrowser().getType() in render to choose the Mozilla-specific roll label
		/// and tooltip markup.
		/// </summary>
		private const int BROWSER_TYPE_MOZILLA = 5;
		/// <summary>
		/// Truncate policy value for which cells are not truncated. It also keeps render from
		/// asking for a reload on horizontal resize.
		/// </summary>
		private const int TRUNCATE_POLICY_TABLE = 2;

		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = CATTrace.getTracer("CATString");
		/// <summary>
		/// These four button codes are the iData values that EndCustoListener.onEndCusto compares
		/// against to decide how the customization session ends.
		/// </summary>
		private static string CUSTO_RESET = "RESET";
		private static string CUSTO_APPLY = "APPLY";
		private static string CUSTO_OK = "OK";
		private static string CUSTO_CANCEL = "CANCEL";
		/// <summary>
		/// One customization toolbar button is rendered per entry. Each name builds the catalog
		/// keys Custo.Button.&lt;name&gt;.Title and .Help and the client action Custo/&lt;name&gt;.
		/// </summary>
		private static string[] _custoToolbar = {"Up", "Down","Right","Left", "Reset"};
		/// <summary>
		/// Message catalog name used for every label, help text and sentence that this renderer
		/// looks up.
		/// </summary>
		private static string TABLE_CUSTO_CATALOG = "JdgTableCusto";

		/// <summary>
		/// One-shot listener that finishes a table customization session when the table sends
		/// TableCustoEnd. The constructor registers it, and the button code passed there comes back
		/// as the callback data.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class EndCustoListener
		{
			private CATTable_html _owner;

			/// <summary>
			/// Registers onEndCusto on a new TableCustoEnd notification, with iButton as its data,
			/// and adds the table/notification pair to iNotifications so that the caller can
			/// dispatch it.
			/// </summary>
			public EndCustoListener(CATTable_html iOwner, string iButton, CATTable iTable, CATNotificationList iNotifications)
			{
				{
					_owner = iOwner;
					CATNotification notif = new CATNotification("TableCustoEnd");
					 iTable.addCallback(notif, this, "onEndCusto", iButton);
					iNotifications.add(iTable, notif);
				}
			}
			/// <summary>
			/// Decides what happens to the table's preference repository based on the button code.
			/// Clearing the repository with null makes custoDone false on the next render, which
			/// leaves customization mode.
			/// </summary>
			public virtual void onEndCusto(CATDialog iDialog, CATNotification iNotification, object iData)
			{
				 // Removing the callback first means the listener runs only once per registration.
				 iDialog.removeCallback(iNotification, this, "onEndCusto", iData);

				CATTable table = (CATTable) iDialog;
				// Prefers the data-caching model so that the preferences are reset against the
				// same column set that was rendered. It falls back to the live key model.
				CATKeyTableModel model = this._owner.getDataCachingModel(table);
				if (model == null) model = table.getKeyModel();

				string button = (string) iData;
				// RESET restores the table preferences, saves them and leaves customization. OK
				// saves and leaves. CANCEL leaves without saving. Any other code does nothing.
				if (button.Equals(CATTable_html.CUSTO_RESET))
				{
					CATJDialogPrefs.resetTablePrefs(table._internalGetPrefsRepo(), table, model);
					CATJDialogPrefs.save(table._internalGetPrefsRepo());
					table._internalSetPrefsRepo(null);
				}
				else
				{
					// APPLY keeps the repository set, so the table stays in customization mode
					// with the edited values.
					if (button.Equals(CATTable_html.CUSTO_APPLY)) return;
					else if (button.Equals(CATTable_html.CUSTO_OK))
					{
						CATJDialogPrefs.save(table._internalGetPrefsRepo());
						table._internalSetPrefsRepo(null);
					}
					else if (button.Equals(CATTable_html.CUSTO_CANCEL)) table._internalSetPrefsRepo(null);
				}
			}

		} // End of class CATTable_html.EndCustoListener

		/// <summary>
		/// Cached boolean environment switch, false by default. When set, render adds as many rows
		/// as fit the extra height and asks for a reload on vertical resize.
		/// </summary>
		public static bool autoAdjustHeight()
		{
			return CATPrivate.getCachedBooleanEnv("CATHtmlAutoAdjustTableHeight", false);
		}

		/// <summary>
		/// Cached boolean environment switch, false by default. When false, cells are marked
		/// UNSELECTABLE and a no-selection table gets a default cursor.
		/// </summary>
		public static bool selectableContent()
		{
			return CATPrivate.getCachedBooleanEnv("CATHtmlTableSelectableContent", false);
		}

		/// <summary>
		/// Registers this instance with CATDrawServlet. render later passes this instance to
		/// CATDrawServlet.getImageURI for the customization toolbar button images.
		/// </summary>
		public CATTable_html()
		{
			CATDrawServlet.register(this);
		}

		/// <summary>
		/// Fired when the model's content or the table's model changes. It casts iData to the
		/// CallbackData that render registered.
		/// </summary>
		public virtual void onContentChanged(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATTable_html.CallbackData d = (CATTable_html.CallbackData) iData;
			
			// Drops the cached snapshot before the refresh request, so that the next render does
			// not rebuild the table from the old serialized state.
			CATHTMLUtilities.invalidateDataCaching(d._table);
			
			d._renderer.needRefresh(d._table);
		}

		/// <summary>
		/// Writes the whole table for one request. If no model is available it writes a lone
		/// non-breaking space. Widths are computed first, because the header widths, the truncation
		/// and the resize policy all depend on them. Rows are then fetched for the current first
		/// line, and the paging, header and cell markup is emitted. When data caching is active,
		/// the snapshot string is stored at the end. The model is activated and callbacks are
		/// registered on every call.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "0", Justification = "Bad implementation")]
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			bool b_true = true;

			//
			
			bool moz = (iRenderer.getBrowser().getType() == BROWSER_TYPE_MOZILLA) ? true : false;
			
			//
			
			CATTable table = (CATTable) iDialog;
			
			//
			
			CATKeyTableModel model = null;
			
			// serializer is non-null only when caching is on and no snapshot model exists. Every
			// later serializer call is guarded so that a snapshot is recorded only during that
			// live render.
			CATTable_html.TableDataCachingSerializer serializer = null;
			CATTable_html.TableDataCaching caching = null;
			
			// With caching on, caching ends up as either a new serializer or the existing snapshot
			// model. Its getState() is stored at the very end of render.
			if (CATHTMLUtilities.useDataCaching())
			{
				model = this.getDataCachingModel(table);
				
				// No snapshot stored yet, so the live key model is used and everything rendered is
				// recorded for the next request.
				if (model == null)
				{
					_trace.traceText("No DataCaching model. Using Model");
					
					model = table.getKeyModel();
						
					serializer = new CATTable_html.TableDataCachingSerializer();
						
					caching = serializer;
				}
				else
				{
					_trace.traceText("Using DataCaching model.");
						
					// A snapshot exists. The snapshot model acts as both the data source and the
					// state holder, so the same state string is stored again.
					caching = (CATTable_html.TableDataCachingModel) model;
				}
			}
			else
			{
				// With caching off, caching stays null. The final setDataCaching call is skipped
				// under the same useDataCaching test.
				model = table.getKeyModel();
			}
			
			//
			
			if (model == null)
			{
				// No model at all: a single space keeps the cell non-empty, and nothing else is
				// rendered or registered.
				iWriter.write("&nbsp;");
				return;
			}
			
			//
			
			string name = iRenderer.getName(iDialog);
			
			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			// Icon paths for paging, sorting, shifting and row selection are resolved under this
			// theme-named folder.
			string themePath = "Theme_" + com.quavanex.catjdialog.theme.CATTheme.getThemeName(table);
			
			com.quavanex.catjdialog.theme.CATIFont font1 = theme.getFont("Table.0.Font");
			com.quavanex.catjdialog.theme.CATIFont font2 = theme.getFont("Table.Header.Font");
			// The height of the string "A" in the body font (size) and in the header font (size2)
			// sets the per-line height used for page sizing. size.w is not read here; computeSize
			// uses it as the character width.
			CATSize size = font1.getStringDimension("A");
			CATSize size2 = font2.getStringDimension("A");
			
			CATSize size3 = size2;		// toolbar item height
			
			//
			
			model.activate(iDialog.getSession());
			
			//
			
			CATTable_html.CallbackData ccd = new CATTable_html.CallbackData(iRenderer, table);
			 // Both callbacks share one payload, so either a content refresh or a model swap
			 // triggers onContentChanged for this renderer/table pair.
			 model.addCallback(CATPrivate._refreshContent, this, "onContentChanged", ccd);
			 table.addCallback(CATPrivate._refreshModel, this, "onContentChanged", ccd);
			
			CATKeyTableModelTypeExCollab cachingSnapshotModel = null;
			
			// Cells for which this model reports isALiveName are drawn by a renderer class loaded
			// by name further down.
			if (model is CATKeyTableModelTypeExCollab) cachingSnapshotModel = (CATKeyTableModelTypeExCollab) model;
			
			//
			
			bool custoAllowed = CATJDialogPrefs.isCustomizable(table, model);
			bool exportAllowed = CATJDialogPrefs.isExportable(table, model);
			  
			// A non-null preference repository means the table is currently in customization mode.
			// This changes the column set, the header layout and the extra customization row.
			bool custoDone = (table._internalGetPrefsRepo() != null) ? true : false;
			
			//
			
			CATMenuModel toolbar = table.getToolbar();
			bool menuDone = table.hasMenu();
			
			// A cell menu exists when anything listens to the cell action notification. This turns
			// on double-click and hover handlers on cells.
			bool contentMenuDone = table.hasCallback(table.getCellActionNotification());
			
			int selectionMode = table.getSelectionMode();
			
			string shiftIDDone = (string) table._internalGetShiftID();
			bool multipleSelection = table.getMultipleSelection();
			
			CATCellSelection selection = table.getSelection();
			
			//
			
			CATSetting prefs = table._internalGetPrefsRepo();
			// Outside customization, a fresh CATSetting over the session environment supplies the
			// default preferences.
			if (prefs == null) prefs = new CATSetting(iDialog.getSession().getEnv(), false);
			
			// WIDGET_SPEC from the model means the truncate policy comes from the user preferences
			// instead.
			int truncPolicy = model.getCellTruncatePolicy(table);
			if (truncPolicy == CATKeyTableModel.WIDGET_SPEC) truncPolicy = CATJDialogPrefs.getCellTruncatePolicy(prefs);
			if (serializer != null) serializer.setTruncatePolicy(truncPolicy);
			
			// Preferred number of visible lines. It caps the page size and is shown in the
			// customization "lines" input.
			int minHeight = CATJDialogPrefs.getMinimumHeight(prefs, table, model);
			
			//
			
			int[] cols = (custoDone) ? CATJDialogPrefs.getAllColsOrder(prefs, table, model) : CATJDialogPrefs.getDisplayedColsOrder(prefs, table, model);
			
			// cols holds model column indexes in display order. In customization mode it lists all
			// columns, so hidden ones can be switched back on. Otherwise it lists only the
			// displayed columns.
			int nbDisplayedCols = cols.Length;
		
			// Serialized header: the total column count, then the displayed count. unserialize
			// sizes its lookup and descriptor arrays from these two numbers.
			if (serializer != null) serializer.setNbCols(model.getColumnCount(), nbDisplayedCols);
			
			//
			
			string[] titles = new string[nbDisplayedCols];
			bool[] sortables = new bool[nbDisplayedCols];
			bool[] filterables = new bool[nbDisplayedCols];
			string[] filterEditors = new string[nbDisplayedCols];
			
			// Set when any displayed column can be filtered, so that PopupWindow.js is included
			// for the filter popup.
			bool someFilters = false;
			
			// Per displayed column. widthsInChars holds the preference width: positive for a
			// minimum, negative for a fixed width of its absolute value, zero for no width.
			// widthsInPixels holds the pixel width derived from it.
			int[] widthsInChars = new int[nbDisplayedCols];
			int[] widthsInPixels = new int[nbDisplayedCols];
			
			int[] aligns = new int[nbDisplayedCols];
			
			int totalwidth = 0;					// width in pixels (units: size.w)
			
			// asked counts columns with a positive (minimum) width, which can receive spare
			// pixels. nbNotNull counts columns with any non-zero width.
			int asked = 0;
			int nbNotNull = 0;
			
			//
			
			string custon = null;
			
			// In customization mode, every column header must fit the width sentence that is
			// rendered into the customization row below the header.
			int cusstomaxwidth = 0;
			
			if (custoDone)
			{
				custon = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.WidthSentence");
				cusstomaxwidth = CATHTMLUtilities.getWidthInPixels(custon, font2);
			}
			
			//
			
			CATColumnSort sortCol = table.getLastSort();
			
			// Builds the per-column titles, flags, alignments and pixel widths, and sums
			// totalwidth.
			for (int i = 0; i < nbDisplayedCols; i++)
			{
				int col = cols[i];
				
				titles[i] = model.getColumnTitle(col);
				// A missing title falls back to col_ plus the display position, for example col_2
				// for the third displayed column.
				if (titles[i] == null) titles[i] = "col_" + i;
				
				sortables[i] = model.isColumnSortable(col);
				filterables[i] = model.isColumnFilterable(col);
				
				// filters
				if (filterables[i])
				{
					// The advanced filter editor name is fetched only for filterable columns. It
					// is later passed to JdgTable_Filter_Show.
					someFilters = true;
					filterEditors[i] = model.getAdvancedFilterEditor(col);
				}
				
				aligns[i] = model.getColumnAlignment(col);
				
				//
				// widths management
				//
				
				widthsInChars[i] = CATJDialogPrefs.getColWidth(prefs, table, model, col);
				// Each column is serialized as its model index, title, sortable flag, alignment
				// and raw char width. This is the order that unserialize reads back.
				if (serializer != null) serializer.addColumn(col, titles[i], sortables[i], aligns[i], widthsInChars[i]);
				
				// A zero width gives 0 pixels and leaves the column out of both counters. The
				// header then writes no width for it.
				if (widthsInChars[i] == 0)
				{
					widthsInPixels[i] = 0;
				}
				else
				{
					nbNotNull++;
					
					// Both signs are turned into pixels through the average character width of the
					// body font. Only positive widths add to asked.
					if (widthsInChars[i] > 0)
					{
						widthsInPixels[i] = CATHTMLUtilities.getAverageWidthInPixels(widthsInChars[i], font1);
						asked++;
					}
					else
					{
						widthsInPixels[i] = CATHTMLUtilities.getAverageWidthInPixels(-widthsInChars[i], font1);
					}
					
					// The header title plus its decorations may need more room than the cell
					// width. The wider of the two wins.
					int widthtitle = CATHTMLUtilities.getWidthInPixels(titles[i], font2);
					
					if (custoDone)
					{
						widthtitle += (i > 0 || i < nbDisplayedCols - 1) ? 40 : 29;
						// In customization mode, the header must hold the shift icons, the
						// checkbox and the width sentence, so it is at least 90 pixels wider than
						// that sentence.
						widthtitle = System.Math.Max(widthtitle, 90 + cusstomaxwidth);
					}
					else if (sortCol != null && sortCol._col == col) widthtitle += 12;
					
					// The title never gets clipped: a 40-char column at 6 px average (240 px) with
					// a 260 px title becomes 260 px wide.
					if (widthtitle > widthsInPixels[i])
					{
						_trace.traceText("Column " + i + " (" + titles[i] + ") enlarged due to title (width: " + widthsInChars[i] + " chars = " + widthsInPixels[i] + " pixels - title width: " + widthtitle + " pixels).");
						
						widthsInPixels[i] = widthtitle;
					}
				}
				
				totalwidth += widthsInPixels[i];
			}
			
			// Spare width is shared out only when every displayed column has a width.
			if (nbNotNull == nbDisplayedCols)
			{
				// Spare width is the available width minus 4 px per column gap and the columns.
				// With w=500, 3 columns and a total of 380, that gives 500-16-380=104. With
				// asked=2, each minimum-width column gains 52 px. With asked=0, the table width
				// itself shrinks to 396.
				int unusedpixel = iPosition.w - (nbDisplayedCols + 1) * 4 - totalwidth;
				if (unusedpixel > 0)
				{
					if (asked > 0)
					{
						for (int i = 0; i < nbDisplayedCols; i++)
							if (widthsInChars[i] > 0)
								widthsInPixels[i] = widthsInPixels[i] + unusedpixel / asked;
					}
					else
						iPosition.w = iPosition.w - unusedpixel;
				}
			}
			
			//
			
			if (nbNotNull > 0)
			{
				// Truncating policies show the full text in a tooltip, which needs the popup and
				// tooltip scripts.
				if (truncPolicy == CATJDialogPrefs.CELL_TRUNCATE || truncPolicy == CATJDialogPrefs.CORNER_TRUNCATE)
				{
					iWriter.includeScript("PopupWindow.js");
					iWriter.includeScript("TooltipText.js");
				}
			}
			
			//
			
			int nbkeys = model.getKeyCount();
			// Recorded before the rows. A negative count means the model does not know its size.
			// unserialize returns that value from getKeyCount.
			if (serializer != null) serializer.setKeyCount(nbkeys);
				
			// Lines to display?
			int nbpagekeys = (nbkeys >= 0) ? System.Math.Min(minHeight, nbkeys) : minHeight;
			
			//
			
			CATHTMLFrame frame = iRenderer.getFrame();
			
			//
			
			bool titleBar = (toolbar == null && !custoAllowed) ? false : true;		// table customization needs a toolbar
			
			// Needed height: one body line per page row, plus a header line, plus a line for the
			// customization row and one for the toolbar bar when present. With 10 rows, size.h=16
			// and size2.h=18, and both extras, this is 160+18+18+18=214.
			int ptable = nbpagekeys * size.h;
			
			ptable += size2.h;
			
			if (custoDone) ptable += size2.h;		// Customization toolbar is in table dialog area
			
			if (titleBar)  ptable += size3.h;	// Table toolbar 
			
			bool inTableTheBar = false;
			if (inTableTheBar) ptable += size3.h;	// Table toolbar is in table dialog area
			
			//
			
			int newmaxlines = nbpagekeys;
			// With auto-adjust, the unused height becomes extra rows. For example, h=300 and
			// ptable=214 add 86/16=5 rows.
			if (autoAdjustHeight() && iPosition.h > ptable) newmaxlines += (iPosition.h - ptable) / size.h;
			
			// Paging is needed unless the key count is known, the view starts at the top and all
			// keys fit on one page.
			bool exists_horiz_bar = (nbkeys >= 0 && table.getFirstLine() <= 0 && newmaxlines >= nbkeys) ? false : true;
			
			// Paging controls live in the toolbar bar, so that bar is forced on. One row is given
			// up for it if the page had grown beyond minHeight.
			if (exists_horiz_bar && !titleBar)
			{
				titleBar = true;
				if (newmaxlines > minHeight) newmaxlines += -1;
			}
			
			//
			
			model.giveDisplayedColumns(table, cols);
			
			// Display last lines
			if (nbkeys >= 0 && table.getFirstLine() >= nbkeys)
				table.setFirstLine(System.Math.Max(0, nbkeys - newmaxlines));
			
			//
			
			string[] keys = null;
			int nbnotnull = 0;
			
			// Unknown key count: a full page is requested and the number of leading non-null keys
			// tells how many rows exist.
			if (nbkeys < 0)
			{
				keys = new string[newmaxlines];
				
				model.getKeys(table.getFirstLine(), keys);
				
				//
				
				nbnotnull = 0;
				// Counts the keys up to the first null. The model is expected to leave the slots
				// past the end empty.
				for (; nbnotnull < keys.Length && keys[nbnotnull] != null; nbnotnull++) ;
				
				if (nbnotnull < keys.Length) nbkeys = table.getFirstLine() + nbnotnull;
				
				if (nbnotnull == 0 && table.getFirstLine() > 0)
				{
					while (nbnotnull == 0)
					{
						table.setFirstLine(System.Math.Max(0, table.getFirstLine() - newmaxlines));
						
						keys = new string[newmaxlines];
						model.getKeys(table.getFirstLine(), keys);
						
						nbnotnull = 0;
						for (; nbnotnull < keys.Length && keys[nbnotnull] != null; nbnotnull++) ;
						
						if (table.getFirstLine() == 0) break;
					}
				}
			}
			else
			{
				keys = new string[System.Math.Min(nbkeys - table.getFirstLine(), newmaxlines)];
				
				nbnotnull = keys.Length;
				
				// A zero-length page (first line at the end) skips the model call.
				if (keys.Length > 0) model.getKeys(table.getFirstLine(), keys);
			}
			
			if (serializer != null)
			{
				string[] rowKeys = keys;
				// Only the non-null prefix is serialized, so the stored row count matches the rows
				// whose cells are serialized below.
				if (nbnotnull < keys.Length)
				{
					rowKeys = new string[nbnotnull];
					System.Array.Copy(keys, 0, rowKeys, 0, nbnotnull);
				}
				serializer.setRows(table.getFirstLine(), rowKeys);
			}
			
			//
			
			//
			// Client part  
			//
			
			// Page context
			bool isClientSelection = false;
			bool withMouse = false;
			// Hidden inputs named <table name>&... carry client-side state (action, selection,
			// shift anchor) back with the form.
			iWriter.addHiddenInput(name + "&Action", "");
			// Row selection posts the encoded selected keys. Client-side selection handling is
			// enabled only when someone listens for row selection.
			if (selectionMode == CATTable.SINGLE_SELECT_ROW)
			{
				isClientSelection = table.hasCallback(table.getRowSelectNotification());
				
				withMouse = true;
				
				string ids = CATHTMLUtilities.encodeIDArray(table.getSelectedKeys());
				iWriter.addHiddenInput(name + "&Selection", ids);
				iWriter.addHiddenInput(name + "&ShiftSelectedID", shiftIDDone);
			}
			else if (selectionMode == CATTable.SINGLE_SELECT_CELL)
			{
				isClientSelection = table.hasCallback(table.getCellSelectNotification());
				
				withMouse = true;
				
				// Cell selection is posted as column-encodedKey (see encodeCell), or as empty when
				// nothing is selected.
				iWriter.addHiddenInput(name + "&Selection", (selection != null) ? encodeCell(selection) : "");
			}
			
			// Rows need IDs and mouse handling when a selection mode is active or any menu exists.
			if (contentMenuDone || menuDone) withMouse = true;
			
			// Initialization script
			System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
			
			// The onLoad call passes the form name, table name, selection mode and four client
			// flags to initTable in Table.js. The argument order must match that script.
			sb1.Append("initTable('");
			sb1.Append(iWriter.getFormName());
			sb1.Append("','");
			sb1.Append(name);
			sb1.Append("',");
			sb1.Append(selectionMode.ToString());
			sb1.Append(",");
			sb1.Append((multipleSelection) ? "true" : "false");
			sb1.Append(",");
			sb1.Append((isClientSelection) ? "true" : "false");
			sb1.Append(",");
			sb1.Append((contentMenuDone) ? "true" : "false");
			sb1.Append(",");
			sb1.Append((menuDone) ? "true" : "false");
			sb1.Append(");");
			iWriter.addBodyEventHandler("onLoad", sb1.ToString());
			
			//
			
			iWriter.includeScript("Table.js");
			if (menuDone) iWriter.includeScript("Menu.js");
			
			if (someFilters) iWriter.includeScript("PopupWindow.js");
			
			//
			// Reload if necessary upon resizing
			//
			
			if (CATPosition.isLooseConstr(iPosition))
			{
				// Under loose constraints the layout depends on the browser size. A vertical
				// reload is needed only with auto-adjust. A horizontal reload is needed when pixel
				// widths were fitted to iPosition.w and cells may be truncated.
				if (autoAdjustHeight() && CATPosition.isVJustOrUnk(iPosition)) iWriter.setReloadOnResize(com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter.RELOAD_ON_VERTICAL_RESIZE);
				
				if (CATPosition.isHJust(iPosition) && nbNotNull > 0 && truncPolicy != TRUNCATE_POLICY_TABLE)
					iWriter.setReloadOnResize(com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter.RELOAD_ON_HORIZONTAL_RESIZE);
			}
			else
			{
				// Fixed constraints use the writer's default reload policy.
				iWriter.setReloadOnResize();
			}
			
			//
			// Paging parameters
			//
			
			string rollBackURL = null;
			string rollBackURLS = null;
			string rollForwardURL = null;
			string rollForwardURLS = null;
			System.Text.StringBuilder label = null;
			
			// Builds the paging controls once. They are written later in the toolbar bar.
			if (exists_horiz_bar)
			{
				int IndiceDerniereEntrée;
				// One past the last displayed line, capped at the key count. It is used as the
				// upper bound in the roll label.
				if (table.getFirstLine() + newmaxlines < nbkeys) IndiceDerniereEntrée = table.getFirstLine() + newmaxlines;
				else IndiceDerniereEntrée = nbkeys;
				
				// Written once per document (see writeRollInitScript).
				this.writeRollInitScript(iWriter, iDialog.getSession(), iRenderer);
				
				rollBackURL = iRenderer.getIconURI(themePath + "/TableBack.gif");
				// Back is clickable only when not at the top. It jumps one page back, clamped at
				// 0: 15 with 10 per page goes to 5.
				if (table.getFirstLine() > 0)
				{
					int rollback = System.Math.Max(0, table.getFirstLine() - newmaxlines);
					
					rollBackURLS = "tableAction('" + name + "','Go/" + rollback + "','" + iWriter.getFormName() + "');";
				}
				
				rollForwardURL = iRenderer.getIconURI(themePath + "/TableNext.gif");
				// Forward is offered when the count is unknown or keys remain past this page. It
				// posts Go/<first line + page size>.
				if (nbkeys < 0 || nbkeys > table.getFirstLine() + newmaxlines) rollForwardURLS = "tableAction('" + name + "','Go/" + (table.getFirstLine() + newmaxlines) + "','" + iWriter.getFormName() + "');";
				
				label = new System.Text.StringBuilder();
				
				// A positive known count gives a draggable label (mousedown for Mozilla, drag
				// events otherwise). Any other count shows '?' as the total.
				if (nbkeys > 0)
				 if (moz)
				 {
					label.Append("<A HREF='#' Class=Roll align=\"center\" onmousedown=\"return startRollMoz(event);\">");
					label.Append((table.getFirstLine() / table.getLineGroup() + 1) + "-" + IndiceDerniereEntrée / table.getLineGroup() + "/" + nbkeys / table.getLineGroup());
					label.Append("</A>");
				 }
				 else
				 {
					label.Append("<A HREF='#' Class=Roll onDragStart='startRoll()' onDragEnd='endRoll()' onDrag='updateRollPos()'>");
					label.Append((table.getFirstLine() / table.getLineGroup() + 1) + "-" + IndiceDerniereEntrée / table.getLineGroup() + "/" + nbkeys / table.getLineGroup());
					label.Append("</A>");
				 }
				else
					label.Append((table.getFirstLine() / table.getLineGroup() + 1) + "-" + (table.getFirstLine() + nbnotnull) / table.getLineGroup() + "/<b>?</b>");
			}
			
			//
			// Table
			//
			
			com.quavanex.catjdialog.theme.CATIColor bg = null;
			com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl frameImpl = (com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl) frame;
			// Inside a transparent portal frame, cells take a transparent background, and this
			// theme color is used as their border color.
			if (frameImpl.getStyleManager() != null && frameImpl.getStyleManager() is CATPortal_html.TransparentStyleManager)
				bg = ((CATPortal_html.TransparentStyleManager) frameImpl.getStyleManager()).getBgColor(theme);
			
			bool contentSelectable = CATTable_html.selectableContent();
			
			iWriter.write("<TABLE cellspacing=0 cellpadding=0");
			// The cursor reflects interactivity: pointer when rows or cells are selectable,
			// default when nothing is selectable and the content cannot be selected either.
			if (selectionMode == CATTable.NO_SELECT)
			{
				if (!contentSelectable) iWriter.write(" style='cursor: default;'");
			}
			else iWriter.write(" style='cursor: pointer;'");
			iWriter.write(" class=Table");
			iWriter.write(" ID='");
			iWriter.write(name);
			iWriter.write("'");
			// Loose constraints let the table span 100% when it is horizontally justified or
			// unknown. Fixed constraints use the (possibly shrunk) pixel width.
			if (CATPosition.isLooseConstr(iPosition))
			{
				if (CATPosition.isHJustOrUnk(iPosition)) iWriter.write(" width='100%'");
			}
			else
			{
				iWriter.write(" width=");
				iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(iPosition.w));
			}
			iWriter.writeln(">");
			
			// Interactive bar
			if (titleBar)
			{
				// The toolbar bar spans all displayed columns and holds a nested table with the
				// paging, customization or export, and toolbar cells.
				iWriter.writeln("<TR>");
				
				iWriter.write("<TD colspan=");
				iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(nbDisplayedCols));
				iWriter.write(" class=TableToolbar");
				iWriter.write(">");
				
				iWriter.writeln("<TABLE cellspacing=0><TR>");
				
				// Paging
				if (exists_horiz_bar)
				{
					// Paging cell: back image, roll label, forward image. The names PREV@ and
					// NEXT@ plus the table name identify the buttons.
					iWriter.write("<TD nowrap class=TableToolbar>");
					CATButton_html.renderClickImage(iRenderer, iWriter, rollBackURL, null, "PREV@" + name, rollBackURLS, false, null, true);
					iWriter.write(" ");
					iWriter.write(label.ToString());
					iWriter.write(" ");
					CATButton_html.renderClickImage(iRenderer, iWriter, rollForwardURL, null, "NEXT@" + name, rollForwardURLS, false, null, true);
					iWriter.write("</TD>");
				}
				
				// In customization mode the bar holds the title, the move and reset buttons, and
				// the line count input, instead of the normal entries.
				if (custoDone)
				{
					// Title
					iWriter.write("<TD class=TableToolbar>");
					iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Title"));
					iWriter.writeln("</TD>");
					
					// Customization buttons
					iWriter.write("<TD class=TableToolbar>");
					// Each button is a generated image: getImageSize measures it with the "Normal"
					// style, and CATDrawServlet builds normal and highlighted URIs with this
					// instance as the generator.
					for (int i = 0; i < CATTable_html._custoToolbar.Length; i++)
					{
						string custo = CATTable_html._custoToolbar[i];
						
						string title = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Button." + custo + ".Title");
						string helpToolTip = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Button." + custo + ".Help");
						
						CATSize size4 = this.getImageSize(theme, new string[] {"Normal", title});
						
						string img1 = CATDrawServlet.getImageURI(iDialog, this, size4, new string[] {"Toolbar.Normal", title});
						string img2 = CATDrawServlet.getImageURI(iDialog, this, size4, new string[] {"Toolbar.Highlight", title});
						
						// Clicking posts Custo/<button> for this table through tableAction.
						string hrefwithjavascript = "tableAction('" + name + "','Custo/" + custo + "','" + iWriter.getFormName() + "');";
						
						CATButton_html.renderClickImage(iRenderer, iWriter, img1, img2, "CUSTO_" + custo + "@" + name, hrefwithjavascript, false, helpToolTip, true);
					}
					iWriter.writeln("</TD>");
					
					// NbLines
					iWriter.write("<TD class=TableToolbar align=left>");
					iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.NbLines.Title"));
					iWriter.write("<input");
					iWriter.write(" class=TableCusto");
					iWriter.write(" name='");
					iWriter.write(name);
					iWriter.write("&NbRows");
					iWriter.write("'");
					iWriter.write(" maxlength=3");
					iWriter.write(" size=3");
					// The line count input is at most 3 digits. checkNumber receives the form and
					// table names and Custo/APPLY, and its initial value is minHeight.
					iWriter.write(" onKeyDown=\"return checkNumber(event, '" + iWriter.getFormName() + "', '" + name + "', 'Custo/APPLY');\"");
					iWriter.write(" value=\"");
					iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(minHeight));
					iWriter.write("\"");
					iWriter.write(">");
					iWriter.writeln("</TD>");
				}
				else
				{
					// Customization
					if (custoAllowed)
					{
						// The Customize link posts Custo, which puts the table into customization
						// mode.
						iWriter.write("<TD class=TableToolbar>");
						iWriter.write("<A href=#");
						iWriter.write(" onClick=\"tableAction('" + name + "','Custo','" + iWriter.getFormName() + "');\"");
						iWriter.write(" title=\"");
						iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Customize.Help"));
						iWriter.write("\"");
						iWriter.write(">");
						iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Customize.Title"));
						iWriter.write("</A>");
						iWriter.writeln("</TD>");
					}
					
					// Export
					if (exportAllowed)
					{
						iWriter.write("<TD class=TableToolbar>");
						
						string path = iDialog.getPath();
						
						// Export is rendered only when the session has a reporting servlet URI.
						// The link passes the table's dialog path to the export processor.
						string htmlrep = CATServletManager.getURI(CATSession.getCurrentSession(), "reporting");
						
						if (htmlrep != null)
						{
							bool isWindows = iRenderer.getBrowser().isWindows();
							
							iWriter.write("<A href=");
							// Windows browsers get an .xls export with iswindows=true, and other
							// browsers get .csv. The help text follows the same choice.
							iWriter.write("'" + htmlrep + "/export" + (!isWindows ? ".csv" : ".xls") + "?processor=com.quavanex.catjdialog.CATTableExport&dialog=");
							iWriter.write(path);
							iWriter.write("&iswindows=");
							iWriter.write(!isWindows ? "false" : "true");
							iWriter.write("'");
							iWriter.write(" TARGET='Export'");
							iWriter.write(" title=\"");
							if (isWindows) iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "ExportToExcel.Help"));
							else iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "ExportToFile.Help"));
							iWriter.write("\"");
							iWriter.write(">");
							iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Export.Title"));
							iWriter.write("</A>");
							
							iWriter.writeln("</TD>");
						}
					}
					
					// Toolbar
					if (toolbar != null)
					{
						iWriter.write("<TD class=TableToolbar align=left width='100%'>");
						
						int displaypolicy = CATJDialogPrefs.getTableToolbarDisplayPolicy(prefs);
							
						// Toolbar items post ToolbarCommand/<item> through
						// TableToolbarScriptRenderer. The display policy comes from the
						// preferences.
						CATToolbar_html.renderToolbar(iRenderer, iWriter, iDialog, toolbar, null, displaypolicy, false, false, new CATTable_html.TableToolbarScriptRenderer(name, iWriter.getFormName()), "Table.Toolbar");
						
						iWriter.writeln("</TD>");
					}
				}
				
				iWriter.write("</TR></TABLE>");
				
				iWriter.writeln("</TD></TR>");
			}
			
			//
			// Header
			//
			
			iWriter.writeln("<TR ID='_header_'>");
			
			for (int i = 0; i < nbDisplayedCols; i++)
			{
				int realcol = cols[i];
				
				// Header cells carry the model column index as their ID, so client actions such as
				// Sort and filtering refer to model columns, not display positions.
				iWriter.write("<TD class=TableHeader");
				
				if (aligns[i] == CATKeyTableModel.ALIGN_RIGHT) iWriter.write(" align=right");
				else if (aligns[i] == CATKeyTableModel.ALIGN_CENTER) iWriter.write(" align=center");
								
				if (!CATPosition.isLooseConstr(iPosition)) iWriter.write(" nowrap");
				
				iWriter.write(" ID='");
				iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
				iWriter.write("'");
				
				// Minimum-width columns get an equal percentage plus a min-width spacer. asked=3
				// gives 33%. asked is at least 1 whenever this branch runs. Fixed columns get
				// their pixel width.
				if (widthsInPixels[i] > 0)
				{
					if (widthsInChars[i] > 0)
					{
						iWriter.write(" width='");
						iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(100 / asked));
						iWriter.write("%'>");
						CATHTMLUtilities.renderMinWidth(iWriter, widthsInChars[i]);
					}
					else
					{
						iWriter.write(" width=");
						iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(widthsInPixels[i]));
						iWriter.write(">");
					}
				}
				else iWriter.write(">");
				
				// Customization header: shift-left (not on the first column), a show/hide checkbox
				// with the title, and shift-right (not on the last column). The shift actions post
				// the display position i.
				if (custoDone)
				{
					if (i > 0)
					{
						string shiftLeftIcon = iRenderer.getIconURI(themePath + "/TableShiftLeft.gif");
						string hrefwithjavascript = "tableAction('" + name + "','ShiftLeft/" + i + "','" + iWriter.getFormName() + "');";
						string title = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.ShiftLeft.Help");
						CATButton_html.renderClickImage(iRenderer, iWriter, shiftLeftIcon, null, null, hrefwithjavascript, false, title, true);
					}
					
					//
					// boolean checkbox
					//
					string bname = name + "&ViewCol/" + realcol;
					// The checkbox state goes into a hidden input named &ViewCol/<model column> as
					// on or off. updateCheck keeps that input in step on the client.
					bool displayed = CATJDialogPrefs.isDisplayedCol(prefs, table, model, realcol);
						
					iWriter.addHiddenInput(bname, (!displayed ? "off" : "on"));
					
					iWriter.write("<input type=checkbox");
					if (displayed) iWriter.write(" checked");
					iWriter.write(" onClick=\"updateCheck(this, '" + bname + "', '" + iWriter.getFormName() + "');\"");
					iWriter.write(" title=\"");
					iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.ShowHide.Help"));
					iWriter.write("\"");
					iWriter.write(">");
					
					iWriter.write(titles[i]);
						
					if (i < nbDisplayedCols - 1)
					{
						iWriter.write(" ");
						string shiftRightIcon = iRenderer.getIconURI(themePath + "/TableShiftRight.gif");
						string hrefwithjavascript = "tableAction('" + name + "','ShiftRight/" + i + "','" + iWriter.getFormName() + "');";
						string title = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.ShiftRight.Help");
						CATButton_html.renderClickImage(iRenderer, iWriter, shiftRightIcon, null, null, hrefwithjavascript, false, title, true);
					}
				}
				else
				{
					// Normal header: optional filter icon, then the title, either as a sort link
					// or as plain text.
					if (filterables[i])
					{
						// Filter globals are written once per document, the first time a
						// filterable column appears.
						this.writeFilterInitScript(iWriter, iDialog.getSession(), iRenderer);
						
						//
						
						string filter = table.getFilter(realcol);
						
						string editor = filterEditors[i];
						
						string iconuri = iRenderer.getIconURI((filter != null) ? "jdgfilter_on.gif" : "jdgfilter_off.gif");

						// The message for an active filter must contain a '%', which is replaced
						// by the filter text. Without it, IndexOf returns -1 and Substring throws.
						string msg = iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, (filter != null) ? "Filter.Change" : "Filter.Set");
						
						if (filter != null)
						{
							int index = msg.IndexOf('%');
							msg = msg.Substring(0, index) + CATHTMLUtilities.encodeAsJsStringInHTML(filter) + msg.Substring(index + 1);
						}
						
						System.Text.StringBuilder onclick = new System.Text.StringBuilder();
						
						// The filter popup receives the table name, model column, current filter
						// (or null) and editor name (or null). The filter is JS-escaped because it
						// sits inside the onclick string.
						onclick.Append("JdgTable_Filter_Show(event, '");
						onclick.Append(name);
						onclick.Append("', ");
						onclick.Append(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
						onclick.Append(",");
						onclick.Append((filter != null) ? "'" + CATHTMLUtilities.encodeAsJsString(filter) + "'" : "null");
						onclick.Append(",");
						onclick.Append((editor != null) ? "'" + editor + "'" : "null");
						onclick.Append(");");
						
						iWriter.write("<img border=0 align=absmiddle");
						iWriter.write(" src='");
						iWriter.write(iconuri);
						iWriter.write("' onclick=\"");
						iWriter.write(onclick.ToString());
						iWriter.write("\"");
						iWriter.write(" title=\"");
						iWriter.write(msg);
						iWriter.write("\"");
						iWriter.write(">");
					}
					
					// The last sorted column toggles: if it is currently ascending, the link asks
					// for Sort/D, and the icon shows the current direction. Other columns ask for
					// ascending.
					if (sortables[i])
					{
						bool ascending = true;
						string sortColIcon = null;
						if (sortCol != null && sortCol._col == realcol)
						{
							ascending = !sortCol._ascending;
							sortColIcon = (sortCol._ascending) ? "SortedAsc.gif" : "SortedDesc.gif";
						}
						
						iWriter.write("<A class=SortableHeader href=#");
						iWriter.write("name='SORT_");
						iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
						iWriter.write("@" + name + "'");
						iWriter.write(" onClick=\"tableAction('");
						iWriter.write(name);
						iWriter.write("','Sort/");
						iWriter.write(((ascending) ? "A" : "D"));
						iWriter.write("/");
						iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
						iWriter.write("','");
						iWriter.write(iWriter.getFormName());
						iWriter.write("');\"");
						iWriter.write(">");
						
						iWriter.write(titles[i]);
						
						if (sortColIcon != null)
						{
							iWriter.write("<IMG border=0 align=absmiddle");
							
							iWriter.write(" SRC='");
							
							iWriter.write(iRenderer.getIconURI(themePath + "/" + sortColIcon));
							
							iWriter.write("'>");
						}
						
						iWriter.write("</A>");
					}
					else iWriter.write(titles[i]);
				}
				
				
				iWriter.writeln("</TD>");
			}
			
			iWriter.writeln("</TR>");
			
			//
			// Customization toolbar
			//
			
			if (custoDone)
			{
				// Customization row: for each column, the width sentence is rendered with its '%'
				// placeholders replaced by form controls.
				iWriter.writeln("<TR>");
				for (int i = 0; i < nbDisplayedCols; i++)
				{
					int realcol = cols[i];
					
					iWriter.write("<TD class=TableHeader");
					
					if (!CATPosition.isLooseConstr(iPosition)) iWriter.write(" nowrap");
					
					iWriter.write(">");
					
					//
					
					int j = 0;
					// Scans the sentence for '%' markers. j stays non-negative until the final
					// break.
					while (j >= 0)
					{
						// For a text such as "W %w %c", the text before each '%' is copied and the
						// two-character marker is replaced. A '%' must never be the last
						// character, since custon[k+1] is read.
						int k = custon.IndexOf('%', j);
						
						if (k < 0)
						{
							if (j < custon.Length - 1) iWriter.write(custon.Substring(j));
							
							break;
						}
						else
						{
							if (k > j) iWriter.write(custon.Substring(j, k - j));
							
							char c1 = custon[k + 1];
							
							// '%c' becomes the constraint select named &ColConstr/<model column>.
							// Negative widths preselect "fixed", and zero or positive widths
							// preselect "min".
							if (c1 == 'c')
							{
								iWriter.write("<select");
								iWriter.write(" class=TableCusto");
								iWriter.write(" name='");
								iWriter.write(name);
								iWriter.write("&ColConstr/");
								iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
								iWriter.write("'");
								
								// tooltip text:
								if (moz)
								{
									iWriter.write(" title=\"");
									iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Constr.Help"));
									iWriter.write("\"");
								}
								else
								{
									iWriter.includeScript("TooltipText.js");
									iWriter.includeScript("PopupWindow.js");
									iWriter.write(" onMouseOver=\"initTooltip(this, '" + CATHTMLUtilities.encodeAsJsStringInHTML(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Constr.Help")) + "');\" onMouseOut=\"stopTooltip(this);\"");
								}
								iWriter.writeln(">");
								
								iWriter.write("<option value=fixed");
								if (widthsInChars[i] < 0) iWriter.write(" selected");
								iWriter.write(">");
								iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Constr.fixed"));
								
								iWriter.write("<option value=min");
								if (widthsInChars[i] >= 0) iWriter.write(" selected");
								iWriter.write(">");
								iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Constr.min"));
								
								iWriter.write("</select>");
							}
							else
							{
								// Any other marker becomes the width input named &ColWidth/<model
								// column>. It shows the absolute width, or stays empty for zero.
								iWriter.write("<input");
								iWriter.write(" class=TableCusto");
								iWriter.write(" name='");
								iWriter.write(name);
								iWriter.write("&ColWidth/");
								iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(realcol));
								iWriter.write("'");
								iWriter.write(" maxlength=2");
								iWriter.write(" size=2");
								// tooltip text:
								iWriter.write(" title=\"");
								iWriter.write(iDialog.getSession().getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Custo.Width.Help"));
								iWriter.write("\"");
								iWriter.write(" onKeyDown=\"return checkNumber(event, '" + iWriter.getFormName() + "', '" + name + "', 'Custo/APPLY');\"");
								iWriter.write(" value=\"");
								if (widthsInChars[i] != 0) iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(System.Math.Abs(widthsInChars[i])));
								iWriter.write("\"");
								iWriter.write(">");
								iWriter.write("</TD>");
							}
							
							// Skips the '%' and its code letter.
							j = k + 2;
						}
					}
				}
				iWriter.writeln("</TR>");
			}
			
			//
			// Selection
			//
			
			bool hasDblClick = (contentMenuDone && selectionMode != CATTable.NO_SELECT) ? true : false;
			
			// Cells need a click handler whenever anything is selectable or any menu exists. Live
			// cells also get one further down.
			bool hasClickOn = (selectionMode != CATTable.NO_SELECT || menuDone || contentMenuDone) ? true : false;
			
			//
			// Lines
			//
			
			for (int l = 0; l < nbnotnull; l++)
			{
				// Printed once every 'getLineGroup()' lines
				bool linebis = ((l / table.getLineGroup()) % 2 == 0) ? false : true;
				
				// Row and cell IDs use the encoded key, so client actions and menu contexts can
				// refer back to the model key.
				string key = keys[l];
				string id = CATHTMLUtilities.encodeID(key);
				
				// Begin of the row
				iWriter.write("<TR");
				
				//
				
				if (withMouse)
				{
					// Row IDs are written only when mouse handling is on. Row selection adds the
					// row highlight handlers _tLH and _tLU.
					iWriter.write(" ID='");
					iWriter.write(id);
					iWriter.write("'");
					
					if (selectionMode == CATTable.SINGLE_SELECT_ROW)
					{
						iWriter.write(" onMouseOver='_tLH(this)'");
						iWriter.write(" onMouseOut='_tLU(this)'");
					}
				}
				
				//
				
				iWriter.writeln(">");
				
				//
				// All cells
				//
				
				string[] titles2 = new string[nbDisplayedCols];
				// All cell texts of the row are fetched first, because the corner tooltip of any
				// cell shows the whole row.
				for (int j = 0; j < nbDisplayedCols; j++)
				{
					int realcol = cols[j];
					titles2[j] = model.getCell(key, realcol);
				}
				
				//
				
				for (int j = 0; j < nbDisplayedCols; j++)
				{
					int realcol = cols[j];
					
					string t = titles2[j];
					// An empty text counts as no text and is rendered as &nbsp;. The serializer
					// still receives the raw value.
					if (t != null && com.ms.vjsharp.lang.StringImpl.length(t) == 0) t = null;
					
					int type = model.getType(key, realcol);
					int level = model.getLevel(key, realcol);
					// Each cell is serialized as type, level and text, followed by the optional
					// image, check or radio, and link values added below. unserialize reads them
					// back under the same type bits.
					if (serializer != null) serializer.addCell(type, level, titles2[j]);
					
					// Live cells get an edit-corner background, a text cursor and a click handler,
					// and they need PopupWindow.js.
					bool isLive = ((type & CATKeyTableModel.LIVE) != 0) ? true : false;
					if (isLive) iWriter.includeScript("PopupWindow.js");
					
					// Start of the cell
					iWriter.write("<TD");
					
					if (aligns[j] == CATKeyTableModel.ALIGN_RIGHT) iWriter.write(" align=right");
					else if (aligns[j] == CATKeyTableModel.ALIGN_CENTER) iWriter.write(" align=center");
					if (!contentSelectable) iWriter.write(" UNSELECTABLE=on");
					
					// param passed to javascript function
					string param1 = null;
					string param2 = null;
					
					// The cell font depends on its level, matching the Table<level> CSS class
					// written below. Truncation is measured with this font.
					com.quavanex.catjdialog.theme.CATIFont f = theme.getFont("Table." + level + ".Font");
					
					// This flag is true under loose constraints. The HTML nowrap attribute and the
					// encoding's wrap argument are both written from its negation.
					bool nowrap = CATPosition.isLooseConstr(iPosition);
					
					// Compress Content if necessary
					if (widthsInPixels[j] > 0)
					{
					 // Only cells with a pixel width are considered for truncation. truncate
					 // returns null when the text already fits.
					 if (truncPolicy == CATJDialogPrefs.CELL_TRUNCATE || truncPolicy == CATJDialogPrefs.CORNER_TRUNCATE)
					 {
						string truncated = CATHTMLUtilities.truncate(t, f, widthsInPixels[j], "...");
						
						if (truncated != null)
						{
							if (_trace.isTracing(0)) _trace.traceText("Cell [" + key + ", " + realcol + "] (" + t + ") is truncated (" + truncated + ")");
							
							// CELL_TRUNCATE shows the full cell text as a tooltip. CORNER_TRUNCATE
							// builds a tooltip table of every column title and value of the row.
							if (truncPolicy == CATJDialogPrefs.CELL_TRUNCATE)
							{
								param1 = "initTooltip(this, \"" + CATHTMLUtilities.encodeAsJsStringInHTML(t) + "\");";
								param2 = "stopTooltip(this);";
							}
							else
							{
								System.Text.StringBuilder text = new System.Text.StringBuilder();
								text.Append("<TABLE class=JdgTooltip>");
								for (int k = 0; k < nbDisplayedCols; k++)
								{
									text.Append("<TR valign=top><TD>");
									text.Append("<b>");
									text.Append(CATHTMLUtilities.encodeAsJsStringInHTML(titles[k]));
									text.Append(": </b>");
									text.Append("</TD><TD>");
									text.Append(CATHTMLUtilities.encodeAsJsStringInHTML(titles2[k]));
									text.Append("</TD></TR>");
								}
								text.Append("</TABLE>");
								param1 = "initTooltip(this, \"" + text + "\");";
								param2 = "stopTooltip(this);";
							}
							
							t = truncated;
						}
					 }
					 else if (truncPolicy == TRUNCATE_POLICY_TABLE)
					 {
						// The table policy never truncates. Setting the flag keeps the cell from
						// being marked nowrap.
						nowrap = true;
					 }
					}
					
					//
					if (!nowrap) iWriter.write(" nowrap");
					
					//
					
					string content = (t != null) ? CATHTMLDocumentWriter.encodeAsHTML(t, b_true ^ (nowrap)) : "&nbsp;";
					
					
					iWriter.write(" class=Table" + level + ((linebis) ? "Bis" : ""));
					
					if (bg != null) iWriter.write(" style='background-color: transparent; border-color: " + bg.getName() + ";'");
					
					if (isLive) iWriter.write(" style='padding-right: 5px; cursor: text; background-repeat: no-repeat; background-position: top right; background-image: url(" + iRenderer.getIconURI("EditCellCorner.gif") + ");'");
					
					// Cell hover handlers are added for cell selection, or for a no-selection
					// table with a cell menu. They are appended after any tooltip handlers, so
					// both run.
					if (selectionMode == CATTable.SINGLE_SELECT_CELL || (selectionMode == CATTable.NO_SELECT && contentMenuDone != false))
					{
						param1 = ((param1 != null) ? param1 : "") + "_tH(this);";
						param2 = ((param2 != null) ? param2 : "") + "_tU(this);";
					}
					
					if (menuDone) iWriter.write(" onContextMenu=\"return _tM(event)\"");
					
					if (hasDblClick) iWriter.write(" onDblClick=\"_tDC(this)\"");
					
					// The click handler receives the cell type bits, so the client can tell a live
					// cell from others.
					if (hasClickOn || isLive != false) iWriter.write(" onClick=\"_tC(event," + type + ")\"");
					
					if (param1 != null) { iWriter.write(" onMouseOver='"); iWriter.write(param1); iWriter.write("'"); }
					if (param2 != null) { iWriter.write(" onMouseOut=\""); iWriter.write(param2); iWriter.write("\""); }
					
					iWriter.write(">");
					
					// Cell selection
					if (j == 0 && selectionMode == CATTable.SINGLE_SELECT_ROW)
					{
						// In row selection mode, the first cell starts with the theme's selection
						// marker image.
						iWriter.write("<IMG border=0 align=absmiddle SRC='" + iRenderer.getIconURI(themePath + "/Select.gif") + "'>");
					}
					
					// Cell image
					if ((type & CATKeyTableModel.CELL_PIX) != 0)
					{
						// The image name is recorded even when it is null, because unserialize
						// always reads a string for CELL_PIX cells. A null is stored as an empty
						// string.
						string image = model.getImage(key, realcol);
						
						// The title attribute is added only when the model supplies a tooltip.
						if (serializer != null) serializer.setCellImage(image);
						
						if (image != null)
						{
							string msg = model.getTooltip(key, realcol);
						
							iWriter.write("<IMG border=0 align=absmiddle");
							if (msg != null && com.ms.vjsharp.lang.StringImpl.compareTo(msg, "") >= 0) iWriter.write(" title='" + encodeAttribute(msg) + "'");
							iWriter.write(" style='margin-right:5px'");
							iWriter.write(" SRC='");
							iWriter.write(iRenderer.getIconURI(image));
							iWriter.write("'>");
						}
					}
					
					// Cell checkbox
					if ((type & CATKeyTableModel.CELL_CHECKBOX) != 0)
					{
						string icon = null;
						bool enable = model.getEnable(key, realcol);
						bool state = model.getState(key, realcol);
						
						if (serializer != null) serializer.setCellCheck(enable, state);
						
						// Checkbox icons reflect both enable and state. Radios use one disabled
						// icon whatever the state. A cell with both bits is drawn as a checkbox
						// only.
						if (enable) icon = (state) ? "Check.gif" : "Uncheck.gif";
						else icon = (state) ? "CheckDisable.gif" : "UncheckDisable.gif";
						
						iWriter.write("<IMG border=0 align=absmiddle");
						
						iWriter.write(" style='margin-right:5px'");
						
						iWriter.write(" SRC='");
						iWriter.write(iRenderer.getIconURI(icon));
						iWriter.write("'>");
					}
					else if ((type & CATKeyTableModel.CELL_RADIO) != 0)
					{
						string icon = null;
						bool enable = model.getEnable(key, realcol);
						bool state = model.getState(key, realcol);
						
						if (serializer != null) serializer.setCellRadio(enable, state);
						
						if (enable) icon = (state) ? "RadioCheck.gif" : "RadioUnCheck.gif";
						else icon = "RadioDisable.gif";
						
						iWriter.write("<IMG border=0 align=absmiddle");
						
						iWriter.write(" style='margin-right:5px'");
						
						iWriter.write(" SRC='");
						iWriter.write(iRenderer.getIconURI(icon));
						iWriter.write("'>");
					}
					
					// Cell link
					if ((type & CATKeyTableModel.CELL_LINK) != 0)
					{
						// Empty link cells render plain content but still serialize an empty link,
						// keeping the stream in step with unserialize.
						if (t == null)
						{
							iWriter.write(content);
							
							if (serializer != null) serializer.setCellLink(null);
						}
						else
						{
							// The target comes from a model code: 1 _top, 2 _parent, 3 _blank, 4 a
							// model-named frame. Other values write no target.
							string link = model.getLink(key, realcol);
							
							if (serializer != null) serializer.setCellLink(link);
							
							iWriter.write("<A HREF='");
							iWriter.write(encodeAttribute(link));
							
							int linkTarget = model.getLinkTarget(key, realcol);
							if (linkTarget == 1) iWriter.write("' TARGET='_top");
							else if (linkTarget == 2) iWriter.write("' TARGET='_parent");
							else if (linkTarget == 3) iWriter.write("' TARGET='_blank");
							else if (linkTarget == 4) iWriter.write("' TARGET='" + encodeAttribute(model.getLinkTargetFrame(key, realcol)));
							iWriter.write("'>");
							
							iWriter.write(content);
							
							iWriter.write("</A>");
						}
					}
					
					else if ((type & CATKeyTableModel.LINK_SERVER) != 0)
					{
						if (t == null)
						{
							iWriter.write(content);
						}
						else
						{
							// Server links post Link/<model column>-<encoded key> to the table
							// through tableAction instead of navigating.
							iWriter.write("<A HREF=# onClick=\"tableAction('" + name + "','Link/" + realcol + "-" + id + "','" + iWriter.getFormName() + "')\">");
							
							iWriter.write(content);
							
							iWriter.write("</A>");
						}
					}
					
					else if (cachingSnapshotModel != null && cachingSnapshotModel.isALiveName(key, realcol))
					{
						// Name cells of this model are drawn by a dynamically loaded renderer, but
						// only when the named server reports itself up. Otherwise the plain
						// content is written.
						CATServer enoviaServer = CATServerManager.getServer(iDialog.getSession().getEnv(), "CMYServicesSAStarter");
						if (enoviaServer != null && enoviaServer.getServerStatus() == com.quavanex.catjsystem.CATServer.CATSERVER_UP)
						{
							try
							{
								// The renderer class is loaded by name. Load or instantiation
								// failures print a stack trace and leave the cell without content.
								CATHTMLWidgetRenderer renderer = (CATHTMLWidgetRenderer) java.lang.Class.forName("com.quavanex.enovcollaborationui.enovwdgcollaboration.html.ENOVTableCellRenderer").newInstance();
								
								// The cell text, key and flag reach the loaded renderer through
								// session properties set just before it renders into the same
								// writer.
								iDialog.getSession().setProperty("ENOVCOLLABORATION.CURRENT_NAME_TO_RENDER", t);
								iDialog.getSession().setProperty("ENOVCOLLABORATION.CURRENT_KEY", key);
								iDialog.getSession().setProperty("ENOVCOLLABORATION.ISALIVENAME", new java.lang.Boolean(cachingSnapshotModel.isALiveName(key, realcol)));
								
								renderer.render(iRenderer, iWriter, iDialog, iPosition);
							}
							catch (java.lang.ClassNotFoundException ex)
							{
								((java.lang.Throwable) ex).printStackTrace();
							}
							catch (java.lang.IllegalAccessException ex)
							{
								((java.lang.Throwable) ex).printStackTrace();
							}
							catch (java.lang.InstantiationException ex)
							{
								((java.lang.Throwable) ex).printStackTrace();
							}
						}
						else
							iWriter.write(content);			
					}

					else
					{
						// Default: the encoded text, or &nbsp; when there is none.
						iWriter.write(content);
					}
					
					//
					
					// End of the cell
					iWriter.writeln("</TD>");
				}
				
				// End of the line
				iWriter.writeln("</TR>");
			}
			
			//
			// Rollbar 
			//
			
			if (exists_horiz_bar)
			{
				if (inTableTheBar)
				{
					iWriter.write("<TR>");
					
					iWriter.write("<TD class=TableToolbar colspan=");
					iWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(nbDisplayedCols));
					iWriter.write(theme.getColor("Table.Toolbar.Text").getName());
					iWriter.write(">");
					
					CATButton_html.renderClickImage(iRenderer, iWriter, rollBackURL, null, "PREV2@" + name, rollBackURLS, false, null, true);
					iWriter.write(" ");
					iWriter.write(label.ToString());
					iWriter.write(" ");
					CATButton_html.renderClickImage(iRenderer, iWriter, rollForwardURL, null, "NEXT2@" + name, rollForwardURLS, false, null, true);
					
					iWriter.writeln("</TD></TR>");
				}
			}
			
			//
			
			iWriter.writeln("</TABLE>");
			
			//
			
			if (CATHTMLUtilities.useDataCaching()) CATHTMLUtilities.setDataCaching(table, caching.getState());
		}
		
		/// <summary>
		/// Cell selection format posted to the client: model column, '-', encoded key, for example
		/// 3-&lt;encoded key&gt;.
		/// </summary>
		private static string encodeCell(CATCellSelection iCell)
		{
			return iCell._column + "-" + CATHTMLUtilities.encodeID(iCell._key);
		}
		
		/// <summary>
		/// Escapes &amp;, &lt;, &gt;, double and single quotes as entities, so the value can sit
		/// inside a quoted HTML attribute. A null input returns null.
		/// </summary>
		private static string encodeAttribute(string iValue)
		{
			if (iValue == null) return null;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder(iValue.Length);
			for (int i = 0; i < iValue.Length; i++)
			{
				char c = iValue[i];
				if (c == '&') sb.Append("&amp;");
				else if (c == '<') sb.Append("&lt;");
				else if (c == '>') sb.Append("&gt;");
				else if (c == '"') sb.Append("&quot;");
				else if (c == '\'') sb.Append("&#39;");
				else sb.Append(c);
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Preferred size in pixels. The height follows the same rules as render's ptable. The
		/// width sums the model column widths in characters and multiplies by the body font's
		/// character width. It prefers the data-caching model, like render.
		/// </summary>
		public override CATSize computeSize(CATDialog iDialog)
		{
			CATTable table = (CATTable) iDialog;

			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			
			com.quavanex.catjdialog.theme.CATIFont font1 = theme.getFont("Table.0.Font");
			com.quavanex.catjdialog.theme.CATIFont font2 = theme.getFont("Table.Header.Font");
			CATSize size = font1.getStringDimension("A");
			CATSize size2 = font2.getStringDimension("A");
			CATSize size3 = size2;		// toolbar item height
			
			// caching model
			CATKeyTableModel model = getDataCachingModel(table);
			
			// table model
			if (model == null) model = table.getKeyModel();
			
			//
			if (model == null)
			{
				// Without a model, the height allows the table's declared height plus two lines
				// and 2 px: height 5 with 16 px lines gives 114. The width is a flat 100.
				int height = table.getHeight();
				
				return new CATSize(100, 2 + (height + 2) * size.h);
			}
			
			model.activate(iDialog.getSession());
			
			//
			
			bool custodone = CATJDialogPrefs.isCustomizable(table, model);
			
			// custodone (customization allowed) only decides whether the toolbar bar exists.
			// custoDone (customization active) adds the customization row.
			bool custoDone = (table._internalGetPrefsRepo() != null) ? true : false;
			
			//
			
			CATMenuModel toolbar = table.getToolbar();
			
			//
			
			CATSetting prefs = table._internalGetPrefsRepo();
			if (prefs == null) prefs = new CATSetting(iDialog.getSession().getEnv(), false);
			
			//
			
			int minHeight = CATJDialogPrefs.getMinimumHeight(prefs, table, model);
			
			int maxLines = model.getKeyCount();
			
			//
			
			int nbpagekeys = (maxLines >= 0) ? System.Math.Min(minHeight, maxLines) : minHeight;
			
			// nbpagekeys body lines plus the header. With 10 lines at 16 px and an 18 px header,
			// this is 178 before the extras.
			int pheight = nbpagekeys * size.h;
			
			pheight += size2.h;
			
			if (custoDone) pheight += size2.h;		// customization toolbar is in table dialog area
			
			//
			
			bool titleBar = (toolbar == null && !custodone) ? false : true;
			
			if (titleBar) pheight += size3.h;
			
			//
			
			bool exists_horiz_bar = (maxLines > 0 && (table.getFirstLine() > 0 || nbpagekeys < maxLines)) ? true : false;
			
			// Paging forces the toolbar bar. Here, unlike render, the key count must be positive
			// for paging to be assumed.
			if (exists_horiz_bar && !titleBar)
			{
				titleBar = true;
				if (nbpagekeys > minHeight) nbpagekeys += -1;
			}
			
			//
			
			int nbCols = model.getColumnCount();
			
			int totalwidth = 0;
			
			// requested width in pixels
			for (int i = 0; i < nbCols; i++)
			{
				// Zero widths count as 2 characters and fixed widths as their absolute value. For
				// example, 10, -5 and 0 sum to 17.
				int w = model.getColumnWidth(i);
				if (w == 0) w = 2;
				else if (w < 0) w = -w;
				totalwidth += w;
			}
			
			// The table's minimum width, in characters, sets a floor. 17 characters at 7 px gives
			// 119 px.
			totalwidth = System.Math.Max(totalwidth, table.getMinWidth());
			
			//
			
			int pwidth = size.w * totalwidth;
			
			//
			
			return new CATSize(pwidth, pheight);
		}
		
		public virtual CATKeyTableModel getDataCachingModel(CATTable iTable)
		{
			if (!CATHTMLUtilities.useDataCaching()) return null;
			
			string data = CATHTMLUtilities.getDataCaching(iTable);
			
			if (data == null) return null;
			
			// The cached model is looked up by path alone. Its state is not compared with data.
			CATTable_html.TableDataCachingModel modeL = (CATTable_html.TableDataCachingModel)iTable.getSession().getVolatileProperty(iTable.getPath() + "@DataCachingModel");
			
			if (modeL == null)
			{
				modeL = new CATTable_html.TableDataCachingModel(iTable.getKeyModel(), data);
				
				 iTable.getSession().setVolatileProperty(iTable.getPath() + "@DataCachingModel", modeL);
			}
			
			return modeL;
		}
		
		/// <summary>
		/// Image generator callback. "Header" paints the header background skin over the whole
		/// size. Any other first argument draws iArgs[1] as text, using the Table.&lt;arg&gt; skin,
		/// font and color.
		/// </summary>
		public virtual void drawImage(com.quavanex.catjdialog.theme.CATTheme iTheme, com.quavanex.catjdialog.theme.CATIGraphicContext iGC, CATSize iSize, string[] iArgs)
		{
			if (iArgs[0].Equals("Header"))
			{
				com.quavanex.catjdialog.theme.CATSkin skin = iTheme.getSkin("Table.Header.Background");
				
				skin.paint(iGC, 0, 0, iSize.w, iSize.h);
			}
			else CATDrawServlet.drawText(iGC, iTheme.getSkin("Table." + iArgs[0] + ".Background"), iTheme.getFont("Table." + iArgs[0] + ".Font"), iTheme.getColor("Table." + iArgs[0] + ".Text"), iArgs[1], iSize);
		}

		/// <summary>
		/// Size counterpart of drawImage. Header images use the skin's preferred size, and text
		/// images are measured with the Table.Toolbar.&lt;arg&gt; skin and font.
		/// </summary>
		public virtual CATSize getImageSize(com.quavanex.catjdialog.theme.CATTheme iTheme, string[] iArgs)
		{
			if (iArgs[0].Equals("Header"))
			{
				com.quavanex.catjdialog.theme.CATSkin skin = iTheme.getSkin("Table.Header.Background");
				
				return skin.getPreferredSize();
			}
			
			// render sizes the buttons with "Normal" but asks for images with "Toolbar.Normal" and
			// "Toolbar.Highlight". Once drawImage adds its "Table." prefix, the theme keys line up
			// under Table.Toolbar.
			return CATDrawServlet.getTextSize(iTheme.getSkin("Table.Toolbar." + iArgs[0] + ".Background"), iTheme.getFont("Table.Toolbar." + iArgs[0] + ".Font"), iArgs[1]);
		}
		
		public virtual string getName()
		{
			return "TT";
		}
			
		/// <summary>
		/// Defines the icon URIs and JS-escaped help texts used by the filter popup. It writes them
		/// once per document under the FilterInit key.
		/// </summary>
		private void writeFilterInitScript(CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjsystem.CATSession iSession, CATHTMLRenderer iRenderer)
		{
			if(iDocumentWriter.isScriptWritten("FilterInit"))
				return ;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("<script language=Javascript>\n");
			sb.Append("var JdgTable_Filter_OK_URI = \"" + iRenderer.getIconURI("jdgfilter_ok.gif") + "\";\n");
			sb.Append("var JdgTable_Filter_DELETE_URI = \"" + iRenderer.getIconURI("jdgfilter_delete.gif") + "\";\n");
			sb.Append("var JdgTable_Filter_ADV_URI = \"" + iRenderer.getIconURI("jdgfilter_adv.gif") + "\";\n");
			sb.Append("var JdgTable_Filter_OK_ALT = \"");
			sb.Append(CATUtilities.encodeToJsString(iSession.getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Filter.Ok.Help")));
			sb.Append("\";\n");
			sb.Append("var JdgTable_Filter_DELETE_ALT = \"");
			sb.Append(CATUtilities.encodeToJsString(iSession.getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Filter.Delete.Help")));
			sb.Append("\";\n");
			sb.Append("var JdgTable_Filter_ADV_ALT = \"");
			sb.Append(CATUtilities.encodeToJsString(iSession.getMessageCatalog().get(TABLE_CUSTO_CATALOG, "Filter.Adv.Help")));
			sb.Append("\";\n");
			sb.Append("</script>\n");
			
			iDocumentWriter.writeScript("FilterInit", sb.ToString());
		}
		
		/// <summary>
		/// An empty script marks RollInit as written, so the drag-over handler that accepts roll
		/// drops is added only once per document.
		/// </summary>
		private void writeRollInitScript(CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjsystem.CATSession iSession, CATHTMLRenderer iRenderer)
		{
			if (iDocumentWriter.isScriptWritten("RollInit"))
				return ;
			
			iDocumentWriter.writeScript("RollInit", "");
			
			iDocumentWriter.addBodyEventHandler("onDragOver", "acceptDropFromRoll();");
		}
			
		/// <summary>
		/// Menu context for an item. The encoded ID is passed to decodeCell.
		/// </summary>
		public virtual object getMenuContext(CATDialog iDialog, string iEncodedItemID)
		{
			return decodeCell(iEncodedItemID);
		}


		/// <summary>
		/// Builds client scripts for table toolbar items, so each command is posted to the table
		/// rather than run as a plain menu action.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATHTMLUtilities+ScriptRenderer;")]
		public class TableToolbarScriptRenderer : CATHTMLUtilities.ScriptRenderer
		{
			private string _htmlName;
			private string _id;
			public TableToolbarScriptRenderer(string iHtmlName, string iID)
			{
				{
					_htmlName = iHtmlName;
					_id = iID;
				}
			}
			/// <summary>
			/// Produces tableAction('&lt;table&gt;','ToolbarCommand/&lt;item&gt;','&lt;id&gt;').
			/// render passes the form name as the id.
			/// </summary>
			public virtual string getScript(string iMenuItem)
			{
				return "tableAction('" + this._htmlName + "','ToolbarCommand/" + iMenuItem + "','" + this._id + "');";
			}

		} // End of class CATTable_html.TableToolbarScriptRenderer

		/// <summary>
		/// Read-only key-table model rebuilt from a serialized snapshot. Column and cell queries
		/// are answered from the parsed data, and queries for keys outside the snapshot fall back
		/// to the wrapped live model. Parsing happens once, in the constructor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATTable_html+TableDataCaching;")]
		public class TableDataCachingModel : CATKeyTableModel, CATTable_html.TableDataCaching
		{
			private int _truncPolicy;
			private string _state;
			private char[] chars;
			/// <summary>
			/// Read cursor into chars. Every reader advances it past the value's ';' terminator, so
			/// the readers must be called in serialization order.
			/// </summary>
			private int idx = 0;

			private CATKeyTableModel _model;

			private System.Text.StringBuilder sb = new System.Text.StringBuilder();

			/// <summary>
			/// Maps a model column index to its position among the displayed columns in _cols and
			/// in each row's cell array.
			/// </summary>
			private int[] _col2dispIdx;

			private class Column  
			{
				public int align;
				public int width;
				public string title;
				public bool sortable;
			}

			private Column[] _cols;

			private int _keyCount;

			private string[] _keys;

			private class Cell  
			{
				public int type;
				public int level;
				public string text;
				public string image;
				public bool enable;
				public bool state;
				public string link;
			}

			/// <summary>
			/// Maps each snapshot key to its Cell array, indexed by display position.
			/// </summary>
			private java.util.Hashtable _key2Cells;

			//

			public TableDataCachingModel(CATKeyTableModel iModel, string iState)
			{
				// The wrapped model serves keys beyond the snapshot and any key without stored
				// cells.
				_model = iModel;
				_state = iState;
				
				// The state is copied into a char array for index-based parsing by the read
				// methods.
				chars = new char[_state.Length];
				_state.CopyTo(0, chars, 0, _state.Length);
				
				this.unserialize();
			}

			public virtual string getState()
			{
				return _state;
			}
			
			/// <summary>
			/// Reads up to the next unescaped ';'. \q becomes a single quote, \n, \r and \t become
			/// control characters, and any other escaped character stands for itself. For example,
			/// a\;b; reads as a;b.
			/// </summary>
			private string readString()
			{
				sb.Length = 0;
				
				//
				
				while (true)
				{
					char c = chars[idx++];
					
					if (c == ';') return sb.ToString();
					
					if (c == '\\')
					{
						c = chars[idx++];
						
						if (c == 'q') sb.Append('\'');
						else if (c == 'n') sb.Append('\n');
						else if (c == 'r') sb.Append('\r');
						else if (c == 't') sb.Append('\t');
						else sb.Append(c);
					}
					else sb.Append(c);
				}
			}
			
			/// <summary>
			/// Reads 'T' or 'F' and skips the ';' after it. Any other character reads as false.
			/// </summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "CATJdgHTML.CATTable_html.#readBoolean()", Justification = "No localization this is parsing DataCachingModel")]
			private bool readBoolean()
			{
				char c = chars[idx++];
				
				idx++;
				return (c == 'T') ? true : false;
			}
			
			/// <summary>
			/// Parses an optional sign and decimal digits up to ';'. For example, -12; gives -12.
			/// No overflow check is made.
			/// </summary>
			private int readInt()
			{
				int i = 0;
				bool positif = true;
				
				char c = chars[idx];
				if (c == '+') idx++;
				else if (c == '-')
				{
					positif = false;
					idx++;
				}
				
				//
				
				while (true)
				{
					c = chars[idx++];
					
					if (c == ';') return (!positif) ? -i : i;
					i = i * 10 + c - '0';
				}
			}
			
			/// <summary>
			/// Reads the snapshot in the same order the serializer wrote it: policy, column counts,
			/// column descriptors, key count, first line, row keys, then the cells row by row.
			/// </summary>
			private void unserialize()
			{
				_truncPolicy = this.readInt();
				
				int nbCols = this.readInt();
				int nbDisplayedCols = this.readInt();
				
				//
				
				_col2dispIdx = new int[nbCols];
				
				_cols = new Column[nbDisplayedCols];
				
				//
				
				for (int i = 0; i < nbDisplayedCols; i++)
				{
					// Each descriptor starts with its model column index, which fills the reverse
					// lookup from that column to display position i.
					_col2dispIdx[this.readInt()] = i;
					
					_cols[i] = new Column();
					_cols[i].title = this.readString();
					_cols[i].sortable = this.readBoolean();
					_cols[i].align = this.readInt();
					_cols[i].width = this.readInt();
				}
				
				// The stored key count may be negative, as in the live model.
				_keyCount = this.readInt();
				
				// The first line is read to advance the cursor. Rows are always stored from index
				// 0 of _keys.
				int firstLine = this.readInt();
				int nbRows = this.readInt();
				
				_keys = new string[nbRows];
				for (int i = 0; i < nbRows; i++)
				{
					_keys[i] = this.readString();
				}
				
				//
				
				_key2Cells = new java.util.Hashtable();
				
				for (int i = 0; i < nbRows; i++)
				{
					Cell[] cells = new Cell[nbDisplayedCols];
					
					for (int j = 0; j < nbDisplayedCols; j++)
					{
						cells[j] = new Cell();
						
						cells[j].type = this.readInt();
						cells[j].level = this.readInt();
						cells[j].text = this.readString();
						
						//
						
						if ((cells[j].type & CATKeyTableModel.CELL_PIX) != 0) cells[j].image = this.readString();
						
						// The optional fields are read only when their type bits are set, matching
						// the conditional calls in render.
						if ((cells[j].type & CATKeyTableModel.CELL_CHECKBOX) != 0  || (cells[j].type & CATKeyTableModel.CELL_RADIO) != 0)
						{
							cells[j].enable = this.readBoolean();
							cells[j].state = this.readBoolean();
						}
						
						if ((cells[j].type & CATKeyTableModel.CELL_LINK) != 0) cells[j].link = this.readString();
					}
					
					// A key repeated within the snapshot keeps only its last row of cells.
					_key2Cells.put(_keys[i], cells);
				}
			}
			
			/// <summary>
			/// Column queries take model column indexes and are resolved through _col2dispIdx.
			/// </summary>
			private Column getColumnDesc(int iCol)
			{
				return _cols[_col2dispIdx[iCol]];
			}
			
			/// <summary>
			/// Keys in the snapshot return their stored cell. Other keys get a Cell built from the
			/// wrapped model on each call; it is not cached.
			/// </summary>
			private Cell getCellDesc(string iKey, int iCol)
			{
				object arr = _key2Cells.get(iKey);
				
				if (arr == null)
				{
					Cell c = new Cell();
					c.type = _model.getType(iKey, iCol);
					c.level = _model.getLevel(iKey, iCol);
					c.text = _model.getCell(iKey, iCol);
					if ((c.type & CATKeyTableModel.CELL_PIX) != 0) c.image = _model.getImage(iKey, iCol);
					if ((c.type & CATKeyTableModel.CELL_CHECKBOX) != 0 || (c.type & CATKeyTableModel.CELL_RADIO) != 0)
					{
						c.enable = _model.getEnable(iKey, iCol);
						c.state = _model.getState(iKey, iCol);
					}
					if ((c.type & CATKeyTableModel.CELL_LINK) != 0) c.link = _model.getLink(iKey, iCol);
					return c;
				}
				
				Cell[] cells = (Cell[]) arr;
				
				return cells[_col2dispIdx[iCol]];
			}
			
			/// <summary>
			/// Reports the total column count of the rendered table, not only the displayed ones.
			/// </summary>
			public override int getColumnCount()
			{
				return _col2dispIdx.Length;
			}
			
			public override string getColumnTitle(int iColumn)
			{
				return this.getColumnDesc(iColumn).title;
			}
			
			public override int getColumnWidth(int iColumn)
			{
				return this.getColumnDesc(iColumn).width;
			}
			
			public override bool isColumnSortable(int iColumn)
			{
				return this.getColumnDesc(iColumn).sortable;
			}
			
			public override int getColumnAlignment(int iColumn)
			{
				return this.getColumnDesc(iColumn).align;
			}
			
			public override string getTablePrefsRepository(CATTable iTable)
			{
				
				return _model.getTablePrefsRepository(iTable);
			}
			
			public override int getKeyCount()
			{
				return _keyCount;
			}
			
			/// <summary>
			/// Fills oKeys from the snapshot rows starting at index 0. When more keys are asked for
			/// than were stored, the rest comes from the wrapped model, starting at iOffset plus
			/// the stored count.
			/// </summary>
			public override void getKeys(int iOffset, string[] oKeys)
			{
				if (oKeys.Length > _keys.Length)
				{
					System.Console.Out.WriteLine("Requesting more keys than in the state");
					
					System.Array.Copy(_keys, 0, oKeys, 0, _keys.Length);
					
					string[] keys = new string[oKeys.Length - _keys.Length];
					
					_model.getKeys(iOffset + _keys.Length, keys);
					
					System.Array.Copy(keys, 0, oKeys, _keys.Length, keys.Length);
				}
				else
					System.Array.Copy(_keys, 0, oKeys, 0, oKeys.Length);
			}
			
			public override string getCell(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).text;
			}
			
			public override int getLevel(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).level;
			}
			
			public override int getType(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).type;
			}
			
			public override bool getState(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).state;
			}
			
			/// <summary>
			/// The snapshot holds no three-state value, so this always returns 0.
			/// </summary>
			public override int get3State(string iKey, int iColumn)
			{
				return 0;
			}
			
			public override string getImage(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).image;
			}
			
			public override string getLink(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).link;
			}
			
			public override bool getEnable(string iKey, int iColumn)
			{
				return this.getCellDesc(iKey, iColumn).enable;
			}
			
			/// <summary>
			/// Returns the truncate policy that was in effect when the snapshot was taken.
			/// </summary>
			public override int getCellTruncatePolicy(CATTable iTable)
			{
				return _truncPolicy;
			}			

		} // End of class CATTable_html.TableDataCachingModel 

		//
		
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATTable_html+TableDataCaching;")]
		public class TableDataCachingSerializer : CATTable_html.TableDataCaching
		{
			/// <summary>
			/// Builds the snapshot string from render's calls. Every value ends with ';'. The
			/// string and the ';' and '\' characters inside values are escaped as readString
			/// expects.
			/// </summary>
			private System.Text.StringBuilder sb;

			public TableDataCachingSerializer()
				: base()
			{
				sb = new System.Text.StringBuilder(100);
			}
			
			public virtual string getState()
			{
				return sb.ToString();
			}
			
			/// <summary>
			/// Null becomes an empty value. A single quote is written as \q, so the state can sit
			/// inside quoted script strings.
			/// </summary>
			private void append(string iData)
			{
				if(iData == null) iData = "";

				for (int i = 0; i < iData.Length; i++)
				{
					char c = iData[i];
					
					if (c == '\'') sb.Append("\\q");
					else
					if (c == '\n') sb.Append("\\n");
					else
					if (c == '\r') sb.Append("\\r");
					else
					if (c == '\t') sb.Append("\\t");
					else
					if (c == ';' || c == '\\')
					{
						sb.Append('\\');
						sb.Append(c);
					}
					else
					sb.Append(c);
				}
				
				sb.Append(';');
			}
			
			/// <summary>
			/// Integers are written in decimal, for example -12;, which is what readInt expects.
			/// </summary>
			private void append(int iData)
			{
				sb.Append(com.ms.vjsharp.lang.StringImpl.valueOf(iData));
				sb.Append(';');
			}
			
			/// <summary>
			/// Booleans are written as T; or F;, which is what readBoolean expects.
			/// </summary>
			private void append(bool iData)
			{
				sb.Append(iData?'T':'F');
				sb.Append(';');
			}
			
			public virtual void setTruncatePolicy(int iPolicy)
			{
				this.append(iPolicy);
			}
			
			/// <summary>
			/// Must come right after the truncate policy and before any addColumn call.
			/// </summary>
			public virtual void setNbCols(int nbCols, int nbDisplayedCols)
			{
				this.append(nbCols);
				this.append(nbDisplayedCols);
			}
			
			/// <summary>
			/// Called once per displayed column, in display order.
			/// </summary>
			public virtual void addColumn(int iCol, string iTitle, bool iSortable, int iAlignment, int iWidthsInChars)
			{
				this.append(iCol);
				this.append(iTitle);
				this.append(iSortable);
				this.append(iAlignment);
				this.append(iWidthsInChars);
			}
			
			public virtual void setKeyCount(int nbKeys)
			{
				this.append(nbKeys);
			}
			
			/// <summary>
			/// Writes the first line, the row count and each key. Each row key is later expected to
			/// have its cells added, one per displayed column.
			/// </summary>
			public virtual void setRows(int iStart, string[] iKeys)
			{
				this.append(iStart);
				this.append(iKeys.Length);
				
				for (int i = 0; i < iKeys.Length; i++)
				{
					this.append(iKeys[i]);
				}
			}
			
			/// <summary>
			/// Must be followed by the optional image, check or radio, and link values that the
			/// type bits call for.
			/// </summary>
			public virtual void addCell(int iType, int iLevel, string iText)
			{
				this.append(iType);
				this.append(iLevel);
				this.append(iText);
			}
			
			/// <summary>
			/// Written for CELL_PIX cells, even when the image is null.
			/// </summary>
			public virtual void setCellImage(string img)
			{
				this.append(img);
			}
			
			/// <summary>
			/// Both the checkbox and the radio write enable then state, so unserialize reads them
			/// the same way.
			/// </summary>
			public virtual void setCellCheck(bool iEnable, bool iState)
			{
				this.append(iEnable);
				this.append(iState);
			}
			
			public virtual void setCellRadio(bool iEnable, bool iState)
			{
				this.append(iEnable);
				this.append(iState);
			}
			
			/// <summary>
			/// Written for CELL_LINK cells, even when the text is empty, to keep the stream
			/// aligned.
			/// </summary>
			public virtual void setCellLink(string link)
			{
				this.append(link);
			}
			
		} // End of class CATTable_html.TableDataCachingSerializer 

		//

		[com.ms.vjsharp.cor.JavaFlags(1544)]
		[com.ms.vjsharp.cor.JavaInterface]
		public interface TableDataCaching
		{
			/// <summary>
			/// The string stored as the table's data-caching state at the end of render.
			/// </summary>
			string getState();
		}

	} // End of class CATTable_html

} // com.quavanex.catjdialog.catjdghtml // End of file 
