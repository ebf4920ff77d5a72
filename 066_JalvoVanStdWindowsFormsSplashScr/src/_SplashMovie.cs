/*
 * Declares a dual COM interface for a movie splash, with fixed dispatch IDs. ShowMovie takes a
 * parent handle and returns an int, and every other method takes an int movieHandle.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	/// <summary>
	/// Clients that are already built bind to this GUID and these DispIds, so changing them breaks
	/// those callers.
	/// </summary>
	[Guid("E62EC607-6AFA-445C-B439-9D98171BA7CC")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface _SplashMovie
	{
		[DispId(10)]
		int ShowMovie(int intParentHandle, string headerText, string fileName);

		[DispId(20)]
		void SetMovieStatus(int movieHandle, string statusText);

		[DispId(30)]
		void PlayMovie(int movieHandle, string fileName);

		[DispId(40)]
		void StopMovie(int movieHandle);

		[DispId(50)]
		void SetBackground(int movieHandle, int argb);

		[DispId(60)]
		void EndMovie(int movieHandle);
	}
}
