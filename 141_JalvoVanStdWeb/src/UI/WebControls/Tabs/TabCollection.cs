/*
 * Keeps an ordered list of tabs in step with the web controls that render them. Each inserted tab
 * gets its own container panel and tab strip, both added to the shared table cell with the strip
 * directly before the panel. The list of panels is indexed like the tabs, and each strip records
 * the index of its tab, so inserts and removals shift those indexes. After structural changes
 * every strip and the main strip are given one shared list of strip client IDs. ReSetTabsControls
 * then builds or hides the strips and sets each panel's visibility from its tab's Expanded flag.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design;



namespace JalvoVan.Std.Web.UI.WebControls.Tabs
{
	public class TabCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Holds one strip per tab, and the order is not the tab order, so a strip's tab is found
		/// through its CurrTabIndex.
		/// </summary>
		private ArrayList tabStrips = new ArrayList();
		/// <summary>
		/// One panel per tab, at the same index as the tab.
		/// </summary>
		private ArrayList tabsContainers = new ArrayList();
		private TabsViewMode tabsViewMode = TabsViewMode.tvmPanels;
		private WebControl allTableCell;
		private TabSet tabSet;
		/// <summary>
		/// Only the internal constructor sets this, so it is null when the collection is built by
		/// either public constructor.
		/// </summary>
		private TabStrip mainTabStrip;
		private bool onlyOneOpen = false;
		private ArrayList tabStripsPrefixIDs;


		/// <summary>
		/// Each strip is rebuilt in panel mode or when it has no tab (-1), and is hidden otherwise.
		/// If the tab's Visible differs from its panel's, the tab's value wins for the strip.
		/// Panels take their visibility from Expanded.
		/// </summary>
		internal void ReSetTabsControls()
		{
			for (int i = 0; i < tabStrips.Count; i++)
			{
				TabStrip tabStrip = (TabStrip) tabStrips[i];
				tabSet.SyncTabStripStyles(tabStrip);
				if (tabSet.TabsViewMode == TabsViewMode.tvmPanels || tabStrip.CurrTabIndex == -1)
				{
					tabStrip.Build();
				}
				else
				{
					tabStrip.Visible = false;
				}
				if (tabStrip.CurrTabIndex != -1 && this[tabStrip.CurrTabIndex].Visible != (tabsContainers[tabStrip.CurrTabIndex] as Panel).Visible)
				{
					tabStrip.Visible = this[tabStrip.CurrTabIndex].Visible;
				}
			}
			tabSet.SyncTabStripStyles(mainTabStrip);
			mainTabStrip.Build();
			for (int i = 0; i < Count; i ++)
			{
				(tabsContainers[i] as Panel).Visible = this[i].Expanded;
			}
		}


		/// <summary>
		/// Builds a new list of client IDs in tabStrips order and hands that same list to every
		/// strip and the main strip. GetLableRefByTabIndex relies on it matching tabStrips position
		/// by position.
		/// </summary>
		private void FixTabStripPreFix()
		{
			tabStripsPrefixIDs = new ArrayList();
			for (int i = 0; i < tabStrips.Count; i++)
			{
				tabStripsPrefixIDs.Add((tabStrips[i] as TabStrip).ClientID);
			}
			for (int i = 0; i < tabStrips.Count; i++)
			{
				(tabStrips[i] as TabStrip).TabStripsPrefixIDs = tabStripsPrefixIDs;
			}
			if (mainTabStrip != null)
			{
				mainTabStrip.TabStripsPrefixIDs = tabStripsPrefixIDs;
			}
		}


		/// <summary>
		/// Setting this to true right away collapses every expanded tab after the first one.
		/// </summary>
		public bool OnlyOneOpen
		{
			get {return onlyOneOpen;}
			set 
			{
				onlyOneOpen = value;
				if (onlyOneOpen)
				{
					MakeOneOpen();
				}
			}
		}

		/// <summary>
		/// Keeps the first expanded tab and collapses each tab after it, for example Expanded flags
		/// [F,T,T] become [F,T,F].
		/// </summary>
		private void MakeOneOpen()
		{
			bool lastOpen = false;
			for (int i = 0; i < Count; i++)
			{
				if (lastOpen)
				{
					this[i].Expanded = false;
				}
				else
				{
					lastOpen = this[i].Expanded;
				}
			}
		}

		/// <summary>
		/// Insert subscribes this handler to every tab, and when only one tab may be open it
		/// collapses all tabs except the sender.
		/// </summary>
		private void OnTabExpanded(object sender, EventArgs e)
		{
			if (OnlyOneOpen)
			{
				Tab tab = (Tab) sender;
				for (int i = 0; i < Count; i++)
				{
					if (this[i] != tab)
					{
						this[i].Expanded = false;
					}
				}
			}
		}

		protected override void OnClearComplete()
		{
			tabsContainers.Clear();
			tabStrips.Clear();
			allTableCell.Controls.Clear();
		}

		/// <summary>
		/// The ID is set after the tab is added and uses the new count, so the first tab added to
		/// an empty collection gets "TSP1".
		/// </summary>
		public Tab Add(string tabText)
		{
			Tab newTab = new Tab();
			Add(newTab);
			newTab.TabText = tabText;
			newTab.ID = "TSP" + this.Count.ToString();
			return newTab;
		}

		/// <summary>
		/// Appends at the end, so Count - 1 is the index of the new tab.
		/// </summary>
		public int Add(Tab newTab)
		{
			this.Insert(Count, newTab);
			return Count - 1;
		}

		internal TabCollection(TabSet tabSet, TableCell allTableCell
			, TabStrip firstTabStrip)
		{
			this.allTableCell = allTableCell;
			this.tabSet = tabSet;
			this.mainTabStrip = firstTabStrip;
		}

		public TabCollection(TabSet tabSet, TableCell allTableCell, TabCollection value)
		{
			this.allTableCell = allTableCell;
			this.tabSet = tabSet;
			AddRange(value);
		}

		public TabCollection(TabSet tabSet, TableCell allTableCell, Tab[] value)
		{
			this.allTableCell = allTableCell;
			this.tabSet = tabSet;
			AddRange(value);
		}

		public void AddRange(Tab[] value) 
		{
			for (int i = 0; i < value.Length; i++)
			{
				Add(value[i]);
			}
		}

		public void AddRange(TabCollection value) 
		{
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}


		public void CopyTo(Tab[] array, int index) 
		{
			List.CopyTo(array, index);
		}  

		protected override void OnSetComplete(int index, object oldValue,
												object newValue)
		{
			throw new Exception("Set is not implemented");
		}

		public Tab this[int index]
		{
			get
			{
				return ((Tab)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		public bool Contains(Tab Tab)
		{
			return List.Contains(Tab);
		}

		public int IndexOf(Tab Tab)
		{
			return List.IndexOf(Tab);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Tab tab = (Tab) value;
			// Creates the tab's panel. Its ID uses the insert index, so P2 is the panel for the
			// tab inserted at 2.
			Panel tabContainer = new Panel();
			tabContainer.Width = Unit.Percentage(100);
			tabContainer.ID = "P"+ index.ToString();
			tabsContainers.Insert(index, tabContainer);
			// The strips of the tabs from this index on move up by one.
			foreach (TabStrip strip in tabStrips)
			{
				if (strip.CurrTabIndex >= index)
				{
					strip.CurrTabIndex++;
				}
			}
			// The strip is added to the cell just before its panel, and InternalRemove depends on
			// that order.
			TabStrip tabStrip = new TabStrip();
			tabStrip.ID = "TabStrip" + index.ToString();
			this.allTableCell.Controls.Add(tabStrip);
			tabStrip.TabSet = this.tabSet;
			tabStrip.CurrTabIndex = index;
			tab.RelatedTabStrip = tabStrip;
			tabContainer.Controls.Add(tab);
			allTableCell.Controls.Add(tabContainer);
			int	tabStripIndex;
			// The new strip goes in front of the last strip, or at position 0 when none exist.
			// With three strips it lands at position 2.
			if (tabStrips.Count == 0)
			{
				tabStripIndex = 0;
			}
			else
			{
				tabStripIndex = tabStrips.Count - 1;
			}
			tabStrips.Insert(tabStripIndex, tabStrip);
			FixTabStripPreFix();
		}

		public void Insert(int index, Tab tab)
		{
			// The handler is attached before the list insert, so OnlyOneOpen applies from the
			// moment the tab is added.
			tab.TabExpanded += new EventHandler(OnTabExpanded);
			List.Insert(index, tab);
		}

		public TabEnumerator GetEnumerator()
		{
			return new TabEnumerator(this);
		}

		protected override void OnRemove(int index, object value)
		{
			InternalRemove(index);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
		}

		/// <summary>
		/// A negative index returns with no change. The strip is found as the control just before
		/// the tab's panel in the cell.
		/// </summary>
		public void InternalRemove(int index)
		{
			if (index < 0)
			{
				return;
			}
			Panel tabContainer = (Panel) tabsContainers[index];
			// Each strip is added to the cell directly before its panel.
			TabStrip tabStrip = (TabStrip) allTableCell.Controls[allTableCell.Controls.IndexOf(tabContainer) - 1];
			allTableCell.Controls.Remove(tabContainer);
			allTableCell.Controls.Remove(tabStrip);
			tabsContainers.RemoveAt(index);
			tabStrips.Remove(tabStrip);
			// The strips of the tabs after the removed one move down by one.
			foreach (TabStrip strip in tabStrips)
			{
				if (strip.CurrTabIndex > index)
				{
					strip.CurrTabIndex--;
				}
			}
			FixTabStripPreFix();
		}

		public void Remove(Tab Tab)
		{
			RemoveAt(IndexOf(Tab));
		}

		public string GetLableIdByTabIndex(int tabIndex)
		{
			return "TabLable" + tabIndex.ToString();
		}

		/// <summary>
		/// Refreshes the client-ID list, then returns that strip's client ID followed by
		/// "_TabLable" and the index, for example "&lt;id&gt;_TabLable2". Returns null when no
		/// strip points to the tab.
		/// </summary>
		public string GetLableRefByTabIndex(int tabIndex)
		{
			FixTabStripPreFix();
			for (int i = 0; i < tabStrips.Count; i++)
			{
				if (((TabStrip) tabStrips[i]).CurrTabIndex == tabIndex)
				{
					return tabStripsPrefixIDs[i] + "_TabLable" + tabIndex.ToString();
				}
			}
			return null;		
		}

		public TabsViewMode TabsViewMode
		{
			get
			{
				return tabsViewMode;
			}
			set
			{
				tabsViewMode = value;
			}
		}


		/// <summary>
		/// Wraps the base list's enumerator and casts Current to Tab.
		/// </summary>
		public class TabEnumerator : System.Collections.IEnumerator
		{
			private System.Collections.IEnumerator baseEnumerator;
			private System.Collections.IEnumerable temp;

			public TabEnumerator(TabCollection mappings)
			{
				this.temp = mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}
			public Tab Current
			{
				get
				{
					return (Tab)baseEnumerator.Current;
				}
			}
			#region IEnumerator Members

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return baseEnumerator.Current;
				}
			}

			public bool MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				baseEnumerator.Reset();
			}

			void System.Collections.IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}

			#endregion
		}
	}
}
