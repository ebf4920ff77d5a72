/*
 * Creates the internal license manager that CATLM uses, passing on the heartbeat period and the
 * trace flag.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    [JavaFlags(48)]
    public sealed class InternalLMFactory
    {
        public const int UNDEFINED = 0;
        public const int LUM_LM = 1;
        public const int DSLUM_LM = 2;

        public static InternalLM getLM(int which, int hbPeriod, bool trace)
        {
            // Whatever kind is requested, which is set to DSLUM_LM here, so the switch below
            // returns a new DSLUMjni on each call.
            which = 2;
            java.lang.System.@out.println("using DSLUMjni");
            switch (which)
            {
                case DSLUM_LM:
                    // hbPeriod is passed straight through; CATLM supplies its CHECK_PERIOD of
                    // 1000.
                    return new DSLUMjni(hbPeriod, trace);
            }
            java.lang.System.@out.println("?" + which);
            return null;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Methode InternalLMFactory
        /// </summary>
        [JavaFlags(0)]
        public InternalLMFactory()
            :base()
        {
        }
    }
}
