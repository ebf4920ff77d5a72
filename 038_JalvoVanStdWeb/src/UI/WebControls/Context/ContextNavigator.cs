namespace JalvoVan.Std.Web.UI.WebControls.Context {
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using JalvoVan.Std.Web.Context;

	/// <summary>
	/// Represents a control that handles paging from one web page to another.
	/// </summary>
	public class ContextNavigator : WebControl {

		/// <summary>
		/// Written as literal markup between consecutive links, so it is emitted without HTML
		/// encoding.
		/// </summary>
		public const string Separator = ">";

		private const string ViewIdKey = "cn.vi";
		private const string TargetKey = "cn.t";
		private const int MaxSize = 10;


		ContextManager GetContextManager() {
			if (this.ViewId==string.Empty) return null;
			ContextManager contextManager = new ContextManager();
			contextManager.Init(this.ViewId);
			return contextManager;
		}

		/// <summary>
		/// With more than MaxSize items only the last MaxSize are shown; e.g. 14 items give
		/// startIndex 4, links for 4..12, then item 13 as plain text.
		/// </summary>
		void BuildControls() {

			ContextManager contextManager = this.GetContextManager();
			
			if (contextManager!=null && contextManager.Count > 0) {
					
				int startIndex = 0;
				int count = contextManager.Count;

				if (count>MaxSize) {
					startIndex = count-MaxSize;
				}
				// Build links
				for(int i = startIndex; i < count - 1; i++) {
					HyperLink link = BuildLink(contextManager.Item(i));
					link.ApplyStyle(this.ActiveContextStyle);
					this.Controls.Add(link);
					this.Controls.Add(new LiteralControl(Separator));
				}
				// Build last item
				HyperLink lastLink = BuildLink(contextManager.GetLast());
				// Clearing the URL and target makes the current entry render as text rather than a
				// link.
				lastLink.NavigateUrl = string.Empty;
				lastLink.Target = string.Empty;
				lastLink.ApplyStyle(this.InactiveContextStyle);
				this.Controls.Add(lastLink);
			}
			else {					// no context items
				// A non-breaking space keeps the control from rendering empty when there is no
				// view id or no items.
				this.Controls.Add(new LiteralControl("&nbsp;"));
			}
		}

		HyperLink BuildLink(ContextItem contextItem) {
			
			HyperLink link = new HyperLink();

			link.Text = contextItem.Caption;
			link.NavigateUrl = contextItem.NavigateUrl;
			// A per-item target wins; the control's Target is used only when the item's is null or
			// empty.
			if (contextItem.Target!=null && contextItem.Target!=string.Empty) {
				link.Target = contextItem.Target;
			}
			else {
				link.Target = this.Target;
			}
			link.ToolTip = contextItem.ToolTip;
			return link;
		}
		
		protected override void Render(HtmlTextWriter output) {
			// Children are rebuilt on every render so the trail reflects the context at render
			// time, not at load.
			this.Controls.Clear();
			this.BuildControls();
			base.Render(output);
		}


		/// <summary>
		/// Gets and sets the view id of the control.
		/// that will be looked at to retrieve context for this control.
		/// </summary>
		[ 
		Description("Id of current view will use to retrieve or create the ContextManager."), 
		Category("Behavior"),
		DefaultValue("")
		]
		public string ViewId {
			get {
				object o = this.ViewState[ViewIdKey];
				if(o == null) {
					return string.Empty;
				}   
			    return (string)o;
			}
			set {
				this.ViewState[ViewIdKey] = value;
			}
		}



		/// <summary>
		/// The window or frame where the linked page is display. 
		/// </summary>

		[
		Category("Navigation"), 
		DefaultValue(""), 
		TypeConverter(typeof(TargetConverter)), 
		Description("The target frame to navigate.")
		]
		public string Target {
			get {
				object o = this.ViewState[TargetKey];
				if(o == null) {
					return string.Empty;
				}   
			    return (string)o;
			}
			set {
				this.ViewState[TargetKey] = value;
			}
		}


		/// <summary>
		/// Gets and sets the style of the inactive link.
		/// </summary>

		[
		Category("Style"), 
		Description("The style to be applied to inactive links."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style InactiveContextStyle {
			// ControlStyle comes from CreateControlStyle, so the cast holds as long as that
			// override returns ContextNavigatorStyle.
			get {return ((ContextNavigatorStyle)this.ControlStyle).InactiveContextStyle;}
		}


		/// <summary>
		/// Gets the styling information for all active items in the list.
		/// </summary>

		[
		Category("Style"), 
		Description("The style to be applied to active links."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style ActiveContextStyle {
			get {return ((ContextNavigatorStyle)this.ControlStyle).ActiveContextStyle;}
		}



		protected override Style CreateControlStyle() {
			 // Sharing the control's ViewState lets the base style values persist across postbacks
			 // with the control.
			return new ContextNavigatorStyle(this.ViewState);
		}

		protected override object SaveViewState() {
			// Slot 1 holds the style's nested link styles, which the base control does not save;
			// LoadViewState reads this same two-slot layout.
			return new object[]{base.SaveViewState(), this.ControlStyleCreated ? ((IStateManager)this.ControlStyle).SaveViewState() : null};
		}

		protected override void LoadViewState(object state) {
			if (state != null) {
				object[] values = (object[])state;
				base.LoadViewState(values[0]);
				if (values[1] != null) {
					((IStateManager)this.ControlStyle).LoadViewState(values[1]);
				}
			}
		}
	}
}
