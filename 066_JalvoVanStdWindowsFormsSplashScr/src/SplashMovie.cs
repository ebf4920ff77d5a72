/*
 * Runs each splash-movie form on its own thread-pool thread and lets COM callers drive it through
 * an integer id, which is the form's window handle. ShowMovie queues startSplashMovie, waits on
 * shownEvent until the form's Shown event fires, then reads the id that startSplashMovie left in
 * newMovieHandle. The forms live in splashMovies under their ids. Every later call looks the form
 * up there and runs the form's delegate with Invoke on the form's own thread. EndMovie removes the
 * entry before disposing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace JalvoVan.Std.Windows.Forms.SplashScreen {
	#region SplashMovie
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E22A5678-8E76-41E6-BADB-5AC688610310")]
	public class SplashMovie : _SplashMovie {
		/// <summary>
		/// Wraps the raw parent handle from a COM caller as an IWin32Window, so that ShowDialog can
		/// take it as the dialog's owner.
		/// </summary>
		class Win32Handle : IWin32Window {
			IntPtr winHandle;
			public Win32Handle(IntPtr intHandle) {
				winHandle = intHandle;
			}
			#region IWin32Window Members
			public IntPtr Handle {
				get {
					return winHandle;
				}
			}
			#endregion
		}
		#region fields
		/// <summary>
		/// Keys are the forms' window handles as ints, the same values ShowMovie returns. Every
		/// access locks the dictionary because calling threads and startSplashMovie's pool threads
		/// both use it.
		/// </summary>
		Dictionary<int, FrmSplashMovie> splashMovies;
		AutoResetEvent shownEvent;
		int newMovieHandle;
		#endregion
		public SplashMovie() {
			splashMovies = new Dictionary<int, FrmSplashMovie>();
			shownEvent = new AutoResetEvent(false);
		}
		/// <summary>
		/// Runs on a thread-pool thread. Reading Handle forces the window to be created, which
		/// gives the form an id and makes Invoke usable. ShowDialog then keeps this thread in the
		/// form's modal loop until the form is closed.
		/// </summary>
		private void startSplashMovie(object objParam) {
			IntPtr parentWin = (IntPtr)objParam;
			FrmSplashMovie frmSplashMovie = new FrmSplashMovie();
			newMovieHandle = frmSplashMovie.Handle.ToInt32();
			lock (splashMovies) {
				splashMovies.Add(newMovieHandle, frmSplashMovie);
			}
			frmSplashMovie.Shown += new EventHandler(frmSplashMovie_Shown);
			if (parentWin == IntPtr.Zero) {
				frmSplashMovie.StartPosition = FormStartPosition.CenterScreen;
				frmSplashMovie.ShowDialog();
			}
			else {
				frmSplashMovie.StartPosition = FormStartPosition.CenterParent;
				frmSplashMovie.ShowDialog(new Win32Handle(parentWin));
			}
		}
		void frmSplashMovie_Shown(object sender, EventArgs e) {
			shownEvent.Set();
		}
		#region _SplashMovie implementation
		[ComVisible(true)]
		[DispId(10)]
		public int ShowMovie(int intParentHandle, string headerText, string fileName) {
			IntPtr winParentHandle;
			int movieHandle;
			lock (this) {
				winParentHandle = new IntPtr(intParentHandle);
				shownEvent.Reset();
				ThreadPool.QueueUserWorkItem(new WaitCallback(startSplashMovie), winParentHandle);
				shownEvent.WaitOne();
				movieHandle = newMovieHandle;
				FrmSplashMovie frmSplashMovie;
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				// Invoke runs each delegate on the form's thread, in order: size 300x130, header,
				// the movie file, then 85% opacity.
				frmSplashMovie.Invoke(frmSplashMovie.dlgSetSize, new Size(300, 130));
				frmSplashMovie.Invoke(frmSplashMovie.dlgHeader, headerText);
				frmSplashMovie.Invoke(frmSplashMovie.dlgPlayMovie, fileName);
				frmSplashMovie.Invoke(frmSplashMovie.dlgSetOpacity, 0.85);
			}
			return movieHandle;
		}
		[ComVisible(true)]
		[DispId(20)]
		public void SetMovieStatus(int movieHandle,string statusText) {
			try {
				FrmSplashMovie frmSplashMovie;
				// The indexer throws for an id that is unknown or already ended. The empty catch
				// absorbs this, so such calls do nothing.
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				if (frmSplashMovie != null) {
					frmSplashMovie.Invoke(frmSplashMovie.dlgStatus, statusText);
				}
			}
			catch (Exception) {
			}
		}
		[ComVisible(true)]
		[DispId(30)]
		public void PlayMovie(int movieHandle, string fileName) {
			try {
				FrmSplashMovie frmSplashMovie;
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				if (frmSplashMovie != null) {
					frmSplashMovie.Invoke(frmSplashMovie.dlgPlayMovie, fileName);
				}
			}
			catch (Exception) {
			}
		}
		[DispId(40)]
		public void StopMovie(int movieHandle) {
			try {
				FrmSplashMovie frmSplashMovie;
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				if (frmSplashMovie != null) {
					frmSplashMovie.Invoke(frmSplashMovie.dlgStopMovie);
				}
			}
			catch (Exception) {
			}

		}
		[DispId(50)]
		public void SetBackground(int movieHandle, int argb) {
			try {
				FrmSplashMovie frmSplashMovie;
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				if (frmSplashMovie != null) {
					frmSplashMovie.Invoke(frmSplashMovie.dlgSetBgColor, Color.FromArgb(argb));
				}
			}
			catch (Exception) {
			}

		}
		[ComVisible(true)]
		[DispId(60)]
		public void EndMovie(int movieHandle) {
			try {
				FrmSplashMovie frmSplashMovie;
				lock (splashMovies) {
					frmSplashMovie = splashMovies[movieHandle];
				}
				// The entry is removed before disposal, so any later call with this id falls into
				// the catch and does nothing.
				if (frmSplashMovie != null) {
					lock (splashMovies) {
						splashMovies.Remove(movieHandle);
					}
					frmSplashMovie.Invoke(frmSplashMovie.dlgDispose);
				}
			}
			catch (Exception) {
			}
		}
		#endregion
	}
	#endregion
}
