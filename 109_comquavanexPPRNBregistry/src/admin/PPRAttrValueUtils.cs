/*
 * Converts loosely typed attribute values into java.lang.Boolean, java.util.Date or String,
 * returning null when a value has no usable form. Values already of the target type pass through
 * unchanged, while strings are parsed and string arrays are joined. Conversion failures are traced
 * through the shared PPRNBregistry monitor instead of being thrown.
 */
namespace com.quavanex.PPRNBregistry.admin {

    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.PPRNBbase;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.PPRNBregistry.services;
    using com.quavanex.PPRNBregistry.services.naming;
    using System;
    using Date = java.util.Date;
    using Boolean = java.lang.Boolean;
    using SimpleDateFormat = java.text.SimpleDateFormat;
    using DateFormat = java.text.DateFormat;
    using ParseException = java.text.ParseException;

    public partial class PPRAttrValueUtils {
        //================================================================
        // Static attributes
        //================================================================
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

        //================================================================
        //  getters methods
        //================================================================
        public static Boolean getBooleanValue(System.Object value) {
            if (value is Boolean) {
                return (Boolean) value;
            }
            // Any string other than true, in any letter case, yields Boolean false rather than
            // null, as java.lang.Boolean does.
            if (value is String) {
                return new Boolean((String) value);
            }
            return null;
        } // end method getBooleanValue

        public static Date getDateValue(System.Object value) {
            if (value is Date) {
                return (Date) value;
            }
            if (value is String) {
                // Every string input prints this warning to standard error before it is parsed.
                java.lang.System.err.println("PPRSearchResultsTableModel.getDateValue - Use java.util.Date !");
                try {
                    // Only the fixed pattern yyyy-MM-dd-HH.mm.ss is accepted; text in another
                    // layout throws ParseException, which is logged and traced, and the method
                    // then returns null.
                    SimpleDateFormat format = new SimpleDateFormat("yyyy-MM-dd-HH.mm.ss");
                    return format.parse((String)value);
                }
                catch (ParseException e) {
                    java.lang.System.err.println("Exception PPRAttrValueUtils.getDateValue " + e.getMessage());
                    _trace.traceException("PPRAttrValueUtils.getDateValue", e);
                }
            }
            return null;
        } // end method getDateValue

        public static String getStringValue(System.Object value) {
            String result = null;
            if (value is String) {
                result = (String)value;
            }
            else if (value is String[]) {
                // Array items are joined with a comma and a space, so {a, b, c} gives a, b, c; an
                // empty array gives an empty string, and a null item appears as the text null.
                String[] strings = (String[])value;
                java.lang.StringBuffer buffer = new java.lang.StringBuffer();
                for (int i=0; i < strings.Length; i++) {
                    if (i > 0) {
                        buffer.append(", ");
                    }
                    buffer.append(strings[i]);
                }
                result = buffer.ToString();
            }
            else {
                // A null value gives null; any other value gives its ToString text.
                result = (value == null) ? null : value.ToString();
            }
            return result;
        } // end method getStringValue
} // end of class PPRAttrValueUtils

}
