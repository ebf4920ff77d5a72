/*
 * Writes install-time settings into a file-based repository from the command line. main expects
 * three flag/value pairs, builds a repository URL from the parent folder of the install path,
 * creates the persistency manager, and saves a "default" environment that holds the install path.
 * That environment then backs a setting object, which stores the temp folder, the HTTP server and
 * an XML document, saving each into its own repository. Each failure exits with its own code: 2
 * for bad arguments, 3 for an install path with no parent, 4 for environment errors and 5 for
 * setting errors.
 */
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsysetting;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;

namespace com.quavanex.enovwebjalvovansettings {
    public partial class ENOVWebJalvoVanSettings {
        [JavaFlags(4227073)]
        public override string ToString() => ObjectImpl.jloToString(this);
        
        [JavaFlags(4227076), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public static void main(string[] args) {
            RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
            // Flags are matched case-insensitively and only at positions 0, 2 and 4, with each
            // value at the next position, so "-INSTALLPATH C:\x -tmp t -http h" is accepted.
            if (args == null || args.Length != 6 || !StringImpl.equalsIgnoreCase("-installPath", args[0]) || !StringImpl.equalsIgnoreCase("-tmp", args[2]) || !StringImpl.equalsIgnoreCase("-http", args[4])) {
                java.lang.System.@out.println("ENOVWebJalvoVanSettings - Invalid Arguments");
                java.lang.System.@out.println("  Usage :");
                java.lang.System.@out.println("  ENOVWebJalvoVanSettings -installPath <installpath> -tmp <tmpfolder> -http <JalvoVan HTTP Request Server>");
                java.lang.System.exit(2);
            }
            string installPath = args[1];
            string tmpFolder = args[3];
            string httpServer = args[5];
            CATEnvironment environment = null;
            try {
                File file = new File(installPath);
                string parentPath = file.getParent();
                // A bare name such as "inst" has no parent, so no repository URL can be built.
                if (parentPath == null) {
                    java.lang.System.@out.println("ENOVWebJalvoVanSettings - Invalid installPath");
                    java.lang.System.exit(3);
                }
                // For installPath C:\App\Inst, the parent is C:\App and the URL is
                // "file:C:\App\Repository".
                string repositoryUrl = new StringBuffer().append(new StringBuffer().append("file:").append(parentPath).ToString()).append("\\Repository").ToString();
                CATPersistencyManager.createInstance("JSystem", new string[1] { repositoryUrl });
                environment = new CATEnvironment("default");
                environment.setValue("CATInstallPath", installPath);
                environment.save();
            }
            catch (CATEnvException ex) {
                ex.printStackTrace();
                java.lang.System.exit(4);
            }
            string wec = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SettingsValues><Setting name=\"Repository\" type=\"String\" default=\"ENOVIA\" value=\"JalvoVanPersistency\"/></SettingsValues>";
            try {
                // If the environment step failed, the process has already exited, so environment
                // is always the one saved above.
                CATSetting setting = new CATSetting(environment, true);
                setting.setString("TranslationService", "TSStorePath", tmpFolder);
                // saveRepo is called once for each repository name, right after the values for
                // that name are set.
                setting.saveRepo("TranslationService");
                setting.setString("ENOVWebJalvoVanIntegration", "JalvoVanHTTP", httpServer);
                setting.saveRepo("ENOVWebJalvoVanIntegration");
                // Stores the wec document for PPRNavigator, with Repository set to
                // JalvoVanPersistency.
                setting.setXML("PPRNavigator", "wec", StringImpl.getBytes(wec), 0);
                setting.saveRepo("PPRNavigator");
            }
            catch (CATSettingException ex) {
                ex.printStackTrace();
                java.lang.System.exit(5);
            }
            Utilities.cleanupAfterMainReturns();
        }
    }
}
