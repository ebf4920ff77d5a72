/*
 * Holds the settings of a track bar editor: value range, step sizes, tick layout, orientation,
 * alignment and auto-size. Each setter clamps or coerces its value and then calls
 * OnPropertiesChanged. Orientation and AutoSize also reshape the attached TrackBarControl directly
 * when there is one. Edit values become ints clamped into [Minimum, Maximum] through ConvertValue
 * and CheckValue, which GetBrick also uses to print the value as a progress percentage. Handlers
 * for the two events live in the Events list under two static keys, and Assign copies both fields
 * and handlers from another track bar item.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using Utils = DevExpress.Utils;
namespace DevExpress.XtraEditors.Repository { 
	public class RepositoryItemTrackBar : RepositoryItem 
	{
		/// <summary>
		/// Fields are written directly here, so no change notification fires during construction.
		/// Minimum keeps its default of 0, giving a starting range of 0..10.
		/// </summary>
		public RepositoryItemTrackBar() {
			this.autoSize = true;
			this.largeChange = 5;
			this.maximum = 10;
			this.smallChange = 1;
			this.tickFrequency = 1;
			this.tickStyle = TickStyle.BottomRight;
			alignment = VertAlignment.Default;
		}
		/// <summary>
		/// Every edit-value change also raises ValueChanged, after the base notification has run.
		/// </summary>
		protected override void RaiseEditValueChangedCore(EventArgs e) {
			base.RaiseEditValueChangedCore(e);
			RaiseValueChanged(e);
		}
		/// <summary>
		/// Null when the item is not attached to a TrackBarControl; AdjustSize, ChangeOwnerStyle
		/// and the Orientation setter check for this before touching the control.
		/// </summary>
		protected TrackBarControl OwnerEdit{ get{ return base.OwnerEdit as TrackBarControl;}}
		/// <summary>
		/// Identity keys for the Events handler list; being static, each instance shares the same
		/// key objects.
		/// </summary>
		private static readonly object autoSizeChanged = new object();
		private static readonly object valueChanged    = new object();

		/// <summary>
		/// Prints the value as a blue progress brick at a percentage of the range, taken from
		/// info.Item. Example: Minimum 0, Maximum 10, value 3 gives 30. Because ConvertValue
		/// clamps, the result stays within 0..100, and the int cast truncates fractions, so 2 of 3
		/// gives 66.
		/// </summary>
		public override IVisualBrick GetBrick(PrintCellHelperInfo info) {
			IProgressBarBrick brick = info.PS.CreateProgressBarBrick();
			SetCommonBrickProperties(brick, info);
			brick.ForeColor = Color.Blue;
			RepositoryItemTrackBar item = info.Item as RepositoryItemTrackBar;
			// Guards the division below; with an empty range the brick keeps no position.
			if(item.Maximum - item.Minimum == 0) return brick;
			int percent = (int)((float)(ConvertValue(info.EditValue) - item.Minimum) / (float)(item.Maximum - item.Minimum) * 100f);
			brick.Position = Convert.ToInt32(percent);
			((IBaseBrick)brick).Value = percent;
			((IBaseBrick)brick).Hint = percent.ToString();
			return brick;
		}

		#region Events
		[Category("Events")]
		[Description("Fires after the value of the RepositoryItemTrackBar.AutoSize property has been changed.")]
		public event EventHandler AutoSizeChanged {
			add { this.Events.AddHandler(autoSizeChanged, value); }
			remove { this.Events.RemoveHandler(autoSizeChanged, value); }
		}

		[Category("Events")]
		[Description("Fires after the value of the TrackBarControl.Value property has been changed.")]
		public event EventHandler ValueChanged {
			add { this.Events.AddHandler(valueChanged, value); }
			remove { this.Events.RemoveHandler(valueChanged, value); }
		}
		#endregion

		#region Clone
		/// <summary>
		/// Fields are copied directly, bypassing setter clamping and events. For a source that is
		/// not a track bar item, only the base part is copied, and the early return skips the
		/// handler copying while the finally still calls EndUpdate.
		/// </summary>
		public override void Assign(RepositoryItem item) {
			RepositoryItemTrackBar source = item as RepositoryItemTrackBar;
			BeginUpdate();
			try {
				base.Assign(item);
				if(source == null) return;
				this.autoSize = source.autoSize;
				this.largeChange = source.largeChange;
				this.maximum = source.maximum;
				this.minimum = source.minimum;
				this.orientation = source.orientation;
				this.rightToLeftLayout = source.rightToLeftLayout;
				this.smallChange = source.smallChange;
				this.tickFrequency = source.tickFrequency;
				this.tickStyle = source.tickStyle;
				this.alignment = source.alignment;
			} finally { EndUpdate();}
			// The source's handlers are added to this item's existing ones, so subscribers of the
			// source also receive this item's events.
			Events.AddHandler(autoSizeChanged, source.Events[autoSizeChanged]);
			Events.AddHandler(valueChanged,    source.Events[valueChanged]);
		}
	
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal int PreferredDimension { get { return TrackBarControlUnsafeNativeMethods.PreferredDimension; } }
		
		/// <summary>
		/// With AutoSize on, sets the control's cross dimension to PreferredDimension: height when
		/// horizontal, width when vertical; the length along the track is left alone.
		/// </summary>
		void AdjustSize() {
			if(OwnerEdit == null) return;
			if(Orientation == Orientation.Horizontal && this.AutoSize)
				OwnerEdit.Height = this.PreferredDimension;
			else if(Orientation == Orientation.Vertical && this.AutoSize) 
				OwnerEdit.Width = this.PreferredDimension;
		}

		#endregion
		[Browsable(false)]
		public override string EditorTypeName { get { return "TrackBarControl"; } }
		
		#region Properties
		[ DefaultValue(VertAlignment.Default), Category("Appearance"), RefreshPropertiesAttribute(RefreshProperties.All), 
		  Description("Gets or sets the vertical alignment of the control when the auto-size feature is disabled.")]
		public VertAlignment Alignment { 
			get { return alignment; }
			set {
				if(Alignment == value) return;
				alignment = value;
				OnPropertiesChanged();
			}
		}
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoHeight {
			// Always reports false, whatever is set elsewhere.
			get { return false; }
		}
		/// <summary>
		/// Gets or sets the editor's maximum value.
		/// </summary>
		[ Description("Gets or sets the editor's maximum value."), DefaultValue(10), RefreshPropertiesAttribute(RefreshProperties.All),
		  Category("Behavior")]
		public int Maximum { 
			get { return maximum; }
			set {
				if(Maximum == value) return;
				// Keeps Maximum above Minimum. Example: with Minimum 0, setting -5 stores 1.
				if(value <= Minimum) value = Minimum + 1;
				maximum = value;
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Gets or sets the editor's minimum value.
		/// </summary>
		[ Description("Gets or sets the editor's minimum value."), DefaultValue(0), RefreshPropertiesAttribute(RefreshProperties.All),
		  Category("Behavior")]
		public int Minimum { 
			get { return minimum; }
			set {
				if(Minimum == value) return;
				// Keeps Minimum below Maximum. Example: with Maximum 10, setting 12 stores 9.
				if(value >= Maximum) value = Maximum - 1;
				minimum = value;
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Switches the owner's style to match the stored orientation; it does nothing when no
		/// owner is attached.
		/// </summary>
		void ChangeOwnerStyle() {
			if(OwnerEdit != null) {
				if(this.orientation == Orientation.Horizontal)
					OwnerEdit.ChangeStyleHorizontal();
				else
					OwnerEdit.ChangeStyleVertical();
			}
		}
		/// <summary>
		/// Gets or sets a value that specifies the orientation of the track bar.
		/// </summary>
		[ DefaultValue(Orientation.Horizontal), Description("Gets or sets a value that specifies the orientation of the track bar."),
		  Localizable(true), Category("Appearance")]
		public Orientation Orientation { 
			get { return orientation; }
			set {
				// Any value other than the two defined members falls back to Horizontal.
				if(value != Orientation.Horizontal && value != Orientation.Vertical)
					value = Orientation.Horizontal;
				if(this.orientation == value) return;
				this.orientation = value;
				if(OwnerEdit != null) {
					ChangeOwnerStyle();
					Rectangle r = OwnerEdit.Bounds;
					// Swaps width and height at the same position, so a 200x45 control becomes
					// 45x200.
					OwnerEdit.SetBounds(r.X, r.Y, r.Height, r.Width, BoundsSpecified.All);
				}
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Non-convertible input makes Convert throw, and the catch returns Minimum; "abc" gives
		/// Minimum. Convertible values are clamped, so 15 with a range of 0..10 gives 10.
		/// </summary>
		protected internal virtual int ConvertValue(object val) {
			try {
				return CheckValue(Convert.ToInt32(val));
			} catch { }
			return Minimum;
		}
		/// <summary>
		/// Auto-size takes effect only for a standalone owner, never for an in-place editor or an
		/// item with no owner.
		/// </summary>
		internal bool GetAutoSize() {
			return this.AutoSize && this.OwnerEdit != null && this.OwnerEdit.InplaceType == InplaceType.Standalone;
		}

		/// <summary>
		/// Gets or sets whether the track bar's size is automatically calculated based on its look-and-feel settings.
		/// </summary>
		[ Description("Gets or sets whether the track bar's size is automatically calculated based on its look-and-feel settings."), DefaultValue(true), Category("Behavior")]
		public bool AutoSize { 
			get { return autoSize; }
			set {
				if(AutoSize == value) return;
				autoSize = value;
				// The style is changed before the size is adjusted, and listeners see the new size
				// before OnPropertiesChanged runs.
				ChangeOwnerStyle();
				AdjustSize();
				OnAutoSizeChanged(EventArgs.Empty);
				OnPropertiesChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the TrackBarControl.Value property when the scroll box is moved a large distance.
		/// </summary>
		[ Description("Gets or sets a value to be added to or subtracted from the TrackBarControl.Value property when the scroll box is moved a large distance."), DefaultValue(5), 
		  Category("Behavior")]
		public int LargeChange { 
			get { return largeChange; }
			set {
				// Negative steps are stored as 0.
				if(value < 0) value = 0;
				if(LargeChange == value) return;
				largeChange = value;
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the TrackBarControl.Value property when the scroll box is moved a small distance.
		/// </summary>
		[ Description("Gets or sets a value to be added to or subtracted from the TrackBarControl.Value property when the scroll box is moved a small distance."), DefaultValue(1), 
		  Category("Appearance")]
		public int SmallChange { 
			get { return smallChange; }
			set {
				if(value < 0) value = 0;
				if(SmallChange == value) return;
				smallChange = value;
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value that specifies the delta between ticks drawn on a track bar.
		/// </summary>
		[ Description("Gets or sets a value that specifies the delta between ticks drawn on a track bar."), DefaultValue(1),
		Category("Appearance")]
		public int TickFrequency { 
			get { return tickFrequency; }
			set {
				// Capped at the range width and floored at 1. Example: range 0..10, 25 gives 10,
				// and 0 or -3 gives 1.
				value = Math.Min(value, Maximum - Minimum);
				if(value <= 0) value = 1;
				if(TickFrequency == value) return;
				tickFrequency = value;
				OnPropertiesChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value which specifies the location of tick marks within a track bar.
		/// </summary>
		[ DefaultValue(TickStyle.BottomRight), Description("Gets or sets a value which specifies the location of tick marks within a track bar."), Category("Appearance")]
		public TickStyle TickStyle { 
			get { return tickStyle; }
			set {
				// Any undefined enum value is stored as None.
				if(value != TickStyle.None && value != TickStyle.BottomRight && value != TickStyle.Both && value != TickStyle.TopLeft)
					value = TickStyle.None;
				if(TickStyle == value) return;
				tickStyle = value;
				OnPropertiesChanged();
			}
		}
		#endregion

		/// <summary>
		/// Clamps into [Minimum, Maximum] inclusive; Minimum is checked first.
		/// </summary>
		protected internal int CheckValue(int val) {
			if(val < Minimum) return Minimum;
			if(val > Maximum) return Maximum;
			return val;
		}
		protected internal ViewInfo.BaseEditViewInfo CreateViewInfo() { return new TrackBarViewInfo(this); }
		
		protected internal BaseEditPainter CreatePainter() { return new TrackBarPainter(); }
			
		/// <summary>
		/// Handlers receive GetEventSender() as the sender, not necessarily this item.
		/// </summary>
		protected internal virtual void OnAutoSizeChanged(EventArgs e) {
			EventHandler eh = (EventHandler)Events[autoSizeChanged];
			if(eh != null) eh(GetEventSender(), e);
		}
		
		protected internal virtual void OnValueChanged(EventArgs e) {
			EventHandler eh = (EventHandler)Events[valueChanged];
			if(eh != null) eh(GetEventSender(), e);
		}

		/// <summary>
		/// Claims the arrow, Home, End and page keys for the editor; all other keys defer to the
		/// base rule.
		/// </summary>
		protected internal override bool NeededKeysContains(Keys key) {
			switch(key) {
				case Keys.Left:		
				case Keys.Right:		
				case Keys.Down:		
				case Keys.Up:		
				case Keys.Home:		
				case Keys.End:		
				case Keys.PageDown:	
				case Keys.PageUp:
					return true;
				default: 
					return base.NeededKeysContains(key);
			}	
		}
		protected internal virtual void RaiseValueChanged(EventArgs e) {
			EventHandler eh = (EventHandler)Events[valueChanged];
			if(eh != null) eh(GetEventSender(), e);
		}

		/// <summary>
		/// Backing fields; rightToLeftLayout is copied by Assign but has no property here.
		/// </summary>
		bool autoSize, rightToLeftLayout; 
		int largeChange, maximum, minimum;
		Orientation orientation;
		int smallChange, tickFrequency;
		TickStyle tickStyle;
		DevExpress.Utils.VertAlignment alignment;
	}
}
