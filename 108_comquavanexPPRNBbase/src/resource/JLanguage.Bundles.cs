namespace com.quavanex.PPRNBbase.resource {
    using java.util;

public partial class JLanguage {

    static JLanguage() {
        languageVector = new Vector();
        locale = Locale.getDefault();
    }

    /// <summary>
    /// The bundle of baseFilename for the current language (baseFilename_xx.properties, else
    /// baseFilename.properties) under resources/language, linked to iParent; null when neither is found.
    /// </summary>
    public virtual PropertyResourceBundle createResourceBundle(string baseFilename, PropertyResourceBundle iParent) {
        if (baseFilename == null) return null;
        java.io.InputStream stream = findResourceLanguage(baseFilename + "_" + locale.getLanguage() + ".properties");
        if (stream == null) stream = findResourceLanguage(baseFilename + ".properties");
        if (stream == null) return null;
        try {
            LinkedPropertyResourceBundle bundle = new LinkedPropertyResourceBundle(this, stream);
            if (iParent != null) bundle.setParentBundle(iParent);
            return bundle;
        } finally {
            stream.close();
        }
    }
}

}
