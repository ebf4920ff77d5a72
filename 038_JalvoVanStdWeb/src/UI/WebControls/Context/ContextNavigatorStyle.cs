/*
 * Holds the hosting control's own style plus two nested Style objects that ContextNavigator
 * applies to the links it builds: one for inactive links and one for active ones. The nested
 * styles are created lazily on first read and are tracked once view-state tracking starts. Their
 * state is saved and restored together with the base style's state as one three-slot array, so
 * save and load must keep the same slot order.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web;

namespace JalvoVan.Std.Web.UI.WebControls.Context {
	internal class ContextNavigatorStyle : Style, IStateManager{

		private Style inactiveContextStyle;
		private Style activeContextStyle;

		public ContextNavigatorStyle(): base()  {
			InitDefuls();
		}


		public ContextNavigatorStyle(StateBag bag): base(bag)  {
			InitDefuls();
		}

		/// <summary>
		/// Runs only when ApplicationUtility.IsDefaultStyleDefined is true, setting CSS class names
		/// on this style and both nested styles; reading the nested properties here creates them
		/// early.
		/// </summary>
		private void InitDefuls() {
			if (ApplicationUtility.IsDefaultStyleDefined) {
				this.CssClass = "DefaultContextNavigator";
				this.InactiveContextStyle.CssClass = "DefaultInactive";
				this.ActiveContextStyle.CssClass = "DefaultActive";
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
		   get {
			  if (this.inactiveContextStyle == null) {
				 this.inactiveContextStyle = new Style();
				 // If tracking has already started, the new style is tracked at once so that later
				 // changes to it reach its saved state.
				 if (this.IsTrackingViewState) {
					((IStateManager)this.inactiveContextStyle).TrackViewState();
				}
			 }
			 return this.inactiveContextStyle;
		  }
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
		   get {
			  if (this.activeContextStyle == null) {
				 this.activeContextStyle = new Style();
				 if (this.IsTrackingViewState) {
					((IStateManager)this.activeContextStyle).TrackViewState();
				}
			 }
			 return this.activeContextStyle;
		  }
		}

		public override void CopyFrom(Style s) {
			base.CopyFrom(s);
					
			// Nested styles are copied only when s is an instance of this runtime type, which the
			// cast below needs; otherwise only the base properties are copied.
			if (this.GetType().IsInstanceOfType(s)) {
				ContextNavigatorStyle navigateStyle = (ContextNavigatorStyle)s;					

				this.ActiveContextStyle.CopyFrom(navigateStyle.ActiveContextStyle);
				this.InactiveContextStyle.CopyFrom(navigateStyle.InactiveContextStyle);
			}
		}
		
		#region IStateManager Members

		/// <summary>
		/// Slot order is base, inactive, active, and LoadViewState reads this same order; a null
		/// slot means that nested style was never created.
		/// </summary>
		object IStateManager.SaveViewState() {
			object inactiveContextStateObject = (this.inactiveContextStyle != null) ? 
				((IStateManager)this.inactiveContextStyle).SaveViewState() : null;
			
			object activeContextStateObject = (this.activeContextStyle != null) ? 
				((IStateManager)this.activeContextStyle).SaveViewState() : null;

			return new object[]{base.SaveViewState(),inactiveContextStateObject, activeContextStateObject};
		}

		void IStateManager.LoadViewState(object state) {
			if (state != null) {
				object[] parameters = (object[])state;
				if (parameters[0] != null) {
					this.LoadViewState(parameters[0]);
				}
				// Reading the property creates the nested style if it is absent, so its state has
				// a target to load into.
				if (parameters[1] != null) {
					((IStateManager)this.InactiveContextStyle).LoadViewState(parameters[1]);
				}
				if (parameters[2] != null) {
					((IStateManager)this.ActiveContextStyle).LoadViewState(parameters[2]);
				}
			}
		}

		protected override void TrackViewState() {
			// The hosting control calls this when it tracks its style. Reading the properties here
			// creates both nested styles, so each is tracked from this point.
			base.TrackViewState();
			((IStateManager)this.InactiveContextStyle).TrackViewState();
			((IStateManager)this.ActiveContextStyle).TrackViewState();
		}
		#endregion
   
		#region Reset 

		/// <summary>
		/// Reading the nested styles here creates them if they are absent, so both always end up
		/// reset.
		/// </summary>
		public override void Reset() {
			base.Reset();
			this.InactiveContextStyle.Reset();
			this.ActiveContextStyle.Reset();
		}

		#endregion
		
	}
}
