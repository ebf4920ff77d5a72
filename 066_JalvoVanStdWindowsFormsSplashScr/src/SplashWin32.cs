/*
 * Declares the Win32 types, constants and entry points for painting a layered window from a device
 * context holding a 32-bit image. The three structs mirror the native POINT, SIZE and
 * BLENDFUNCTION by field order, so they can be passed by reference to UpdateLayeredWindow.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	/// <summary>
	/// Win32 layered-window calls (user32/gdi32) that SplashForm.SetBitmap uses to draw a
	/// semi-transparent (32-bit ARGB) splash image.
	/// </summary>
	internal class SplashWin32
	{
		/// <summary>
		/// Passed as dwFlags to UpdateLayeredWindow to blend with the BLENDFUNCTION.
		/// </summary>
		public const int ULW_ALPHA = 0x00000002;
		public const byte AC_SRC_OVER = 0x00;
		public const byte AC_SRC_ALPHA = 0x01;

		[StructLayout(LayoutKind.Sequential)]
		public struct Point
		{
			public int x;
			public int y;
			public Point(int x, int y) { this.x = x; this.y = y; }
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct Size
		{
			public int cx;
			public int cy;
			public Size(int cx, int cy) { this.cx = cx; this.cy = cy; }
		}

		/// <summary>
		/// Pack = 1 keeps the four bytes back to back, as the native struct lays them out.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		/// <summary>
		/// SetLastError lets a caller read the failure code with Marshal.GetLastWin32Error when
		/// this returns false.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

		/// <summary>
		/// A DC from GetDC is given back with ReleaseDC, while one from CreateCompatibleDC is freed
		/// with DeleteDC.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

		[DllImport("gdi32.dll", SetLastError = true)]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
