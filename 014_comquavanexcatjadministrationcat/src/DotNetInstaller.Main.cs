/*
 * Installs the web application from the command line. Main parses flag and value pairs, requires
 * the four path and URI flags, and then runs the setup steps of one DotNetInstaller in a fixed
 * order. Only the two IIS steps are caught; their failure is reported on standard error and ends
 * the process with exit code 1.
 */
namespace com.quavanex.catjadministration.catjaddotnetsetup {
    // The setup tool's entry: reads the arguments of displayHelp's usage line and runs the steps
    // in order (bin and logs folders, Web.config, Global.asax, Logon.aspx, COM+ registration, IIS).
    public partial class DotNetInstaller {
        public static void Main(string[] args) {
            string targetDir = null, installPath = null, rootURI = null, resourceURI = null;
            string[] dbParams = new string[] { "", "", "", "" };
            for (int i = 0; i < args.Length; i++) {
                // Every flag must be followed by a value, so a flag in last position, or any
                // unknown argument, shows the usage and exits with code 1.
                if (i + 1 >= args.Length) { displayHelp(); System.Environment.Exit(1); }
                switch (args[i]) {
                    case "-targetDir": targetDir = args[++i]; break;
                    case "-installPath": installPath = args[++i]; break;
                    case "-rootURI": rootURI = args[++i]; break;
                    case "-resourceURI": resourceURI = args[++i]; break;
                    case "-db":
                        dbParams[0] = args[++i];
                        // -db always takes its first value and then up to three more, stopping at
                        // an argument that starts with a dash: "-db name user -targetDir x" fills
                        // dbParams[0] and [1] and leaves [2] and [3] empty.
                        for (int k = 1; k < 4 && i + 1 < args.Length && !args[i + 1].StartsWith("-"); k++) dbParams[k] = args[++i];
                        break;
                    default: displayHelp(); System.Environment.Exit(1); break;
                }
            }
            if (targetDir == null || installPath == null || rootURI == null || resourceURI == null) {
                displayHelp();
                System.Environment.Exit(1);
            }
            // The ISAPI library path is built from the directory of the running runtime.
            ISAPIPATH = System.IO.Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "aspnet_isapi.dll");
            // installPath may list several folders separated by semicolons; the bin and
            // registration steps get them split, while Web.config gets the whole string.
            string[] paths = installPath.Split(new char[] { ';' });
            DotNetInstaller installer = new DotNetInstaller();
            verifyASPNETAllowedOnIIS6();
            installer.initializeBinDirectory(targetDir, paths);
            installer.initializeLogsDirectory(targetDir);
            installer.createWebConfig(rootURI, targetDir, installPath, dbParams);
            installer.createGlobalAsax(targetDir);
            installer.createLogonAspx(targetDir);
            installer.registerAssemblies(paths);
            try {
                installer.configureIIS(targetDir, rootURI);
                installer.configureISAPIFilterIIS();
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("IIS server couldn't be located: " + exc.Message);
                System.Environment.Exit(1);
            }
        }
    }
}
