using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.Tabs
{
	/// <summary>
	/// A set of tabs. In tabs mode one strip of tab links sits above the panels and only the chosen
	/// tab's panel shows; in panels mode each tab's panel has its own strip with the tab's title
	/// and links that jump to the other panels.
	/// </summary>
	[ParseChildren(true, "Tabs"), PersistChildren(false)]
	public class TabSet : WebControl, INamingContainer
	{
		private TableCell allTableCell = new TableCell();
		private TabStrip mainTabStrip = new TabStrip();
		private TabCollection tabs;
		private ITemplate tabLinkTemplate;
		private ITemplate currTabTemplate;
		private Style tabStripStyle = new Style();

		public TabSet() : base(HtmlTextWriterTag.Table)
		{
			mainTabStrip.ID = "MainTabStrip";
			mainTabStrip.TabSet = this;
			mainTabStrip.CurrTabIndex = -1;
			allTableCell.Controls.Add(mainTabStrip);
			TableRow row = new TableRow();
			row.Cells.Add(allTableCell);
			Controls.Add(row);
			tabs = new TabCollection(this, allTableCell, mainTabStrip);
		}

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public TabCollection Tabs
		{
			get { return tabs; }
		}

		public TabsViewMode TabsViewMode
		{
			get { return ViewState["TabsViewMode"] == null ? TabsViewMode.tvmTabs : (TabsViewMode)ViewState["TabsViewMode"]; }
			set { ViewState["TabsViewMode"] = value; tabs.TabsViewMode = value; }
		}

		public Style TabStripStyle
		{
			get { return tabStripStyle; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TabLinkTemplateContainer))]
		public ITemplate TabLinkTemplate
		{
			get { return tabLinkTemplate; }
			set { tabLinkTemplate = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CurrTabTemplateContainer))]
		public ITemplate CurrTabTemplate
		{
			get { return currTabTemplate; }
			set { currTabTemplate = value; }
		}

		/// <summary>Index of the tab shown in tabs mode.</summary>
		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < tabs.Count; i++)
				{
					if (tabs[i].Expanded) return i;
				}
				return -1;
			}
			set
			{
				for (int i = 0; i < tabs.Count; i++)
				{
					tabs[i].Expanded = i == value;
				}
			}
		}

		internal void SyncTabStripStyles(TabStrip tabStrip)
		{
			tabStrip.ControlStyle.CopyFrom(tabStripStyle);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (TabsViewMode == TabsViewMode.tvmTabs)
			{
				tabs.OnlyOneOpen = true;
				if (SelectedIndex == -1 && tabs.Count > 0) tabs[0].Expanded = true;
			}
			tabs.ReSetTabsControls();
		}
	}

	/// <summary>One tab: its title and the controls of its panel.</summary>
	public class Tab : WebControl
	{
		private TabStrip relatedTabStrip;

		public event EventHandler TabExpanded;

		public Tab() : base(HtmlTextWriterTag.Div)
		{
		}

		public string TabText
		{
			get { return (string)ViewState["TabText"] ?? String.Empty; }
			set { ViewState["TabText"] = value; }
		}

		public bool Expanded
		{
			get { return ViewState["Expanded"] == null || (bool)ViewState["Expanded"]; }
			set
			{
				ViewState["Expanded"] = value;
				if (value && TabExpanded != null) TabExpanded(this, EventArgs.Empty);
			}
		}

		/// <summary>Whether the tab is shown at all: its own setting, whether or not its panel is expanded.</summary>
		public override bool Visible
		{
			get { return ViewState["TabVisible"] == null || (bool)ViewState["TabVisible"]; }
			set { ViewState["TabVisible"] = value; base.Visible = value; }
		}

		internal TabStrip RelatedTabStrip
		{
			get { return relatedTabStrip; }
			set { relatedTabStrip = value; }
		}
	}

	/// <summary>A strip of tab links; CurrTabIndex is the tab it heads (-1: the strip of all tabs).</summary>
	public class TabStrip : WebControl, INamingContainer, IPostBackEventHandler
	{
		private TabSet tabSet;
		private ArrayList tabStripsPrefixIDs = new ArrayList();

		public TabStrip() : base(HtmlTextWriterTag.Div)
		{
		}

		internal TabSet TabSet
		{
			get { return tabSet; }
			set { tabSet = value; }
		}

		public int CurrTabIndex
		{
			get { return ViewState["CurrTabIndex"] == null ? -1 : (int)ViewState["CurrTabIndex"]; }
			set { ViewState["CurrTabIndex"] = value; }
		}

		internal ArrayList TabStripsPrefixIDs
		{
			get { return tabStripsPrefixIDs; }
			set { tabStripsPrefixIDs = value; }
		}

		/// <summary>Makes the strip's links: the current tab as its title, the others as links to them.</summary>
		internal void Build()
		{
			Controls.Clear();
			TabCollection tabs = tabSet.Tabs;
			bool tabsMode = tabSet.TabsViewMode == TabsViewMode.tvmTabs;
			for (int i = 0; i < tabs.Count; i++)
			{
				Tab tab = tabs[i];
				if (!tab.Visible) continue;
				bool current = i == CurrTabIndex || (tabsMode && tab.Expanded);
				BaseTabTemplateContainer container = current ? new CurrTabTemplateContainer() : new TabLinkTemplateContainer();
				container.ID = tabs.GetLableIdByTabIndex(i);
				container.TabText = tab.TabText;
				container.ControlId = tab.ClientID;
				ITemplate template = current ? tabSet.CurrTabTemplate : tabSet.TabLinkTemplate;
				if (template != null)
				{
					template.InstantiateIn(container);
				}
				else if (current)
				{
					container.Controls.Add(new LiteralControl("<b>" + HttpUtility.HtmlEncode(tab.TabText) + "</b> "));
				}
				else if (tabsMode)
				{
					container.NavigateUrl = "javascript:" + Page.ClientScript.GetPostBackEventReference(this, i.ToString());
					container.Controls.Add(new LiteralControl("<a href=\"" + container.NavigateUrl + "\">" + HttpUtility.HtmlEncode(tab.TabText) + "</a> "));
				}
				else
				{
					container.NavigateUrl = "#" + tabs.GetLableRefByTabIndex(i);
					container.Controls.Add(new LiteralControl("<a href=\"" + container.NavigateUrl + "\">" + HttpUtility.HtmlEncode(tab.TabText) + "</a> "));
				}
				Controls.Add(container);
				if (current && !tabsMode)
				{
					container.Controls.AddAt(0, new LiteralControl("<a name=\"" + ClientID + "_" + container.ID + "\"></a>"));
				}
			}
		}

		/// <summary>A tab link clicked in tabs mode: that tab shows.</summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			tabSet.SelectedIndex = int.Parse(eventArgument);
		}
	}
}
