/*
 * Wraps the C runtime's floating-point control-word call to mask the listed floating-point
 * exceptions.
 */
using System;

namespace JalvoVan.Std.Bom.Model.UI
{
	public class MS_PRB_326219
	{
		const Int32 _RC_NEAR         =      0;
		const Int32 _EM_INEXACT      =      1;
		const Int32 _EM_UNDERFLOW    =      2;
		const Int32 _EM_OVERFLOW     =      4;
		const Int32 _EM_ZERODIVIDE   =      8;
		const Int32 _EM_INVALID      =   0x10;
		const Int32 _EM_DENORMAL     = 0x80000;
		const Int32 _PC_53           = 0x10000;
		/// <summary>
		/// These are distinct single-bit flags, so their sum equals their OR: round-to-nearest,
		/// 53-bit precision, and all listed exceptions masked.
		/// </summary>
		const Int32 _CW_DEFAULT      = 
			( _RC_NEAR + _PC_53 + _EM_INVALID + 
			_EM_ZERODIVIDE + _EM_OVERFLOW + 
			_EM_UNDERFLOW + _EM_INEXACT + _EM_DENORMAL );

		[System.Runtime.InteropServices.DllImport("msvcr70.dll" , CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]        
		public static extern Int32 _controlfp (Int32 n, Int32 mask); 

		public static void DisableFPUExceptions()
		{
			// The second argument selects which control-word bits are overwritten.
			_controlfp(_CW_DEFAULT,0xfffff);
		}

	}
}
