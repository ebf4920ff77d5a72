/*
 * Declares a dual COM interface for a splash screen with a configurable progress bar. Properties
 * set its bounds, position, colors, caption and style. SetProgressLocation sets all four bounds in
 * one call, while Show and Hide control the splash, which is picked by SplashBitmapNames.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	/// <summary>
	/// Late-bound clients call members by these DispIds, so renumbering them or changing the GUID
	/// breaks existing callers.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[Guid("4F89C26D-CB25-3EFC-A39A-4151ADC0790A")]
	public interface _SplashScreen
	{
		[DispId(10)]
		bool EnableProgressBar { get; set; }

		[DispId(20)]
		int ProgressBarX { get; set; }

		[DispId(30)]
		int ProgressBarY { get; set; }

		[DispId(40)]
		int ProgressBarHeight { get; set; }

		[DispId(50)]
		int ProgressBarWidth { get; set; }

		[DispId(60)]
		int ProgressBarPosition { get; set; }

		[DispId(70)]
		ProgressBarColor ProgressBarBackColor { get; set; }

		[DispId(80)]
		ProgressBarColor ProgressBarBorderColor { get; set; }

		[DispId(90)]
		string ProgressBarCaption { get; set; }

		[DispId(100)]
		ProgressBarColor ProgressBarTextColor { get; set; }

		[DispId(110)]
		ProgressBarStyles ProgressBarStyle { get; set; }

		[DispId(120)]
		void SetProgressLocation(int X, int Y, int Width, int Height);

		[DispId(130)]
		void StepProgress(int Count);

		[DispId(140)]
		void Show(SplashBitmapNames splashBitmapName);

		[DispId(150)]
		void Hide();

		/// <summary>
		/// This handle is typed long, while _SplashMovie.ShowMovie takes its parent handle as int.
		/// </summary>
		[DispId(160)]
		long ParentWindowHandle { get; set; }
	}
}
