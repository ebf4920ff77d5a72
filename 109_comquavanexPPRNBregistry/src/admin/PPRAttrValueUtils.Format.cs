/*
 * Turns an attribute value into display text by testing its runtime class in order. Dates,
 * booleans and floating-point numbers use the session's preferences, and any other value goes to
 * getStringValue.
 */
namespace com.quavanex.PPRNBregistry.admin {
    using com.quavanex.catjsystem;

    public partial class PPRAttrValueUtils {
        /// <summary>An attribute value as shown: dates and numbers in the session's formats, booleans by their NLS name.</summary>
        public static System.String getAttrStringValue(CATSession iSession, int iAttrType, System.Object iValue) {
            if (iValue == null) return null;
            if (iValue is java.util.Date) return PPRInfoFormatPrefs.getDateFormat(iSession).format((java.util.Date)iValue);
            if (iValue is java.lang.Boolean) return PPRInfoFormatPrefs.getBooleanFormatNls(((java.lang.Boolean)iValue).booleanValue(), iSession);
            // A boxed bool and a java.lang.Boolean get the same NLS text.
            if (iValue is bool) return PPRInfoFormatPrefs.getBooleanFormatNls((bool)iValue, iSession);
            // Only double and float take the number format; integers fall through to
            // getStringValue.
            if (iValue is double || iValue is float) return PPRInfoFormatPrefs.getNumberFormat(iSession).format(System.Convert.ToDouble(iValue));
            return getStringValue(iValue);
        }
    }
}
