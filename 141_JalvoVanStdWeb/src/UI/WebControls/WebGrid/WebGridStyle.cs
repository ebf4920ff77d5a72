using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using PagerStyle = JalvoVan.Std.Web.UI.WebControls.Pager.PagerStyle;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// This class contains all the style information needed for a WebGrid
	/// </summary>
	public class WebGridStyle : TableItemStyle, IStateManager
	{
		/// <summary>
		/// File names only; InitDefaults and Reset put the system image path in front of them.
		/// </summary>
		private const string DefaultSortUpImg		= "sortup.gif";
		private const string DefaultSortDownImg		= "sortdown.gif";

		/// <summary>
		/// The style for items
		/// </summary>
		private TableItemStyle itemStyle;

		/// <summary>
		/// The style for items in odd rows
		/// </summary>
		private TableItemStyle alternatingItemStyle;

		/// <summary>
		/// The style of headers
		/// </summary>
		private TableItemStyle headerStyle;

		/// <summary>
		/// The style for highlighted items
		/// </summary>
		private TableItemStyle hilghlightedItemStyle;

		/// <summary>
		/// The style of noitemsToShow div
		/// </summary>
		private TableItemStyle noItemsToShowStyle;

		/// <summary>
		/// The style of pager
		/// </summary>
		private PagerStyle pagerStyle;

		/// <summary>
		/// URL of the sort down image
		/// </summary>
		private string sortDownImgUrl;	

		/// <summary>
		/// URL of the sort up image
		/// </summary>
		private string sortUpImgUrl;		

		/// <summary>
		/// Default constructor
		/// </summary>
		public WebGridStyle()
		{
			// The sub-styles must exist before anything calls CopyFrom, Reset or the state
			// methods, since those use them without a null check.
			InitDefaults();
		}

		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="bag">Bag of elements for include in this style</param>
		public WebGridStyle(StateBag bag) : base (bag)
		{
			// Only the base style reads the bag; the sub-styles are new objects and are not stored
			// in it.
			InitDefaults();
		}

		/// <summary>
		/// The style to be applied to the items.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style to be applied to the items.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

		public TableItemStyle ItemStyle
		{
			get {return itemStyle;}
			// A null assignment is accepted, but CopyFrom, Reset and TrackViewState on this style
			// then throw.
			set {itemStyle = value;}
		}

		/// <summary>
		/// The style to be applied to alternate items.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style to be applied to alternate items.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableItemStyle AlternatingItemStyle
		{
			get {return alternatingItemStyle;}
			set {alternatingItemStyle = value;}
		}

		/// <summary>
		/// The style of the header.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style of the header.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableItemStyle HeaderStyle
		{
			get {return headerStyle;}
			set {headerStyle = value;}
		}

		/// <summary>
		/// The style of the highlighted item.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style of the highlighted item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableItemStyle HighlightedItemStyle
		{
			get {return hilghlightedItemStyle;}
			set {hilghlightedItemStyle = value;}
		}

		/// <summary>
		/// The style of the no items to show message label.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style of the no items to show message label.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TableItemStyle NoItemsToShowStyle
		{
			get {return noItemsToShowStyle;}
			set {noItemsToShowStyle = value;}
		}

		/// <summary>
		/// The style of the pager.
		/// </summary>

		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Style")]
		[Description("The style of the pager.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

		public PagerStyle PagerStyle
		{
			get {return pagerStyle;}
			set {pagerStyle = value;}
		}

		/// <summary>
		/// The path of the image to be displayed at the header when its sort is ascending.
		/// </summary>
		[Category("Style")]
		[Description("The path of the image to be displayed at the header when its sort is ascending.")]
		public string SortUpImgUrl
		{
			get {return sortUpImgUrl;}
			set {sortUpImgUrl = value;}
		}

		/// <summary>
		/// The path of the image to be displayed at the header when its sort is descending
		/// </summary>
		[Category("Style")]
		[Description("The path of the image to be displayed at the header when its sort is descending.")]
		public string SortDownImgUrl
		{
			get {return sortDownImgUrl;}
			set {sortDownImgUrl = value;}
		}

		/// <summary>
		///  * initialize all the style parameter to thier Defaults
		/// </summary>
		private void InitDefaults ()
		{
			itemStyle					= new TableItemStyle ();
			alternatingItemStyle		= new TableItemStyle ();
			headerStyle					= new TableItemStyle ();
			hilghlightedItemStyle		= new TableItemStyle ();
			noItemsToShowStyle			= new TableItemStyle ();
			pagerStyle					= new PagerStyle ();
			// For example, with the image path "/img/" the result is "/img/sortup.gif"; no
			// separator is added, so the path must end with one.
			sortUpImgUrl				= ApplicationUtility.GetSystemImagePath() + DefaultSortUpImg ;
			sortDownImgUrl				= ApplicationUtility.GetSystemImagePath() + DefaultSortDownImg;
		}

		/// <summary>
		/// Copies part of filed of <see cref="Style"/> object 
		/// </summary>
		/// <param name="s"> A <see cref="Style"/> object to be copied.</param>
		public override void CopyFrom(Style s) 
		{
			base.CopyFrom (s);
			// Sub-styles and URLs are copied only from a WebGridStyle or a subclass; any other
			// Style gives just the base properties.
			if (GetType().IsInstanceOfType(s))
			{
				WebGridStyle  gridStyle = (WebGridStyle) s ;
				// The source sub-styles are copied into the existing objects, not shared, so later
				// edits to the source have no effect here.
				itemStyle.CopyFrom (gridStyle.ItemStyle);
				alternatingItemStyle.CopyFrom (gridStyle.AlternatingItemStyle);
				headerStyle.CopyFrom (gridStyle.HeaderStyle);
				hilghlightedItemStyle.CopyFrom (gridStyle.HighlightedItemStyle);
				noItemsToShowStyle.CopyFrom (gridStyle.NoItemsToShowStyle);
				pagerStyle.CopyFrom (gridStyle.PagerStyle);
				sortUpImgUrl = gridStyle.SortUpImgUrl;
				sortDownImgUrl = gridStyle.SortDownImgUrl;
			}
		}

		/// <summary>
		/// Initilize all the elements in the style, Calls the reset methods for all style object
		/// </summary>
		public override void Reset ()
		{
			// The URLs go back to their defaults, not to empty, so the grid always has images to
			// point to.
			base.Reset ();
			itemStyle.Reset ();
			alternatingItemStyle.Reset ();
			headerStyle.Reset ();
			hilghlightedItemStyle.Reset ();
			noItemsToShowStyle.Reset ();
			pagerStyle.Reset ();
			sortUpImgUrl	= ApplicationUtility.GetSystemImagePath() + DefaultSortUpImg ;
			sortDownImgUrl	= ApplicationUtility.GetSystemImagePath() + DefaultSortDownImg ;
		}

		#region IStateManager implementation

		/// <summary>
		/// Using State Manager methods in order to support State persistion in the web Grid.
		/// The state has to persist from one page to the other
		/// </summary>
		void IStateManager.TrackViewState () 
		{
			// Sub-style tracking must begin together with the base, or changes made afterwards are
			// not saved.
			base.TrackViewState();
			((IStateManager) itemStyle).TrackViewState();
			((IStateManager) alternatingItemStyle).TrackViewState();
			((IStateManager) headerStyle).TrackViewState();
			((IStateManager) hilghlightedItemStyle).TrackViewState();
			((IStateManager) noItemsToShowStyle).TrackViewState();
			((IStateManager) pagerStyle).TrackViewState();
		}

		/// <summary>
		/// Returns an object that represents the current state.
		/// 
		/// </summary>
		/// <returns>An object that represents the current state. Not Empty.</returns>
		object IStateManager.SaveViewState () 
		{
			//Saving the state AND persiste properties

			object[] myState				= new object[9];
			// Slots left null are skipped by LoadViewState, so a missing sub-style keeps its
			// current values.
			object baseState				= null;
			object itemState				= null;
			object alternatingItemState		= null;
			object headerState				= null;
			object hilghlightedItemState	= null;
			object noItemsState				= null;
			object pagerState				= null;

			//Flush all properties
			if (itemStyle != null) 
			{
				itemState = ((IStateManager) itemStyle).SaveViewState();
			}
			if (alternatingItemStyle != null) 
			{
				alternatingItemState = ((IStateManager) alternatingItemStyle).SaveViewState();
			}
			if (headerStyle != null) 
			{
				headerState = ((IStateManager) headerStyle).SaveViewState();
			}
			if (hilghlightedItemStyle != null) 
			{
				hilghlightedItemState = ((IStateManager) hilghlightedItemStyle).SaveViewState();
			}
			if (noItemsToShowStyle != null) 
			{
				noItemsState = ((IStateManager) noItemsToShowStyle).SaveViewState();
			}
			if (pagerStyle != null) 
			{
				pagerState = ((IStateManager) pagerStyle).SaveViewState();
			}

			// The slot order is the contract with LoadViewState; moving or adding an entry needs
			// both changed.
			myState[0] = base.SaveViewState();
			myState[1] = itemState;
			myState[2] = alternatingItemState;
			myState[3] = headerState;
			myState[4] = hilghlightedItemState;
			myState[5] = noItemsState;
			myState[6] = pagerState;
			// The URLs are saved whether or not they changed, so they always come back after
			// postback.
			myState[7] = sortUpImgUrl;
			myState[8] = sortDownImgUrl;

			// The array is returned even when every slot is null, so the saved state is never
			// null.
			return myState;
		}

		/// <summary>
		/// Loads the state information saved by the SaveViewState method.
		/// </summary>
		/// <param name="state">The state object returned by a previous call to the SaveViewState method.</param>
		void IStateManager.LoadViewState (object state) 
		{
			if (state != null) 
			{
				//Retriving all the properties of the control
				object[] myState = (object[]) state;
				// This calls the base LoadViewState directly, because the explicit interface
				// method would call itself here.
				if (myState[0] != null)
					this.LoadViewState (myState[0]);
				if (myState[1] != null)
					((IStateManager) itemStyle).LoadViewState (myState[1]);
				if (myState[2] != null)
					((IStateManager) alternatingItemStyle).LoadViewState (myState[2]);
				if (myState[3] != null)
					((IStateManager) headerStyle).LoadViewState (myState[3]);
				if (myState[4] != null)
					((IStateManager) hilghlightedItemStyle).LoadViewState (myState[4]);
				if (myState[5] != null)
					((IStateManager) noItemsToShowStyle).LoadViewState (myState[5]);
				if (myState[6] != null)
					((IStateManager) pagerStyle).LoadViewState (myState[6]);
				// A null slot keeps the current URL instead of clearing it.
				if (myState[7] != null)
					sortUpImgUrl = myState[7].ToString();
				if (myState[8] != null)
					sortDownImgUrl = myState[8].ToString();
			}
		}
		#endregion
	}
}
