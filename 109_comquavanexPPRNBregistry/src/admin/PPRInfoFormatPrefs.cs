/*
 * Provides the display formats used for attribute values: date and number patterns read from the
 * PPRNavigator setting repository with built-in defaults, catalog texts for each selectable
 * format, and formatter objects cached per session. Pattern lookups fall back to the default when
 * there is no session, no setting or a setting error. Catalog lookups fall back to empty or raw
 * text when the session or the entry is missing. toCATDate and the boolean, OS and unset-value
 * helpers supply the remaining conversions and labels.
 */
namespace com.quavanex.PPRNBregistry.admin {

    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;
    using com.quavanex.catjsystem.catjsysetting;
    using com.quavanex.PPRNBbase.settings;
    using com.quavanex.PPRNBbase.utils;
    using System;
    using Boolean = java.lang.Boolean;
    using Date = java.util.Date;
    using SimpleDateFormat = java.text.SimpleDateFormat;
    using DecimalFormat = java.text.DecimalFormat;
    using DateFormat = java.text.DateFormat;
    using NumberFormat = java.text.NumberFormat;
    using ParseException = java.text.ParseException;

    public partial class PPRInfoFormatPrefs {
        /// <summary>
        /// Shared monitor used to trace setting and parse exceptions instead of propagating them.
        /// </summary>
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

        /// <summary>
        /// Repository name under which both the DateFormat and the NumberFormat settings are read.
        /// </summary>
        public const String SETTING_REPO_NAME = "PPRNavigator";

        //------------------------------------------------------------------------------
        // 
        // DATE FORMAT
        // 
        //------------------------------------------------------------------------------
        public static String getDateFormatNls(int iDateFormat, CATSession iSession) {
            // The catalog key is built from the index, so index 2 reads DateFormat.2.Value; a null
            // session or a missing entry gives an empty string.
            String nlsValue = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "DateFormat." + iDateFormat + ".Value"):null;
            return (nlsValue!=null)?nlsValue:"";
        }
        
