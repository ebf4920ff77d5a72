/*
 * Holds the look of a pager: the inherited table-cell style, nested styles for the page-number
 * links and for the current number, and four image paths for the next and previous buttons, each
 * with an enabled and a disabled image. Both constructors fill these with defaults. CopyFrom and
 * Reset extend the base behaviour to the nested styles and the paths. View state is saved as a
 * seven-slot array that LoadViewState reads back by position, so the two methods must change
 * together.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.Pager
{
	public class PagerStyle : TableItemStyle, IStateManager
	{
		#region Consts
		private const string DefaultNextPageImg = "PagerNext.gif";
		private const string DefaultNextPageDisableImg = "PagerNextDisable.gif";
		private const string DefaultPrevPageImg = "PagerPrevious.gif";
		private const string DefaultPrevPageDisableImg = "PagerPreviousDisable.gif";
		#endregion Consts

		#region Fiels
		private string nextPageImgUrl;
		private string nextPageDisableImgUrl;
		private string prevPageImgUrl;
		private string prevPageDisableImgUrl;
		private Style itemStyle;
		private Style currentItemStyle;
		#endregion Fiels

		#region PropertiesFiels
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
			Description("The style to be applied to the numbers hyperlink."), Category("Style")]
		public Style ItemStyle
		{
			get{return itemStyle;}
			set{itemStyle = value;}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
			Description("The style to be applied to the current number."), Category("Style")]
		public Style CurrentItemStyle
		{
			get{return currentItemStyle;}
			set{currentItemStyle = value;}
		}

		[Category("Style"),Description("The path of the image for the 'Next' button.")]
		public string NextPageImgUrl
		{
			get{return nextPageImgUrl;}
			set{nextPageImgUrl = value;}
		}

		[Category("Style"),Description("The path of the image for the 'Next' button when it is disabled.")]
		public string NextPageDisableImgUrl
		{
			get{return nextPageDisableImgUrl;}
			set{nextPageDisableImgUrl = value;}
		}

		[Category("Style"),Description("The path of the image for the 'Prev' button.")]
		public string PrevPageImgUrl
		{
			get{return prevPageImgUrl;}
			set{prevPageImgUrl = value;}
		}

		[Category("Style"),Description("The path of the image for the 'Previous' button when it is disabled.")]
		public string PrevPageDisableImgUrl
		{
			get{return prevPageDisableImgUrl;}
			set{prevPageDisableImgUrl = value;}
		}
		#endregion PropertiesFiels

		public PagerStyle() : base()
		{
			InitDefaults();
		}

		public PagerStyle(StateBag bag) : base(bag)
		{
			InitDefaults();
		}

		private void InitDefaults()
		{
			// When ApplicationUtility reports a default style, the cell gets the CSS class
			// "Default"; otherwise CssClass keeps its base value.
			if(ApplicationUtility.IsDefaultStyleDefined)
				this.CssClass = "Default";

			// Created before any other member runs, because CopyFrom, Reset and TrackViewState
			// call into these styles without null checks.
			itemStyle = new Style();
			currentItemStyle = new Style();
			// Each path is the string from GetSystemImagePath() with the file name appended
			// directly, and no separator is added here.
			nextPageImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultNextPageImg;
			prevPageImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultPrevPageImg;
			nextPageDisableImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultNextPageDisableImg;
			prevPageDisableImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultPrevPageDisableImg;
		}

		public override void CopyFrom(Style s)
		{
			// The base copy runs first for the table-cell properties. The extra fields are copied
			// only when s is of this instance's type or a subclass of it, so a plain Style leaves
			// them unchanged.
			base.CopyFrom (s);
			if (this.GetType().IsInstanceOfType(s)&& (s != null)) 
			{
				PagerStyle ps = (PagerStyle)s;
				// Values are copied into the existing Style objects instead of sharing the
				// source's instances, so later edits to ps's nested styles do not reach this
				// style.
				itemStyle.CopyFrom(ps.ItemStyle);
				currentItemStyle.CopyFrom(ps.CurrentItemStyle);
				nextPageImgUrl = ps.NextPageImgUrl;
				prevPageImgUrl = ps.PrevPageImgUrl;
				nextPageDisableImgUrl = ps.NextPageDisableImgUrl;
				prevPageDisableImgUrl = ps.PrevPageDisableImgUrl;
			}
		}

		public override void Reset()
		{
			// Clears the inherited and nested settings, then rebuilds the image paths the same way
			// InitDefaults does.
			base.Reset ();
			itemStyle.Reset();
			currentItemStyle.Reset();
			nextPageImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultNextPageImg;
			prevPageImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultPrevPageImg;
			nextPageDisableImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultNextPageDisableImg;
			prevPageDisableImgUrl = ApplicationUtility.GetSystemImagePath() + DefaultPrevPageDisableImg;
		}

		#region IStateManager Members
		void IStateManager.TrackViewState()
		{
			// Tracking starts on the base style and both nested styles, so changes made to any of
			// them after this call are recorded by SaveViewState.
			base.TrackViewState();
			((IStateManager)itemStyle).TrackViewState();
			((IStateManager)currentItemStyle).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			// Slot layout: 0 base, 1 item style, 2 current item style, 3 next, 4 previous, 5 next
			// disabled, 6 previous disabled.
			object[] state = new object[7];
			object itemStyleState = null;
			object currentItemStyleState = null;

			if (itemStyle != null)			
				itemStyleState = ((IStateManager)itemStyle).SaveViewState();			

			if (currentItemStyle != null)			
				currentItemStyleState = ((IStateManager)currentItemStyle).SaveViewState();			

			state[0] = base.SaveViewState();
			state[1] = itemStyleState;
			state[2] = currentItemStyleState;
			state[3] = nextPageImgUrl;
			state[4] = prevPageImgUrl;
			state[5] = nextPageDisableImgUrl;
			state[6] = prevPageDisableImgUrl;			
			return(state);
		}

		void IStateManager.LoadViewState(object state)
		{
			// A null state leaves every value as it is. A null slot leaves only its own field
			// untouched, so a saved null URL never clears a path on reload.
			if (state != null) 
			{
				Object[] prevState = (Object[])(state);
				
				// Slot 0 goes to the inherited LoadViewState to restore the table-cell properties.
				if (prevState[0] != null) 
					LoadViewState(prevState[0]);

				if (prevState[1] != null) 
					((IStateManager)itemStyle).LoadViewState(prevState[1]);
				
				if (prevState[2] != null) 
					((IStateManager)currentItemStyle).LoadViewState(prevState[2]);
			
				if (prevState[3] != null) 
					nextPageImgUrl = prevState[3].ToString();

				if (prevState[4] != null)
					prevPageImgUrl = prevState[4].ToString();

				if (prevState[5] != null) 
					nextPageDisableImgUrl = prevState[5].ToString();

				if (prevState[6] != null) 
					prevPageDisableImgUrl = prevState[6].ToString();
			}
		}
		#endregion
	}
}
