/*
 * A double-buffered control that loads an image file on Play, lets ImageAnimator advance its
 * frames, and repaints the current frame centred on every frame change until Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoVan.Animation
{
	/// <summary>
	/// Animation player control of the movie splash (066 FrmSplashMovie): plays the animated
	/// image named by FileName (GIF), centred in the control, until Stop.
	/// </summary>
	public class STAnimation : Control
	{
		private string fileName;
		private Image movie;

		public STAnimation()
		{
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public void Play()
		{
			// Detaches the previous image from ImageAnimator before anything new is loaded; with a
			// null or empty FileName the last image stays painted but no longer animates.
			Stop();
			if (fileName == null || fileName.Length == 0)
				return;
			movie = Image.FromFile(fileName);
			if (ImageAnimator.CanAnimate(movie))
				ImageAnimator.Animate(movie, new EventHandler(OnFrameChanged));
			Invalidate();
		}

		public void Stop()
		{
			if (movie != null)
				ImageAnimator.StopAnimate(movie, new EventHandler(OnFrameChanged));
		}

		private void OnFrameChanged(object sender, EventArgs e)
		{
			// ImageAnimator raises this on its own thread, so the repaint is posted to the
			// control's thread; BeginInvoke needs a window handle, hence the check.
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(Invalidate));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (movie == null)
				return;
			ImageAnimator.UpdateFrames(movie);
			// Centres the frame, e.g. a 100-wide image in a 300-wide control is drawn at x = 100;
			// an image larger than the control gets a negative offset and is clipped on both
			// sides.
			e.Graphics.DrawImage(movie, (Width - movie.Width) / 2, (Height - movie.Height) / 2, movie.Width, movie.Height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stop();
				if (movie != null)
					movie.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