        public static String getDateFormatTooltip(int iDateFormat, CATSession iSession) {
            String nlsValue = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "DateFormat." + iDateFormat + ".Tooltip"):null;
            return (nlsValue!=null)?nlsValue:"";
        }

        /// <summary>
        /// The default pattern is used when the setting is null, when the key is absent, and when
        /// reading throws CATSettingException, which is only traced.
        /// </summary>
        public static String getDateFormatPattern(CATSetting iSetting) {
            String pattern = null;
            if (iSetting != null) {
                try {
                    pattern = iSetting.getString(SETTING_REPO_NAME, "DateFormat", "yyyy/MM/dd HH:mm:ss");
                }
                catch (CATSettingException e) {
                    _trace.traceException("PPRInfoFormatPrefs getDateFormatPattern", e);
                }
            }
            return (pattern!=null)?pattern:"yyyy/MM/dd HH:mm:ss";
        }

        public static String getDateFormatPattern(CATSession iSession) {
            String pattern = null;
            if (iSession != null) {
                // A new CATSetting is created from the session environment on each call and passed
                // to the setting overload.
                CATSetting setting = new CATSetting(iSession.getEnv(), false);
                pattern = getDateFormatPattern(setting);
            }
            return (pattern!=null)?pattern:"yyyy/MM/dd HH:mm:ss";
        }

        public static DateFormat getDateFormat(CATSession iSession) {
            // The first call with a session builds the formatter from the configured pattern and
            // stores it as a volatile session property, and later calls return that same instance;
            // without a session, a new formatter is built on every call.
            DateFormat format = (iSession!=null)?(DateFormat)iSession.getVolatileProperty("PPRInfoFormatPrefs.DateFormat"):null;
            if (format == null) {
                format = getDateFormat(getDateFormatPattern(iSession));
                if (iSession!=null) {
                    iSession.setVolatileProperty("PPRInfoFormatPrefs.DateFormat", format);
                }
            }
            return format;
        }
        
        public static DateFormat getDateFormat(String dateFormatPattern) {
            // A pattern that SimpleDateFormat rejects throws IllegalArgumentException here; a null
            // pattern gives null.
            return (dateFormatPattern!=null)?new SimpleDateFormat(dateFormatPattern):null;
        }

        public static DateFormat getCATDateFormat() {
            // Fixed pattern that does not depend on user preferences; toCATDate uses it to parse
            // string input.
            String dateFormatPattern = "yyyy-MM-dd";
            return new SimpleDateFormat(dateFormatPattern);
        }

        /// <summary>
        /// Returns null for null input, unsupported types and strings that do not parse as
        /// yyyy-MM-dd; parse failures are traced, not thrown.
        /// </summary>
        public static CATDate toCATDate(CATSession iSession, System.Object o) {
            CATDate date = null;
            if (o!=null) {
                if (o is CATDate) {
                    date = (CATDate) o;
                }
                else if (o is Date) {
                    date = new CATDate((Date) o);
                }
                else if (o is String) {
                    DateFormat dateFormat = getCATDateFormat();
                    try {
                        date = (dateFormat!=null)?new CATDate(dateFormat.parse((String)o)):null;
                    }
                    catch (ParseException e) {
                        _trace.traceException("toCATDate(" + o + ")", e);
                    }
                }
            }
            return date;
        }

        //------------------------------------------------------------------------------
        // 
        // NUMBER FORMAT
        // 
        //------------------------------------------------------------------------------
        public static String getNumberFormatNls(int iNumberFormat, CATSession iSession) {
            // Keys follow NumberFormat.<index>.Value, with an empty string when the session or the
            // entry is missing.
            String nlsValue = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "NumberFormat." + iNumberFormat + ".Value"):null;
            return (nlsValue!=null)?nlsValue:"";
        }
        
        public static String getNumberFormatTooltip(int iNumberFormat, CATSession iSession) {
            String nlsValue = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "NumberFormat." + iNumberFormat + ".Tooltip"):null;
            return (nlsValue!=null)?nlsValue:"";
        }

        public static String getNumberFormatPattern(CATSetting iSetting) {
            String pattern = null;
            if (iSetting != null) {
                try {
                    // Same fallback rules as the date pattern, with
                    // SettingsDef.DEFAULT_NUMBER_FORMAT_PATTERN as the default.
                    pattern = iSetting.getString(SETTING_REPO_NAME, "NumberFormat", SettingsDef.DEFAULT_NUMBER_FORMAT_PATTERN);
                }
                catch (CATSettingException e) {
                    _trace.traceException("PPRInfoFormatPrefs getNumberFormatPattern", e);
                }
            }
            return (pattern!=null)?pattern:SettingsDef.DEFAULT_NUMBER_FORMAT_PATTERN;
        }

        public static String getNumberFormatPattern(CATSession iSession) {
            String pattern = null;
            if (iSession != null) {
                CATSetting setting = new CATSetting(iSession.getEnv(), false);
                pattern = getNumberFormatPattern(setting);
            }
            return (pattern!=null)?pattern:SettingsDef.DEFAULT_NUMBER_FORMAT_PATTERN;
        }

        public static NumberFormat getNumberFormat(CATSession iSession) {
            // Cached per session under its own volatile property, in the same way as the date
            // formatter.
            NumberFormat format = (iSession!=null)?(NumberFormat)iSession.getVolatileProperty("PPRInfoFormatPrefs.NumberFormat"):null;
            if (format == null) {
                format = getNumberFormat(getNumberFormatPattern(iSession));
                if (iSession!=null) {
                    iSession.setVolatileProperty("PPRInfoFormatPrefs.NumberFormat", format);
                }
            }
            return format;
        }
        
        public static NumberFormat getNumberFormat(String numberFormatPattern) {
            // DecimalFormat throws IllegalArgumentException for an invalid pattern; a null pattern
            // gives null.
            return (numberFormatPattern!=null)?new DecimalFormat(numberFormatPattern):null;
        }

        //------------------------------------------------------------------------------
        // 
        // OTHER FORMAT
        // 
        //------------------------------------------------------------------------------
        // Get a format for boolean
        public static String getBooleanFormatNls(bool b, CATSession iSession) {
            // The key ends in true or false, as in BooleanFormat.true; without a catalog text, the
            // word true or false itself is returned.
            String text = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "BooleanFormat." + new Boolean(b)):null;
            return (text!=null)?text:"" + new Boolean(b);
        }

        // Get an os name with NLS
        public static String getOSFormatNls(String iOperatingSystem, CATSession iSession) {
            String text = null;
            if ((iSession!=null) && (iOperatingSystem!=null)) {
                // The OS name is upper-cased for the key, so linux reads OS.LINUX; without a
                // catalog text, the given name is returned unchanged, even when it is null.
                text = iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "OS." + iOperatingSystem.ToUpper());
            }
            return (text!=null)?text:iOperatingSystem;
        }  

        // Get a format for undefined value
        public static String getUnsetValueNls(CATSession iSession) {
            String text = (iSession!=null)?iSession.getMessageCatalog().get("PPRInfoFormatPrefs", "UnsetValue"):null;
            // A single space rather than an empty string is returned when no catalog text exists.
            return (text!=null)?text:" ";
        }  
} // end of class PPRInfoFormatPrefs

}
