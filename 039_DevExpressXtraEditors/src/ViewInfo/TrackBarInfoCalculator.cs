/*
 * Computes track bar geometry in horizontal terms through TrackBarHelper: the track line
 * rectangle, the tick-mark area and the thumb polygon points. The base class uses a fixed 4-pixel
 * line and scaled offsets from ViewInfo. The skin subclass takes the line height from the active
 * skin's track element image and centres the line on the thumb. Both apply the item's Alignment
 * when the client area is taller than PreferredDimension.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.ViewInfo {
	public class TrackBarInfoCalculator {
		TrackBarViewInfo viewInfo;
		TrackBarObjectPainter trackPainter;

		public TrackBarInfoCalculator(TrackBarViewInfo viewInfo, TrackBarObjectPainter trackPainter) {
			this.viewInfo = viewInfo;
			this.trackPainter = trackPainter;
		}
		public TrackBarViewInfo ViewInfo { get { return viewInfo; } }
		public virtual TrackBarObjectPainter TrackPainter { get { return trackPainter; } }
		/// <summary>
		/// Client height capped at PreferredDimension, so extra space does not spread the layout.
		/// </summary>
		protected int ActualClientHeight { get { return Math.Min(ViewInfo.TrackBarHelper.ClientHeight, ViewInfo.Item.PreferredDimension); } } 

		/// <summary>
		/// The line is inset 8 pixels from each end of the client width, and the width never goes
		/// below 0. Its Y depends on the tick style, and alignment is applied last.
		/// </summary>
		protected internal virtual Rectangle CalcTrackLineRect() {
			Rectangle res = Rectangle.Empty;
			TrackBarHelper tb = ViewInfo.TrackBarHelper;
			res.X = ViewInfo.TrackBarHelper.ClientX + 8;
			res.Width = Math.Max(tb.ClientWidth - 16, 0);
			res.Height = GetTrackLineHeight();
			
			switch(ViewInfo.TickStyle) {
				case TickStyle.TopLeft: 
					res.Y = tb.ClientY + tb.ClientHeight - 
						ViewInfo.ScaleValue(tb.ClientHeight, ViewInfo.TrackLineCriticalHeight, TrackBarViewInfo.TrackLineOffsetY, ViewInfo.Item.PreferredDimension) - 
						res.Height;
					break;
				case TickStyle.Both: 
					res.Y = tb.ClientY + ((tb.ClientHeight > ViewInfo.Item.PreferredDimension? ViewInfo.Item.PreferredDimension : tb.ClientHeight) - res.Height) / 2;
					break;
				case TickStyle.None:
				case TickStyle.BottomRight:
				default:
					res.Y = tb.ClientY + ViewInfo.ScaleValue(tb.ClientHeight, ViewInfo.TrackLineCriticalHeight, TrackBarViewInfo.TrackLineOffsetY, ViewInfo.Item.PreferredDimension);
					break;
			}
			res.Y = ApplyAlignment(res.Y, tb);		
			return res;
		}
	
		protected virtual int GetTrackLineHeight() {
			return 4;
		}

		/// <summary>
		/// Only applies when the client is taller than PreferredDimension. Example: ClientHeight
		/// 60, PreferredDimension 45, Y 10 gives 25 for Bottom; Center with a line height of 4
		/// gives 28; other alignments keep 10.
		/// </summary>
		protected virtual int ApplyAlignment(int trackLineY, TrackBarHelper tb) {
			if(tb.ClientHeight <= ViewInfo.Item.PreferredDimension) return trackLineY;
			if(ViewInfo.Item.Alignment == VertAlignment.Center) {
				trackLineY = (tb.ClientHeight - GetTrackLineHeight()) / 2;
			}
			else if(ViewInfo.Item.Alignment == VertAlignment.Bottom) {
				trackLineY = tb.ClientHeight - ViewInfo.Item.PreferredDimension + trackLineY;
			}
			return trackLineY;
		}

		/// <summary>
		/// The tick area starts 2 pixels below the point halfway through the line and thumb
		/// heights. Example: line Y 20, line height 4, thumb height 20 gives Y 34.
		/// </summary>
		protected internal virtual Rectangle CalcPointsRect(){
			Rectangle res = Rectangle.Empty;
			res.X = ViewInfo.TrackLineRect.X + ViewInfo.TrackPainter.PointsRectOffsetX(ViewInfo);
			res.Height = ViewInfo.ScaleValue(ViewInfo.TrackBarHelper.ClientHeight, ViewInfo.ThumbCriticalHeight, 3);
			res.Width = ViewInfo.TrackPainter.PointsRectWidth(ViewInfo);
			res.Y = ViewInfo.TrackLineRect.Y + (ViewInfo.TrackLineRect.Height + ViewInfo.TrackBarHelper.ThumbHeight) / 2 + 2;
			return res;
		}
		
		protected internal virtual void TransformPoints(object offsetP1, System.Drawing.Point[] polygon){
			TransformPoints(offsetP1, polygon, ViewInfo.ThumbCriticalHeight);
		}

		/// <summary>
		/// offsetP1 must be an int[,] with an (x, y) row per polygon point. Each row is scaled
		/// against criticalHeight from the thumb position, then mirrored about the thumb's Y for
		/// TopLeft ticks and rotated for vertical layout.
		/// </summary>
		protected internal virtual void TransformPoints(object offsetP1, System.Drawing.Point[] polygon, int criticalHeight){
			Point p = Point.Empty;
			int i;
			int[,] offsets = (int[,])offsetP1;
			for(i = 0; i < polygon.Length; i++) {
				p = ViewInfo.ThumbPos;
				p.X += ViewInfo.ScaleValue(ViewInfo.TrackBarHelper.ClientHeight, criticalHeight, offsets[ i , 0]);
				p.Y += ViewInfo.ScaleValue(ViewInfo.TrackBarHelper.ClientHeight, criticalHeight, offsets[ i , 1]);
				polygon[i] = ViewInfo.TrackBarHelper.RotateAndMirror(p, ViewInfo.ThumbPos.Y, ViewInfo.TickStyle == TickStyle.TopLeft);
			}
		}
	}

	public class TrackBarSkinInfoCalculator : TrackBarInfoCalculator {
		public TrackBarSkinInfoCalculator(TrackBarViewInfo viewInfo, SkinTrackBarObjectPainter trackPainter) : base(viewInfo, trackPainter) {}

		SkinElementInfo GetTrackLineInfo() {
			return new SkinElementInfo(EditorsSkins.GetSkin(ViewInfo.LookAndFeel.ActiveLookAndFeel)[EditorsSkins.SkinTrackBarTrack], Rectangle.Empty);
		}
		
		public SkinTrackBarObjectPainter TrackPainter { get { return base.TrackPainter as SkinTrackBarObjectPainter; } }
		/// <summary>
		/// Gives 3 when the client reaches PreferredDimension and 2 otherwise.
		/// </summary>
		int ThumbOffsetY { get { return ViewInfo.TrackBarHelper.ClientHeight >= ViewInfo.Item.PreferredDimension? 3: 2; } }
		
		/// <summary>
		/// Uses the height of the first image in the skin's track element.
		/// </summary>
		protected override int GetTrackLineHeight() {
			SkinElementInfo sinfo = GetTrackLineInfo();
			return sinfo.Element.Image.GetImageBounds(0).Height;
		}

		/// <summary>
		/// Replaces the base Y so the skin line is centred on the thumb for None and BottomRight,
		/// or on the capped client height for Both. Cases not listed keep the base Y.
		/// </summary>
		protected internal override Rectangle CalcTrackLineRect() {
			Rectangle res = base.CalcTrackLineRect();
			TrackBarHelper tb = ViewInfo.TrackBarHelper;
			int thumbHeight = tb.ThumbHeight;
			SkinElementInfo sinfo = GetTrackLineInfo();
			res.Height= GetTrackLineHeight();
			switch(ViewInfo.TickStyle) {
				case TickStyle.None:
				case TickStyle.BottomRight: 
					res.Y = ThumbOffsetY + tb.ClientY + (thumbHeight - res.Height) / 2; 
					break;
				case TickStyle.Both: 
					res.Y = tb.ClientY + (ActualClientHeight - res.Height) / 2; 
					break;
				case TickStyle.TopLeft: 
					res.Y = ActualClientHeight - (thumbHeight + res.Height) / 2 - ThumbOffsetY; 
					break;
			}
			res.Y = ApplyAlignment(res.Y, tb);		
			return res;
		}

		protected internal override void TransformPoints(object offsetP1, Point[] polygon){
			// Skin thumb offsets are scaled against a fixed critical height of 24 instead of
			// ThumbCriticalHeight.
			TransformPoints(offsetP1, polygon, 24);
		}		
	}
}
