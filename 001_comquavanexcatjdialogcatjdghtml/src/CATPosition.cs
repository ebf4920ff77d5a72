/*
 * Adds to a rectangle bit flags that say which dimension may stretch, plus static tests that
 * accept any CATRect and treat a plain rectangle as never justified.
 */
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// A CATRect, with a justification attribute which determines how to expand the
    /// dimension which is not FIXED.
    /// </summary>
    public class CATPosition : CATRect
    {
        public CATPosition(CATRect r, int iJustification) : base(r.x, r.y, r.w, r.h) {justif = iJustification;}
        public CATPosition(int x, int y, int w, int h, int iJustification) : base(x, y, w, h) {justif = iJustification;}
        
        public override string ToString() { return "CATPosition(x:"+x+",y:"+y+",w:"+w+",h:"+h+",justif:"+justif+")";}

        public static bool isHJust(CATRect iPosition)
        {
            if (!(iPosition is CATPosition)) return false;
            // FILLH is bit 1 and FILLV is bit 2, so FILL (3) passes both tests and NOFILL passes
            // neither.
            return (((CATPosition)iPosition).justif & CATPosition.FILLH) != 0;
        }
        public static bool isVJust(CATRect iPosition)
        {
            if (!(iPosition is CATPosition)) return false;
            return (((CATPosition)iPosition).justif & CATPosition.FILLV) != 0;
        }
        public static bool isHJustOrUnk(CATRect iPosition)
        {
            if (!(iPosition is CATPosition)) return false;
            // UNKNOWN (4) counts as justified in both directions here, while isHJust and isVJust
            // reject it.
            if (((CATPosition)iPosition).justif == UNKNOWN) return true;
            return (((CATPosition)iPosition).justif & CATPosition.FILLH) != 0;
        }
        public static bool isVJustOrUnk(CATRect iPosition)
        {
            if (!(iPosition is CATPosition)) return false;
            if (((CATPosition)iPosition).justif == UNKNOWN) return true;
            return (((CATPosition)iPosition).justif & CATPosition.FILLV) != 0;
        }

    public static bool isLooseConstr(CATRect iPosition)
    {
      // Reads the cached boolean environment setting CATDialogHtmlRelativeLayout, passing true as
      // the second argument; iPosition plays no part in the result.
      return CATPrivate.getCachedBooleanEnv("CATDialogHtmlRelativeLayout", true);
    }

        //---------------------------------------------------------------------
        public int justif;

        public const int NOFILL = 0; // (r.w, r.h)
        public const int FILL = 3; // (j.w, j.h)
        public const int FILLH = 1; // ((r.w), j.h)
        public const int FILLV = 2; // (j.w, r.h)
        public const int UNKNOWN = 4;
        
        private static short LOOSE_CONSTR = 4;

    }
}
