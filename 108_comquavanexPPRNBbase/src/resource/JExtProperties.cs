/*
 * Loads a properties file found under the environment's install path, or read from a given file,
 * and looks keys up in it with a fallback to a second Properties object held in _default. The two
 * path-based constructors resolve "resources" plus the separator plus the file name through
 * CATUtilities.searchFile; I/O errors are printed and leave the set empty or partly loaded rather
 * than throwing.
 */
namespace com.quavanex.PPRNBbase.resource {
    using java.util;
    using com.quavanex.catjsystem.catjsyenv;
    using com.quavanex.catjsystem;
    using System.IO;

public class JExtProperties : Properties {
    
    private static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("PPRNBbase");
    
    /// <summary>
    /// Fallback set consulted by getProperty when a key is absent here; every constructor sets it
    /// to null, so it takes effect only after a caller assigns it.
    /// </summary>
    public Properties _default;

    
    /// <summary>
    /// When there is no current session, or the session has no environment, nothing is loaded and
    /// the set stays empty.
    /// </summary>
    public JExtProperties(string filename, java.util.Properties defaults){
        JExtProperties i_this = this;
        this._default = null;
        com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
        com.quavanex.catjsystem.catjsyenv.CATEnvironment myEnv = null;
        if ((session != null)) {
            myEnv = session.getEnv();
        }
        if ((myEnv != null)) {
            i_this.initProperties(myEnv, filename, defaults);
        }
        return;
    }
    
    public JExtProperties(CATEnvironment _env, string filename, Properties defaults) {
        JExtProperties i_this = this;
        this._default = null;
        i_this.initProperties(_env, filename, defaults);
        return;
    }

    /// <summary>
    /// Reads the given file directly, with no environment lookup; a read error is printed and
    /// leaves the set empty or partly loaded.
    /// </summary>
    public JExtProperties(java.io.File iFile) {
        this._default = null;
        try {
            java.io.FileInputStream var_FileInputStream = new java.io.FileInputStream(iFile);
            this.load(var_FileInputStream);
            var_FileInputStream.close();
        } catch (java.io.IOException ioe) {
            ioe.printStackTrace();
        }
        return;
    }

    
    private void initProperties(com.quavanex.catjsystem.catjsyenv.CATEnvironment _env, string filename, java.util.Properties defaults) {
        JExtProperties._trace.println(("myEnv=" + ((_env != null) ? _env.ToString() : "null")));
        if ((_env != null)) {
            // A missing CATInstallPath falls back to a backslash; the separator comes from the
            // file.separator system property.
            string path = _env.getValue("CATInstallPath", "\\");
            string sep = java.lang.System.getProperty("file.separator");
            string resourceName = ("resources" + sep + filename);
            java.io.File f = CATUtilities.searchFile(path, resourceName);
            JExtProperties._trace.println(("??????????????????????? file " + resourceName + " found=" + ((f != null) ? f.ToString() : "null")));
            if ((f != null)) {
                try {
                    java.io.FileInputStream var_FileInputStream = new java.io.FileInputStream(f);
                    this.load(var_FileInputStream);
                    var_FileInputStream.close();
                } catch (java.io.IOException ioe) {
                    ioe.printStackTrace();
                }
            }
        }
        return;
    }

    public virtual int getIntProperty(string key) {
        int value;
        // Gives 0 both for a missing key and for text that is not a whole number, e.g. "12" gives
        // 12 and "12a" gives 0.
        return int.TryParse(this.getProperty(key), out value) ? value : 0;
    }

    public override string getProperty(string key, string defaultValue) {
        // Goes through the overridden single-argument getProperty, so _default is consulted before
        // defaultValue is returned.
        string property = this.getProperty(key);
        if ((property == null)) {
            return defaultValue;
        }
        return property;
    }

    public override string getProperty(string key) {
        string property = base.getProperty(key);
        if ((property == null) && (this._default != null)) {
            property = this._default.getProperty(key);
        }
        return property;
    }
}

}
