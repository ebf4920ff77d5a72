/*
 * Uses P/Invoke to call the C runtime's _controlfp, reading the floating-point control word and
 * then overwriting it with _CW_DEFAULT.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
    class MicrosoftBugHelper
    {
        const int _RC_NEAR = 0;
        const int _PC_53 = 0x10000;
        const int _MCW_EM = 0x0008001F;
        const int _EM_INEXACT = 0x00000001;
        const int _EM_UNDERFLOW = 0x00000002;
        const int _EM_OVERFLOW = 0x00000004;
        const int _EM_ZERODIVIDE = 0x00000008;
        const int _EM_INVALID = 0x00000010;
        const int _EM_DENORMAL = 0x00080000;
        const int _CW_DEFAULT = 0x0009001F;
        /// <summary>
        /// Holds the control word that EnterMode read before overwriting it; each call replaces the
        /// stored value.
        /// </summary>
        static int previousValue;

        [DllImport("msvcr71.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);

        public static void EnterMode()
        {
            // A mask of 0 changes no bits, so this call only reads the current control word.
            previousValue = MicrosoftBugHelper._controlfp(MicrosoftBugHelper._CW_DEFAULT, 0);
            // Mask 0xFFFFF covers every bit set in _CW_DEFAULT, so each masked bit takes its value
            // from it.
            MicrosoftBugHelper._controlfp(MicrosoftBugHelper._CW_DEFAULT, 0xFFFFF);
        }
    }
}
