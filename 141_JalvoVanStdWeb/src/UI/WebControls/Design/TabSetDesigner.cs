/*
 * Supplies the design-surface preview and template editing for a TabSet. CreateChildControls
 * builds or picks the preview through TabSetControl, and OnRender then copies the component's
 * attributes, templates, flags and styles onto that preview. OnRender reads the cached field
 * directly, so it relies on CreateChildControls having run first. The verbs, the editing frame and
 * the get/set template methods all share the same three template names, so a name changed in one
 * place must be changed in all of them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.Tabs;

namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	internal class TabSetDesigner:GenericTemplateDesigner
	{
		/// <summary>
		/// Cached preview instance. It is either a separate demo TabSet or the component itself.
		/// </summary>
		private TabSet tabSet;

		/// <summary>
		/// The preview is chosen only while the field is still null. If the component has no tabs,
		/// a new TabSet with four demo tabs is used; otherwise the component itself is used. Every
		/// later call returns the cached instance.
		/// </summary>
		private TabSet TabSetControl
		{
			get {
				TabSet thisTabSet = ((TabSet)Component);

				if (tabSet ==null || (!(tabSet.Equals(thisTabSet) ) && thisTabSet.Tabs.Count <1))
				{
					if (tabSet ==null)
					{
						tabSet = new TabSet();
						if (thisTabSet.Tabs.Count < 1)
						{
							Tab tab = null;
							tab = tabSet.Tabs.Add("Demo_Tab_1");
							tab = tabSet.Tabs.Add("Demo_Tab_2");
							tab = tabSet.Tabs.Add("Demo_Tab_3");
							// At this point tab holds Demo_Tab_3, so the third demo tab is the one
							// shown collapsed.
							tab.Expanded = false;
							tab = tabSet.Tabs.Add("Demo_Tab_4");
						}
						else
						{
							tabSet = thisTabSet;
						}
					}
				}
				return tabSet;
			}
		}

		protected override Control CreateChildControls()
		{
			try
			{
				// If building the preview throws, the message and any inner message are shown as
				// literal text instead, so the designer still has something to render.
				return TabSetControl;
			}
			catch (Exception ex)
			{
				if (ex.InnerException !=null)
				{
					return new LiteralControl(ex.Message + "  Inner  "+  ex.InnerException.Message );
				}else
				{
					return new LiteralControl(ex.Message + "END");
				}
			}
		}

		protected override void OnRender()
		{
			TabSet thisTabSet = ((TabSet)Component);
			// Because the preview may be a separate instance, everything visible on the component
			// is copied onto it before each render.
			tabSet.CopyBaseAttributes(thisTabSet);
			tabSet.ControlStyle.CopyFrom( thisTabSet.ControlStyle);

			tabSet.TabLinkTemplate = thisTabSet.TabLinkTemplate;
			tabSet.CurrTabTemplate = thisTabSet.CurrTabTemplate;
			tabSet.BackToTopTemplate = thisTabSet.BackToTopTemplate;

			tabSet.ShowMainTabsStrip = thisTabSet.ShowMainTabsStrip;
			tabSet.OnlyOneOpen = thisTabSet.OnlyOneOpen;

			//Styles
			tabSet.TabLinksStyle.CopyFrom( thisTabSet.TabLinksStyle);
			tabSet.TabStripStyle.CopyFrom( thisTabSet.TabStripStyle);
			tabSet.CurrTabTextStyle.CopyFrom( thisTabSet.CurrTabTextStyle);
			tabSet.ExpandTabStripStyle.CopyFrom( thisTabSet.ExpandTabStripStyle);
			tabSet.MainTabStripStyle.CopyFrom( thisTabSet.MainTabStripStyle);
		}

		protected override TemplateEditingVerb[] CreateCachedTemplateEditingVerbs()
		{
			// All three verbs use group index 0. Their text is later passed as the frame name and
			// compared against the template names below.
			TemplateEditingVerb[] tabSetVerbs = new TemplateEditingVerb[3];
			tabSetVerbs[0] = new TemplateEditingVerb("Back To Top Template", 0, this);
			tabSetVerbs[1] = new TemplateEditingVerb("Curr Tab Template", 0, this);
			tabSetVerbs[2] = new TemplateEditingVerb("Tab Link Template", 0, this);
			return tabSetVerbs;
		}

		protected override bool TemplatesExist
		{
			get
			{
				TabSet thisTabSet = ((TabSet)Component);
				// True when at least one of the three templates has been set.
				return (thisTabSet.BackToTopTemplate !=null || thisTabSet.CurrTabTemplate !=null || thisTabSet.TabLinkTemplate !=null );
			}
		}

		[Obsolete]
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			TabSet thisTabSet = ((TabSet)Component);
			ITemplateEditingService templateEditingService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));

			// The styles line up with the names by index: the whole control, the current tab text,
			// then the tab links.
			string[] templateNames = new string[3]{"Back To Top Template","Curr Tab Template","Tab Link Template"};
			Style[] templateStyles = new Style[3];
			templateStyles[0] = thisTabSet.ControlStyle;
			templateStyles[1] = thisTabSet.CurrTabTextStyle;
			templateStyles[2] = thisTabSet.TabLinksStyle;
  
			return templateEditingService.CreateFrame(this,verb.Text,templateNames,thisTabSet.ControlStyle,templateStyles);
		}

		[Obsolete]
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
		{
			TabSet thisTabSet = (TabSet)this.Component;
			ITemplate template = null;

			// An unrecognised name leaves template null, so the method returns an empty string.
			// Editing is allowed in every case.
			if ((templateName == "Back To Top Template"))
			{
				template = thisTabSet.BackToTopTemplate;
			}
			else if ((templateName == "Curr Tab Template"))
			{
				template = thisTabSet.CurrTabTemplate ;
			}
			else if ((templateName == "Tab Link Template"))
			{
				template = thisTabSet.TabLinkTemplate;
			}

			allowEditing = true;
			string content = string.Empty;
			if (template !=null)
			{
				content = GetTextFromTemplate(template);
			}
			return content;
		}

		[Obsolete]
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
		{
			TabSet thisTabSet = (TabSet)this.Component;
			ITemplate template = null;

			// Null or empty content leaves template null, so saving an empty editor clears the
			// named template. An unrecognised name changes nothing.
			if ((templateContent !=null) && (templateContent.Length >0))
			{
				template = GetTemplateFromText(templateContent);
			}

			if ((templateName == "Back To Top Template"))
			{
				thisTabSet.BackToTopTemplate = template;
			}
			else if ((templateName == "Curr Tab Template"))
			{
				thisTabSet.CurrTabTemplate = template;
			}
			else if ((templateName == "Tab Link Template"))
			{
				thisTabSet.TabLinkTemplate = template;
			}
		}
	}
}
