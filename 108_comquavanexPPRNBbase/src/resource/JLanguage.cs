/*
 * Keeps two resource bundles per instance, one for widget texts and one for messages, and a static
 * registry of instances so that a locale change reloads all of them. The constructor registers the
 * instance and loads both bundles; setLocale swaps the shared locale and rebuilds each registered
 * instance's bundles, keeping the previous bundle when a rebuild returns null.
 * findResourceLanguage locates files under the install path's resources/language folder, and
 * LinkedPropertyResourceBundle lets a bundle fall back to a parent bundle.
 */
namespace com.quavanex.PPRNBbase.resource {
    using java.util;
    using java.lang;
    using System.IO;
    using System;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyenv;
public partial class JLanguage {
    

    /// <summary>
    /// Registry shared by all instances; registerLanguage adds to it and setLocale walks it.
    /// </summary>
    private static Vector languageVector;

    private static Locale locale;

    public PropertyResourceBundle widgetsRB;

    ///<summary>
    /// File base name to find widget ressource file.
    ///</summary>
    public string widgetsFile;

    public PropertyResourceBundle messagesRB;

    ///<summary>
    /// File base name to find languages ressource file.
    ///</summary>
    public string messagesFile;

    /// _widgetsFile: file name for widget ressource file. _messagesFile: file name for languages ressource file.
    /// 
    /// Example:
    /// 	JLanguage userLanguage = new JLanguage("Tax", null);
    /// 
    public JLanguage(string _widgetsFile, string _messagesFile) {
        this.widgetsFile = _widgetsFile;
        this.messagesFile = _messagesFile;
        // Registered before its bundles are loaded; here a null bundle is stored as is, unlike in
        // setLocale.
        JLanguage.registerLanguage(this);
        this.widgetsRB = this.createResourceBundle(_widgetsFile);
        this.messagesRB = this.createResourceBundle(_messagesFile);

        return;
    }

    public static Locale getLocale() {
        return JLanguage.locale;
    }

    public static void setLocale(Locale newLocale) {
        // Only the language code is compared, so switching between two countries of one language,
        // e.g. en_US to en_GB, returns early without reloading; the current locale must be
        // non-null.
        if ((newLocale.getLanguage().CompareTo(JLanguage.locale.getLanguage()) == 0)) {
            return;
        }
        JLanguage.locale = newLocale;
        for (int i = 0; (i < JLanguage.languageVector.size()); i++) {
            JLanguage tmpLanguage = ((JLanguage) (JLanguage.languageVector.elementAt(i)));
            PropertyResourceBundle tmpPRB = tmpLanguage.createResourceBundle(tmpLanguage.widgetsFile);
            if ((tmpPRB != null)) {
                tmpLanguage.widgetsRB = tmpPRB;
            }
            tmpPRB = tmpLanguage.createResourceBundle(tmpLanguage.messagesFile);
            if ((tmpPRB != null)) {
                tmpLanguage.messagesRB = tmpPRB;
            }
        }
        return;
    }

    public static void registerLanguage(JLanguage language) {
        // Null and already registered instances are ignored, so each instance appears at most
        // once; contains decides by equals.
        if (((language == null) || JLanguage.languageVector.contains(language))) {
            return;
        }
        JLanguage.languageVector.addElement(language);
        return;
    }

    /// <summary>
    /// Returns the PropertyResourceBundle defined in baseFilename, without a parent bundle.
    /// </summary>
    public virtual PropertyResourceBundle createResourceBundle(string baseFilename){
        return this.createResourceBundle(baseFilename, null);
    }

    public virtual java.io.InputStream findResourceLanguage(string filename) {
        // Without a session the search starts from an empty path; with one, a missing
        // CATInstallPath falls back to a backslash.
        string MyEnv = "";
        com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
        if ((session != null)) {
            com.quavanex.catjsystem.catjsyenv.CATEnvironment env = session.getEnv();
            MyEnv = env.getValue("CATInstallPath", "\\");
        }


        java.lang.System.@out.println((">>>>>>>>>>>>>> JLanguage MyEnv=" + MyEnv));
        string sep = java.lang.System.getProperty("file.separator");
        string resourceName = ("resources"  + sep + "language" + sep + filename);
        java.lang.System.@out.println(("New JLanguage find=" + resourceName));
        java.io.File ff = com.quavanex.catjsystem.CATUtilities.searchFile(MyEnv, resourceName);
        java.io.FileInputStream var_FileInputStream = null;
        java.io.InputStream var_InputStream = null;
        // Returns null when the file is not found or cannot be opened; otherwise a buffered stream
        // over the file that the caller has to close.
        if ((ff != null)) {
            try {
                var_FileInputStream = new java.io.FileInputStream(ff);
            } catch (java.io.FileNotFoundException fnfE) {
                fnfE.printStackTrace();
            }
            if((var_FileInputStream != null)){
                var_InputStream = new java.io.BufferedInputStream(var_FileInputStream);
            }
        }
        java.lang.System.@out.println(("New JLanguage resource=" + ((var_InputStream != null) ? var_InputStream.ToString() : "null")));
        return var_InputStream;
    }
    
    /// <summary>
    /// Bundle read from a stream that also records the JLanguage it belongs to; setParentBundle
    /// sets the standard ResourceBundle parent, so keys missing here are looked up in that parent.
    /// </summary>
    public class LinkedPropertyResourceBundle  : PropertyResourceBundle{

        private JLanguage _linkedPPRNBbaseLanguage;


        public LinkedPropertyResourceBundle(JLanguage linkedPPRNBbaseLanguage, java.io.InputStream stream) : base (stream) {
            this._linkedPPRNBbaseLanguage = linkedPPRNBbaseLanguage;
        }

        public virtual void setParentBundle(PropertyResourceBundle linked) {
            this.setParent(linked);
        }

        public virtual PropertyResourceBundle getParentBundle() {
            // Casts the parent, so it assumes any parent is a PropertyResourceBundle; returns null
            // when no parent was set.
            return ((PropertyResourceBundle) (this.parent));
        }
    }
}

}
