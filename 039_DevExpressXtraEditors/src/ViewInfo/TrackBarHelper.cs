/*
 * Lets layout code work in horizontal terms for both orientations. In vertical mode the client
 * properties swap X with Y and width with height, and Rotate and RotateAndMirror map horizontal
 * results back into the vertical client rectangle.
 */
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.ViewInfo {
	public class TrackBarHelper {
		TrackBarViewInfo viewInfo;
		public TrackBarHelper(TrackBarViewInfo viewInfo) {
			this.viewInfo = viewInfo;
		}
		
		#region Properties

		protected TrackBarViewInfo ViewInfo { get { return viewInfo; } }
		public bool IsHorizontal { get { return ViewInfo.Item.Orientation == Orientation.Horizontal; } }
		public int ClientHeight { get { return IsHorizontal ? ViewInfo.ClientRect.Height : ViewInfo.ClientRect.Width; } }
		public int ClientWidth { get { return IsHorizontal ? ViewInfo.ClientRect.Width : ViewInfo.ClientRect.Height; } }
		public int ClientX { get { return IsHorizontal ? ViewInfo.ClientRect.X : ViewInfo.ClientRect.Y; } }
		public int ClientY { get { return IsHorizontal ? ViewInfo.ClientRect.Y : ViewInfo.ClientRect.X; } }
		public int ThumbHeight { get { return IsHorizontal ? ViewInfo.ThumbBounds.Height : ViewInfo.ThumbBounds.Width; } }

		#endregion

		/// <summary>
		/// Vertical example: ClientRect height 100, r = (10, 5, 20, 4) gives (5, 70, 4, 20), so
		/// horizontal X runs upward from the bottom.
		/// </summary>
		public Rectangle Rotate(Rectangle r) {
			if(IsHorizontal) return r;
			else return new Rectangle(r.Y, ViewInfo.ClientRect.Height - (r.X + r.Width), r.Height, r.Width);
		}
		
		/// <summary>
		/// Mirroring reflects Y about axisY: Y 10 with axis 6 becomes 2. Rotation then maps (x, y)
		/// to (y, ClientRect.Height - x).
		/// </summary>
		public Point RotateAndMirror(Point p, int axisY, bool bMirror) {
			Point res = p;
			if(bMirror) {
				res.X = p.X;
				res.Y = axisY - (p.Y - axisY);
			}
			if(IsHorizontal) return res;
			else return new Point(res.Y, ViewInfo.ClientRect.Height - res.X);
		}

		public int GetWidth(Size size) {
			return IsHorizontal ? size.Width : size.Height;
		}
	}
}
