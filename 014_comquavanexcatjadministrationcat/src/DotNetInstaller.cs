/*
 * Sets up an IIS web application that runs bootstrap assemblies and can also adapt an existing SPS
 * site. The IIS path checks that the ASP.NET v1.1.4322 Web Service Extension is not prohibited. It
 * then recreates a virtual directory under site 1 with read access, script maps and authentication
 * settings, and fills its folder with a bin directory, a logs directory and generated Web.config,
 * Global.asax and Logon.aspx files. The SPS path copies a second bootstrap DLL, edits that site's
 * web.config in place, registers a URL exclusion through stsadm and generates DWP files.
 * modifySPSWebConfig stores the bootstrap's full assembly name in _bootstrapFullName, and
 * generateDWPFiles reads it, so the first must run before the second.
 */
namespace com.quavanex.catjadministration.catjaddotnetsetup {
    public partial class DotNetInstaller {
        /// <summary>
        /// Executable path placed as the second comma-separated field of every script map this
        /// class writes, giving strings of the form
        /// ".catservlet,&lt;ISAPIPATH&gt;,1,GET,HEAD,POST".
        /// </summary>
        private static string ISAPIPATH;
        /// <summary>
        /// Full assembly name of the SPS bootstrap DLL, set by modifySPSWebConfig when it finds
        /// that DLL in bin. It is used in the SafeControl and httpHandlers entries and passed to
        /// generateDWPFiles; until then it holds null.
        /// </summary>
        private string _bootstrapFullName;
        /// <summary>
        /// Reads the WebSvcExtRestrictionList property of the W3SVC metabase node, where each value
        /// is a comma-separated string. Only entries with exactly five fields whose fifth field
        /// equals the pattern are examined. If such an entry's first field is "0", the method
        /// prints how to allow the extension and ends the process with exit code 8. Any exception,
        /// such as a missing IIS node or property, is swallowed, so the check passes without
        /// output.
        /// </summary>
        private static void verifyASPNETAllowedOnIIS6() {
            try {
                System.DirectoryServices.DirectoryEntry iisDirectoryEntry = new System.DirectoryServices.DirectoryEntry("IIS://LocalHost/W3SVC");
                System.DirectoryServices.PropertyValueCollection valueCollection = iisDirectoryEntry.Properties["WebSvcExtRestrictionList"];
                // The property value is cast to an object array and walked entry by entry; each
                // element is expected to be a string.
                for (System.Collections.IEnumerator enumerator = ((object[])valueCollection.Value).GetEnumerator(); enumerator.MoveNext(); ) {
                    string entry = (string) enumerator.Current;
                    string pattern = "ASP.NET v1.1.4322";
                    string[] arr;
                    arr = entry.Split(new char[] { ',' });
                    // For example, an entry "0,p,q,r,ASP.NET v1.1.4322" splits into five parts,
                    // the fifth matches the pattern and the first is "0", so it is treated as
                    // prohibited. An entry with four or six parts is ignored even if it names the
                    // same extension.
                    if (arr.Length == 5 && arr[4] == pattern) {
                        if (arr[0] == "0") {
                            System.Console.Error.Write("ERROR number: 1300 -> ");
                            System.Console.Error.WriteLine("Web Service Extensions \"" + pattern + "\" prohibited");
                            System.Console.Error.WriteLine("To enable it through IIS Manager:");
                            System.Console.Error.WriteLine(" 1.\tClick the local computer tree item.");
                            System.Console.Error.WriteLine(" 2.\tClick the Web Service Extensions tree item.");
                            System.Console.Error.WriteLine(" 3.\tIn the right pane, click \"" + pattern + "\" extension from the list and then click Allow.");
                            // Exit code 8 keeps this failure apart from exit code 1, which the bin
                            // and logs steps use.
                            System.Environment.Exit(8);
                        }
                        // The loop stops at the first entry for the pattern, whether it is allowed
                        // or prohibited, so later duplicates are never checked.
                        break;
                    }
                }
            }
            catch (System.Exception) {
            }
        }
        /// <summary>
        /// Adds the .catservlet script map to the root application of site 1. If that root does not
        /// exist, the method prints the path and returns without changes. A failed add prints the
        /// error and returns before CommitChanges, so nothing is written to the metabase.
        /// </summary>
        private void configureISAPIFilterIIS() {
            System.Console.WriteLine("Configuring IIS to add mapping for the catservlet extension");
            string iisPath = "IIS://LocalHost/W3SVC/1/ROOT";
            System.DirectoryServices.DirectoryEntry dirEntry = null;
            if (System.DirectoryServices.DirectoryEntry.Exists(iisPath))
             dirEntry = new System.DirectoryServices.DirectoryEntry(iisPath); else {
                System.Console.WriteLine("IIS server root directory couldn't be located under path " + iisPath);
                return;
            }
            try {
                // Contains compares against the whole string, so only an identical entry prevents
                // the add. The empty "" pieces add nothing to the string.
                if (!dirEntry.Properties["ScriptMaps"].Contains(".catservlet" + "," + ISAPIPATH + "" + "," + "" + "1" + "," + "" + "GET" + "," + "" + "HEAD" + "," + "" + "POST" + ""))
                dirEntry.Properties["ScriptMaps"].Add(".catservlet" + "," + ISAPIPATH + "" + "," + "" + "1" + "," + "" + "GET" + "," + "" + "HEAD" + "," + "" + "POST" + "");
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't add 'catservlet' mapping on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            // CommitChanges writes the cached property list back to the metabase; without it the
            // Add would exist only on this DirectoryEntry object.
            dirEntry.CommitChanges();
        }
        /// <summary>
        /// Recreates the virtual directory iVirtualDirName under site 1's ROOT, pointing at
        /// iTargetDir. Steps run in a fixed order: delete the old entry, add a new
        /// IIsWebVirtualDir, set read access and the path, create the application, commit, add two
        /// script maps, commit, then set authentication and commit. Each step that fails prints the
        /// exception and returns, so the changes made by earlier steps stay in place.
        /// </summary>
        private void configureIIS(string iTargetDir, string iVirtualDirName) {
            System.Console.WriteLine("Configuring IIS");
            // Only one leading slash is removed. For example, "/webURI" becomes "webURI", giving
            // the metabase path ".../ROOT/webURI" and not ".../ROOT//webURI".
            if (iVirtualDirName.StartsWith("/"))
             iVirtualDirName = iVirtualDirName.Substring(1);
            string virtualDirPath = "IIS://LocalHost/W3SVC/1/ROOT/" + iVirtualDirName;
            bool existing = false;
            // Exists can throw when the metabase cannot be reached; that case is treated as "not
            // existing", so no delete is attempted.
            try {
                existing = System.DirectoryServices.DirectoryEntry.Exists(virtualDirPath);
            }
            catch (System.Exception) {
                existing = false;
            }
            System.Console.WriteLine("Configure IIS for Virtual Directory " + iVirtualDirName);
            string iisPath = "IIS://LocalHost/W3SVC/1";
            System.DirectoryServices.DirectoryEntry iisEntry = null;
            if (System.DirectoryServices.DirectoryEntry.Exists(iisPath))
             iisEntry = new System.DirectoryServices.DirectoryEntry(iisPath); else {
                System.Console.WriteLine("IIS server couldn't be located under path " + iisPath);
                // Prints the whole W3SVC tree so the operator can see which site nodes exist when
                // site 1 is absent.
                dumpEntry(new System.DirectoryServices.DirectoryEntry("IIS://LocalHost/W3SVC"), 0);
                return;
            }
            string iisRootPath = "IIS://LocalHost/W3SVC/1/ROOT";
            System.DirectoryServices.DirectoryEntry iisRootEntry = null;
            if (System.DirectoryServices.DirectoryEntry.Exists(iisRootPath))
             iisRootEntry = new System.DirectoryServices.DirectoryEntry(iisRootPath); else {
                System.Console.WriteLine("IIS server root directory couldn't be located under path " + iisRootPath);
                dumpEntry(iisEntry, 0);
                return;
            }
            // Removing the old virtual directory first means the new entry starts with no
            // properties carried over from a previous install.
            if (existing) {
                System.DirectoryServices.DirectoryEntry deleteVirtualDirEntry = null;
                try {
                    deleteVirtualDirEntry = new System.DirectoryServices.DirectoryEntry(virtualDirPath);
                    iisRootEntry.Children.Remove(deleteVirtualDirEntry);
                }
                catch (System.Exception exc) {
                    System.Console.Error.WriteLine("Couldn't delete old virtual directory");
                    System.Console.Error.WriteLine(exc.Message);
                    System.Console.Error.WriteLine(exc.StackTrace);
                    return;
                }
            }
            System.DirectoryServices.DirectoryEntry newDirRootEntry = null;
            try {
                newDirRootEntry = iisRootEntry.Children.Add(iVirtualDirName, "IIsWebVirtualDir");
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't create virtual directory");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                // AccessFlags value 1 is inserted as the first element of the property's value
                // list; the error message below treats it as read access.
                newDirRootEntry.Properties["AccessFlags"].Insert(0, 0x00000001);
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't give read access to virtual directory");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                // Path maps the virtual directory onto iTargetDir, the folder where the
                // Web.config, Global.asax and Logon.aspx files are written.
                newDirRootEntry.Properties["Path"].Insert(0, iTargetDir);
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't map virtual directory on workspace directory");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                // AppCreate is the ADSI method that marks the virtual directory as an application
                // root; the boolean argument is its in-process flag.
                newDirRootEntry.Invoke("AppCreate", new object[] {true});
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't create web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            newDirRootEntry.Properties["AppFriendlyName"].Insert(0, iVirtualDirName);
            // The new directory, the root and the site are committed child first, so the
            // application exists in the metabase before script maps are added to it.
            newDirRootEntry.CommitChanges();
            iisRootEntry.CommitChanges();
            iisEntry.CommitChanges();
            try {
                // The first of two script maps sends the .catservlet extension to ISAPIPATH.
                // Unlike configureISAPIFilterIIS, no Contains check is made, because the entry was
                // created just above.
                newDirRootEntry.Properties["ScriptMaps"].Add(".catservlet" + "," + ISAPIPATH + "" + "," + "" + "1" + "," + "" + "GET" + "," + "" + "HEAD" + "," + "" + "POST" + "");
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't add 'catservlet' mapping on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                // The second map uses "*" as its extension, with the same executable, flags field
                // and verbs as the .catservlet entry.
                newDirRootEntry.Properties["ScriptMaps"].Add("*" + "," + ISAPIPATH + "" + "," + "" + "1" + "," + "" + "GET" + "," + "" + "HEAD" + "," + "" + "POST" + "");
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't add '*' mapping on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            newDirRootEntry.CommitChanges();
            iisRootEntry.CommitChanges();
            iisEntry.CommitChanges();
            try {
                // 0x1 | 0x2 evaluates to 3. In the IIS metabase these AuthFlags bits stand for
                // anonymous and basic authentication, which is why Realm and DefaultLogonDomain
                // are set next.
                newDirRootEntry.Properties["AuthFlags"].Value = 0x00000001 | 0x00000002;
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't set AuthFlags on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                // Realm is the text that IIS sends with the basic authentication challenge.
                newDirRootEntry.Properties["Realm"].Value = "Example PLM V5 Login";
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't set Realm on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            try {
                newDirRootEntry.Properties["DefaultLogonDomain"].Value = "";
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine("Couldn't set DefaultLogonDomain on web application");
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return;
            }
            // This single commit saves AuthFlags, Realm and DefaultLogonDomain together. If any of
            // the three assignments fails, the method returns first and none of them is saved.
            newDirRootEntry.CommitChanges();
        }
        /// <summary>
        /// Prints the command-line usage. The -db option is optional, and within it the driver,
        /// user and password values are themselves optional.
        /// </summary>
        private static void displayHelp() {
            System.Console.WriteLine("Deploy application");
            System.Console.WriteLine("CATJadDOTNETSetup -targetDir myDir -installPath myPath -rootURI myRootURI -resourceURI myResourceURI [-db dbURL [driver user password]]");
            System.Console.WriteLine();
            System.Console.WriteLine("myDir: target directory (C:\\IIS CATIA\\CXRxx)");
            System.Console.WriteLine("myPath: installation path (e:\\users\\usr1\\adele\\CXRxx\\intel_a)");
            System.Console.WriteLine("myRootURI: root uri to contact the application (/webURI)");
            System.Console.WriteLine("myResourceURI: uri to server static resources (/webURI/file/");
        }
        /// <summary>
        /// Prints the entry tree depth first. Each line is prefixed with "---" once per level, then
        /// the entry's Name and NativeGuid; for example, a child two levels down starts with
        /// "------ ". Recursion goes as deep as the tree does.
        /// </summary>
        private void dumpEntry(System.DirectoryServices.DirectoryEntry iEntry, int iLevel) {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            for (int i = 0; i < iLevel; i++) buf.Append("---");
            buf.Append(" ").Append(iEntry.Name).Append("  ").Append(iEntry.NativeGuid);
            System.Console.WriteLine(buf.ToString());
            System.DirectoryServices.DirectoryEntries dirEntries = iEntry.Children;
            for (System.Collections.IEnumerator enumerator = dirEntries.GetEnumerator(); enumerator.MoveNext(); ) {
                System.DirectoryServices.DirectoryEntry childEntry = (System.DirectoryServices.DirectoryEntry) enumerator.Current;
                dumpEntry(childEntry, iLevel + 1);
            }
        }
        /// <summary>
        /// Ensures iTargetDir\bin exists, then searches iPathList in order for
        /// code\clr\CATJsyASPBootstrap.dll and copies the first one found, overwriting any older
        /// copy. With paths {A, B} where both hold the DLL, only A's copy is used. Failing to
        /// create bin, failing to copy, or finding no DLL (including an empty iPathList) ends the
        /// process with exit code 1.
        /// </summary>
        private void initializeBinDirectory(string iTargetDir, string[] iPathList) {
            System.Console.WriteLine("Initialize bin directory");
            if (!System.IO.Directory.Exists(iTargetDir + "\\" + "bin")) {
                try {
                    System.IO.Directory.CreateDirectory(iTargetDir + "\\" + "bin");
                }
                catch (System.Exception exc) {
                    System.Console.WriteLine("cannot create bin directory" + exc);
                    System.Console.WriteLine("aborting");
                    System.Environment.Exit(1);
                }
            }
            bool found = false;
            for (int i = 0; i < iPathList.Length; i++) if (System.IO.File.Exists(iPathList[i] + "\\" + "code" + "\\" + "clr" + "\\" + "CATJsyASPBootstrap.dll")) {
                try {
                    System.IO.File.Copy(iPathList[i] + "\\" + "code" + "\\" + "clr" + "\\" + "CATJsyASPBootstrap.dll", iTargetDir + "\\" + "bin" + "\\" + "CATJsyASPBootstrap.dll", true);
                    found = true;
                }
                catch (System.Exception exc) {
                    System.Console.WriteLine("cannot copy CATJsyASPBootstrap.dll " + exc);
                    System.Console.WriteLine("aborting");
                    System.Environment.Exit(1);
                }
                // The break runs after the first existing DLL, so later paths are never consulted.
                break;
            }
            if (!found) {
                System.Console.WriteLine("file CATJsyASPBootstrap.dll not found in installPath concatenation");
                System.Console.WriteLine("aborting");
                System.Environment.Exit(1);
            }
        }
        /// <summary>
        /// Creates iTargetDir\logs if missing. The Web.config written by createWebConfig points
        /// CATStdoutFile and CATStderrFile into this folder; failure ends the process with exit
        /// code 1.
        /// </summary>
        private void initializeLogsDirectory(string iTargetDir) {
            System.Console.WriteLine("Initialize logs directory");
            if (!System.IO.Directory.Exists(iTargetDir + "\\" + "logs")) {
                try {
                    System.IO.Directory.CreateDirectory(iTargetDir + "\\" + "logs");
                }
                catch (System.Exception exc) {
                    System.Console.WriteLine("cannot create logs directory" + exc);
                    System.Console.WriteLine("aborting");
                    System.Environment.Exit(1);
                }
            }
        }
        /// <summary>
        /// Writes iTargetDir\Web.config, replacing any existing file. The order of sections is
        /// system.web, then the location elements from createUnsecuredServletsXml, then
        /// appSettings. If the file cannot be opened, the error is printed and the method returns
        /// normally without writing anything. iDbParams must hold at least four elements, because
        /// indexes 0 to 3 are read.
        /// </summary>
        private void createWebConfig(string iRootURI, string iTargetDir, string iInstallPath, string[] iDbParams) {
            System.Console.WriteLine("Create Web.config file");
            System.IO.StreamWriter writer = null;
            try {
                writer = new System.IO.StreamWriter(System.IO.Path.Combine(iTargetDir, "Web.config"));
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
            }
            if (writer != null) {
                writer.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                writer.WriteLine("<configuration>");
                writer.WriteLine("");
                writer.WriteLine("   <system.web>");
                writer.WriteLine("");
                writer.WriteLine("      <!--  DYNAMIC DEBUG COMPILATION");
                writer.WriteLine("      Set compilation debug=\"true\" to enable ASPX debugging.  Otherwise, setting this value to");
                writer.WriteLine("      false will improve runtime performance of this application. ");
                writer.WriteLine("      Set compilation debug=\"true\" to insert debugging symbols (.pdb information)");
                writer.WriteLine("      into the compiled page. Because this creates a larger file that executes");
                writer.WriteLine("      more slowly, you should set this value to true only when debugging and to");
                writer.WriteLine("      false at all other times. For more information, refer to the documentation about");
                writer.WriteLine("      debugging ASP.NET files.");
                writer.WriteLine("      -->");
                writer.WriteLine("");
                writer.WriteLine("      <compilation ");
                writer.WriteLine("      defaultLanguage=\"VJ#\"");
                writer.WriteLine("      debug=\"false\"");
                writer.WriteLine("      />");
                writer.WriteLine("");
                writer.WriteLine("      <!--  CUSTOM ERROR MESSAGES");
                writer.WriteLine("      Set customError mode values to control the display of user-friendly ");
                writer.WriteLine("      error messages to users instead of error details (including a stack trace):");
                writer.WriteLine("");
                writer.WriteLine("      \"On\" Always display custom (friendly) messages  ");
                writer.WriteLine("      \"Off\" Always display detailed ASP.NET error information.");
                writer.WriteLine("      \"RemoteOnly\" Display custom (friendly) messages only to users not running ");
                writer.WriteLine("      on the local Web server. This setting is recommended for security purposes, so ");
                writer.WriteLine("      that you do not display application detail information to remote clients.");
                writer.WriteLine("      -->");
                writer.WriteLine("      <customErrors ");
                writer.WriteLine("      mode=\"RemoteOnly\" ");
                writer.WriteLine("      /> ");
                writer.WriteLine("");
                writer.WriteLine("      <!--  AUTHENTICATION ");
                writer.WriteLine("      This section sets the authentication policies of the application. Possible modes are \"Windows\", \"Forms\", ");
                writer.WriteLine("      \"Passport\" and \"None\"");
                writer.WriteLine("      -->");
                // Windows authentication is the active mode. The Forms block that follows is
                // written inside an XML comment; its loginUrl is built from iRootURI, so "/webURI"
                // gives "/webURI/Logon.aspx", the page that createLogonAspx writes.
                writer.WriteLine("      <authentication mode=\"Windows\" /> ");
                writer.WriteLine("      <!--");
                writer.WriteLine("      <authentication mode=\"Forms\" >");
                writer.WriteLine("\t\t\t<forms name=\"LtpaToken\" loginUrl=\"" + iRootURI + "" + "/Logon.aspx\"/>");
                writer.WriteLine("      </authentication>");
                writer.WriteLine("      <authorization >");
                writer.WriteLine("\t\t\t<deny users=\"?\"/>");
                writer.WriteLine("      </authorization>");
                writer.WriteLine("      -->");
                writer.WriteLine("");
                writer.WriteLine("      <!--  APPLICATION-LEVEL TRACE LOGGING");
                writer.WriteLine("      Application-level tracing enables trace log output for every page within an application. ");
                writer.WriteLine("      Set trace enabled=\"true\" to enable application trace logging.  If pageOutput=\"true\", the");
                writer.WriteLine("      trace information will be displayed at the bottom of each page.  Otherwise, you can view the ");
                writer.WriteLine("      application trace log by browsing the \"trace.axd\" page from your web application");
                writer.WriteLine("      root. ");
                writer.WriteLine("      -->");
                writer.WriteLine("      <trace");
                writer.WriteLine("      enabled=\"false\"");
                writer.WriteLine("      requestLimit=\"10\"");
                writer.WriteLine("      pageOutput=\"false\"");
                writer.WriteLine("      traceMode=\"SortByTime\"");
                writer.WriteLine("      localOnly=\"true\"");
                writer.WriteLine("      />");
                writer.WriteLine("");
                writer.WriteLine("      <!--  SESSION STATE SETTINGS");
                writer.WriteLine("      By default ASP.NET uses cookies to identify which requests belong to a particular session. ");
                writer.WriteLine("      If cookies are not available, a session can be tracked by adding a session identifier to the URL. ");
                writer.WriteLine("      To disable cookies, set sessionState cookieless=\"true\".");
                writer.WriteLine("      -->");
                writer.WriteLine("      <sessionState ");
                writer.WriteLine("      mode=\"InProc\"");
                writer.WriteLine("      stateConnectionString=\"tcpip=127.0.0.1:42424\"");
                writer.WriteLine("      sqlConnectionString=\"data source=127.0.0.1;user id=sa;password=\"");
                writer.WriteLine("      cookieless=\"false\" ");
                writer.WriteLine("      timeout=\"20\" ");
                writer.WriteLine("      />");
                writer.WriteLine("");
                writer.WriteLine("      <!--  GLOBALIZATION");
                writer.WriteLine("      This section sets the globalization settings of the application. ");
                writer.WriteLine("      -->");
                writer.WriteLine("      <globalization ");
                writer.WriteLine("      requestEncoding=\"utf-8\" ");
                writer.WriteLine("      responseEncoding=\"utf-8\" ");
                writer.WriteLine("      />");
                writer.WriteLine("");
                writer.WriteLine("      <httpModules>");
                // The module and handler types come from the CATJsyASPBootstrap assembly that
                // initializeBinDirectory copies into bin. The handler path *.catservlet matches
                // the IIS script map added in configureIIS.
                writer.WriteLine("\t\t\t<add type=\"ASPBootstrap.IISModule, CATJsyASPBootstrap\" name=\"Redirect\" />");
                writer.WriteLine("      </httpModules>");
                writer.WriteLine("      <httpHandlers>");
                writer.WriteLine("         <add verb=\"*\" path=\"*.catservlet\" type=\"ASPBootstrap.IISHandler, CATJsyASPBootstrap\" />");
                writer.WriteLine("      </httpHandlers>");
                writer.WriteLine("");
                writer.WriteLine("   </system.web>");
                writer.WriteLine("");
                // Called while the writer is open, so each location element lands directly under
                // configuration, between system.web and appSettings.
                createUnsecuredServletsXml(iInstallPath, writer);
                writer.WriteLine("   <appSettings>");
                // Persistency0 to Persistency3 take iDbParams[0] to iDbParams[3] in order,
                // inserted into the value attribute as given.
                writer.WriteLine("     <add key=\"Persistency0\" value=\"" + iDbParams[0] + "" + "\" />");
                writer.WriteLine("     <add key=\"Persistency1\" value=\"" + iDbParams[1] + "" + "\" />");
                writer.WriteLine("     <add key=\"Persistency2\" value=\"" + iDbParams[2] + "" + "\" />");
                writer.WriteLine("     <add key=\"Persistency3\" value=\"" + iDbParams[3] + "" + "\" />");
                writer.WriteLine("     <add key=\"Environment\" value=\"default\" />");
                // Path.Combine joins the target folder and "logs\\SystemOut.txt". For example,
                // "C:\\Web\\App" gives "C:\\Web\\App\\logs\\SystemOut.txt", inside the folder
                // initializeLogsDirectory creates.
                writer.WriteLine("     <add key=\"CATStdoutFile\" value=\"" + System.IO.Path.Combine(iTargetDir, "logs\\SystemOut.txt") + "" + "\" />");
                writer.WriteLine("     <add key=\"CATStderrFile\" value=\"" + System.IO.Path.Combine(iTargetDir, "logs\\SystemErr.txt") + "" + "\" />");
                // The whole iInstallPath string is stored, which may contain several paths
                // separated by ';', as createUnsecuredServletsXml expects.
                writer.WriteLine("     <add key=\"CATInstallPath\" value=\"" + iInstallPath + "" + "\" />");
                writer.WriteLine("   </appSettings>");
                writer.WriteLine("");
                writer.WriteLine("</configuration>");
                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Writes a Global.asax whose Session_OnEnd handler looks up the "CATJSystem.CATSession"
        /// session value and uses reflection to call a parameterless endOfSession method on it,
        /// public or not. When the value or the method is missing, nothing is called. If the file
        /// cannot be opened, the error is printed and nothing is written.
        /// </summary>
        private void createGlobalAsax(string iTargetDir) {
            System.Console.WriteLine("Create Global.asax file");
            System.IO.StreamWriter writer = null;
            try {
                writer = new System.IO.StreamWriter(System.IO.Path.Combine(iTargetDir, "Global.asax"));
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
            }
            if (writer != null) {
                writer.WriteLine("<%@ Application %>");
                writer.WriteLine("<%@ Import Namespace=\"System.Reflection\" %>");
                writer.WriteLine("<Script language=\"C#\" runat=\"server\">");
                writer.WriteLine("     void Session_OnEnd() {");
                writer.WriteLine("        Object session = Session[\"CATJSystem.CATSession\"];");
                writer.WriteLine("        if ( session != null ) {");
                writer.WriteLine("            MethodInfo method = session.GetType().GetMethod(\"endOfSession\", BindingFlags.Instance|BindingFlags.FlattenHierarchy|BindingFlags.Public|BindingFlags.NonPublic, null, new Type[]{},null);");
                writer.WriteLine("            if ( method != null )");
                writer.WriteLine("                method.Invoke(session, null);");
                writer.WriteLine("        }");
                writer.WriteLine("     }");
                writer.WriteLine("</script>");
                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Writes a two-line Logon.aspx whose page class is ASPBootstrap.Logon; it is the login URL
        /// named in the commented-out Forms section of Web.config.
        /// </summary>
        private void createLogonAspx(string iTargetDir) {
            System.Console.WriteLine("Create Logon.aspx file");
            System.IO.StreamWriter writer = null;
            try {
                writer = new System.IO.StreamWriter(System.IO.Path.Combine(iTargetDir, "Logon.aspx"));
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
            }
            if (writer != null) {
                writer.WriteLine("<%@ Page Language=\"c#\" AutoEventWireup=\"false\" Inherits=\"ASPBootstrap.Logon\" %>");
                writer.WriteLine("<form id=\"Login\" method=\"post\" runat=\"server\" />");
                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Scans code\clr under each entry of iPathList for DLLs and registers each assembly that
        /// has a concrete ServicedComponent subclass into the COM+ application named by appName,
        /// creating that application if needed. Registration errors are printed and the scan
        /// continues. Code access security is switched off for the duration, and it is switched
        /// back on at the end only if it was on at the start.
        /// </summary>
        private void registerAssemblies(string[] iPathList) {
            bool securityEnabled = System.Security.SecurityManager.SecurityEnabled;
            if (securityEnabled) System.Security.SecurityManager.SecurityEnabled = false;
            System.EnterpriseServices.RegistrationHelper rh = new System.EnterpriseServices.RegistrationHelper();
            System.Type serviceComponentType = typeof(System.EnterpriseServices.ServicedComponent);
            System.Collections.Hashtable hasher = new System.Collections.Hashtable();
            for (int i = 0; i < iPathList.Length; i++) {
                string dir = System.IO.Path.Combine(iPathList[i], "code\\clr");
                string[] files = System.IO.Directory.GetFiles(dir, "*.dll");
                int nfiles = files.Length;
                for (var f = 0; f < nfiles; f++) {
                    int index = files[f].LastIndexOf('\\');
                    string name = files[f].Substring(index + 1);
                    // The table is keyed by bare file name, so the first path wins. For example,
                    // with A\code\clr\X.dll and B\code\clr\X.dll, only A's file is loaded and
                    // registered.
                    if (hasher[name] == null) {
                        hasher[name] = name;
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(files[f]);
                        System.Type[] types = null;
                        try {
                            types = assembly.GetTypes();
                        }
                        catch (System.Reflection.ReflectionTypeLoadException ex) {
                            // ReflectionTypeLoadException.Types holds the types that did load and
                            // null for those that failed, so the scan still sees the good types;
                            // the null check below skips the failed ones.
                            types = ex.Types;
                        }
                        if (types != null) {
                            // InstallAssembly registers the whole assembly, so the loop breaks
                            // after the first qualifying type and each file is registered at most
                            // once.
                            for (var it = 0; it < types.Length; it++) if (types[it] != null && types[it].IsSubclassOf(serviceComponentType) && !types[it].IsAbstract) {
                                System.Console.WriteLine("Registering assembly " + files[f]);
                                // appName and appFile are passed by ref, so they are reset for
                                // every file before the call.
                                string appName = "PPR Components";
                                string appFile = null;
                                try {
                                    rh.InstallAssembly(files[f], ref appName, ref appFile, System.EnterpriseServices.InstallationFlags.FindOrCreateTargetApplication);
                                    System.Console.WriteLine("Assembly " + files[f] + " correctly registered");
                                }
                                catch (System.EnterpriseServices.RegistrationException exc) {
                                    System.Console.Error.WriteLine("ERROR : Assembly " + files[f] + " registration failed");
                                    if (exc.InnerException != null) System.Console.Error.WriteLine("Reason: " + exc.InnerException.Message);
                                }
                                catch (System.Exception exc) {
                                    System.Console.Error.WriteLine("Assembly " + files[f] + " registration failed");
                                    System.Console.Error.WriteLine(exc.Message);
                                    System.Console.Error.WriteLine(exc.StackTrace);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            if (securityEnabled) System.Security.SecurityManager.SecurityEnabled = true;
        }
        /// <summary>
        /// Does the same job as initializeBinDirectory for CATJdgSPSBootstrap.dll, copying it into
        /// iIISPath\bin. Instead of exiting, it returns 1 on any failure and 0 on success; only the
        /// first path that holds the DLL is copied.
        /// </summary>
        private int initializeSPSBinDirectory(string iIISPath, string[] iPathList) {
            System.Console.WriteLine("Initialize SPS bin directory");
            if (!System.IO.Directory.Exists(iIISPath + "\\" + "bin")) {
                try {
                    System.IO.Directory.CreateDirectory(iIISPath + "\\" + "bin");
                }
                catch (System.Exception exc) {
                    System.Console.WriteLine("cannot create SPS bin directory" + exc);
                    System.Console.WriteLine("aborting");
                    return 1;
                }
            }
            bool found = false;
            for (int i = 0; i < iPathList.Length; i++) if (System.IO.File.Exists(iPathList[i] + "\\" + "code" + "\\" + "clr" + "\\" + "CATJdgSPSBootstrap.dll")) {
                try {
                    System.IO.File.Copy(iPathList[i] + "\\" + "code" + "\\" + "clr" + "\\" + "CATJdgSPSBootstrap.dll", iIISPath + "\\" + "bin" + "\\" + "CATJdgSPSBootstrap.dll", true);
                    found = true;
                }
                catch (System.Exception exc) {
                    System.Console.WriteLine("cannot copy CATJdgSPSBootstrap.dll" + exc);
                    System.Console.WriteLine("aborting");
                    return 1;
                }
                break;
            }
            if (!found) {
                System.Console.WriteLine("file CATJdgSPSBootstrap.dll not found in installPath concatenation");
                System.Console.WriteLine("aborting");
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Edits an existing web.config in three stages, each saved to disk on success: append
        /// appSettings keys, add a SafeControl for the bootstrap assembly, then add the
        /// *.catservlet httpHandler. A failing stage prints the exception and returns -1, while the
        /// earlier stages stay saved. Load sits outside the try blocks, so a missing or malformed
        /// file throws to the caller.
        /// </summary>
        private int modifySPSWebConfig(string iIISPath, string[] iDbParams, string iInstallPath, string[] iPathList, bool lODT, bool lTrace) {
            System.Console.WriteLine("Modify web.config file for SPS");
            string webConfigPath = iIISPath + "\\" + "web.config";
            System.Xml.XmlDocument webConfig = new System.Xml.XmlDocument();
            webConfig.Load(webConfigPath);
            try {
                System.Xml.XmlNode settings = webConfig.SelectSingleNode("configuration/appSettings");
                // When appSettings exists, node starts with its current children and the new keys
                // are appended after them.
                string node = settings != null ? settings.InnerXml : "";
                // When appSettings is missing, node starts with all of configuration's current
                // inner XML, followed by an opening appSettings tag. Writing it back to
                // configuration later keeps the existing children and adds the new section at the
                // end; for example, "<system.web/>" becomes
                // "<system.web/><appSettings>...</appSettings>".
                if (settings == null) {
                    node += webConfig.SelectSingleNode("configuration").InnerXml;
                    node += "<appSettings>";
                }
                // In the lODT case, fixed test values are written for Persistency1 to Persistency3
                // plus Environment, with no Persistency0, CATInstallPath or trace file keys.
                // Otherwise the values come from iDbParams[0..3] and iInstallPath.
                if (!lODT) {
                    node += "<add key=\"Persistency0\" value=\"" + iDbParams[0] + "" + "\" />\n";
                    node += "<add key=\"Persistency1\" value=\"" + iDbParams[1] + "" + "\" />\n";
                    node += "<add key=\"Persistency2\" value=\"" + iDbParams[2] + "" + "\" />\n";
                    node += "<add key=\"Persistency3\" value=\"" + iDbParams[3] + "" + "\" />\n";
                    node += "<add key=\"Environment\" value=\"default\" />\n";
                    string tracePath;
                    // Only with lTrace are the stdout, stderr and webpart output keys added, all
                    // pointing at files in one fixed folder.
                    if (lTrace) {
                        tracePath = "C:\\InetPub\\wwwroot\\Traces";
                        node += "<add key=\"CATStdoutFile\" value=\"" + System.IO.Path.Combine(tracePath, "SystemOut.txt") + "" + "\" />\n";
                        node += "<add key=\"CATStderrFile\" value=\"" + System.IO.Path.Combine(tracePath, "SystemErr.txt") + "" + "\" />\n";
                        node += "<add key=\"CATStdWebpartFile\" value=\"" + System.IO.Path.Combine(tracePath, "WebpartOut.txt") + "" + "\" />\n";
                    }
                    node += "<add key=\"CATInstallPath\" value=\"" + iInstallPath + "" + "\" />\n";
                }
                else {
                    node += "<add key=\"Persistency1\" value=\"Persistency1Test\" />";
                    node += "<add key=\"Persistency2\" value=\"Persistency2Test\" />";
                    node += "<add key=\"Persistency3\" value=\"Persistency3Test\" />";
                    node += "<add key=\"Environment\" value=\"default\" />";
                }
                if (settings == null) {
                    // The closing tag differs between the two cases only by its trailing newline.
                    if (!lODT) node += "</appSettings>\n"; else node += "</appSettings>";
                    settings = webConfig.SelectSingleNode("configuration");
                }
                // InnerXml replaces all children of the node. When appSettings already exists, its
                // earlier children are kept ahead of the keys built above.
                settings.InnerXml = node;
                webConfig.Save(webConfigPath);
            }
            catch (System.Exception exc) {
                System.Console.WriteLine("Cannot define AppSettings");
                System.Console.WriteLine("e: " + exc);
                return -1;
            }
            try {
                // The SafeControl stage runs only when the DLL is already in bin, as
                // initializeSPSBinDirectory leaves it. Otherwise the stage is skipped and
                // _bootstrapFullName keeps its previous value.
                if (System.IO.File.Exists(iIISPath + "\\" + "bin" + "\\" + "CATJdgSPSBootstrap.dll")) {
                    System.Reflection.Assembly bootstrapAssembly = System.Reflection.Assembly.LoadFrom(iIISPath + "\\" + "bin" + "\\" + "CATJdgSPSBootstrap.dll");
                    // FullName is the display name with version, culture and public key token. It
                    // goes verbatim into the SafeControl Assembly attribute and the handler type
                    // string.
                    _bootstrapFullName = bootstrapAssembly.FullName;
                    System.Xml.XmlNode safeControls = webConfig.SelectSingleNode("configuration/SharePoint/SafeControls");
                    // When the configuration/SharePoint/SafeControls node is absent,
                    // SelectSingleNode returns null and this line throws. The catch below then
                    // prints the exception and returns -1.
                    System.Xml.XmlNodeList existingNodes = safeControls.ChildNodes;
                    bool alreadyDefined = false;
                    for (int i = 0; i < existingNodes.Count; i++) {
                        if (existingNodes.Item(i) is System.Xml.XmlComment) {
                            continue;
                        }
                        if (existingNodes.Item(i) is System.Xml.XmlWhitespace) {
                            continue;
                        }
                        // Comments, whitespace and nodes without an Assembly attribute are
                        // skipped. A node matches when its Assembly value contains
                        // "CATJdgSPSBootstrap" by case-sensitive comparison, so an entry for a
                        // different version still counts as present.
                        if (existingNodes.Item(i).Attributes["Assembly"] == null) {
                            continue;
                        }
                        if (existingNodes.Item(i).Attributes["Assembly"].Value.IndexOf("CATJdgSPSBootstrap", System.StringComparison.Ordinal) != -1) {
                            alreadyDefined = true;
                            break;
                        }
                    }
                    if (!alreadyDefined) {
                        // The new element is appended by rebuilding InnerXml from the existing
                        // markup plus the new tag, which reparses all children of the section.
                        string handler = safeControls.InnerXml + "<SafeControl Assembly=\"" + _bootstrapFullName + "" + "\" Namespace=\"SPSBootstrap\" TypeName=\"*\" Safe=\"True\"" + " />";
                        safeControls.InnerXml = handler;
                        webConfig.Save(webConfigPath);
                    }
                }
            }
            catch (System.Exception exc) {
                System.Console.WriteLine("Cannot define SafeControls");
                System.Console.WriteLine("e: " + exc);
                return -1;
            }
            try {
                System.Xml.XmlNode handlers = webConfig.SelectSingleNode("configuration/system.web/httpHandlers");
                System.Xml.XmlNodeList existingNodes = handlers.ChildNodes;
                bool alreadyDefined = false;
                for (int i = 0; i < existingNodes.Count; i++) {
                    if (existingNodes.Item(i) is System.Xml.XmlComment) {
                        continue;
                    }
                    if (existingNodes.Item(i) is System.Xml.XmlWhitespace) {
                        continue;
                    }
                    if (existingNodes.Item(i).Attributes["path"] == null) {
                        continue;
                    }
                    // Handler paths are compared ignoring case, so an existing "*.CATSERVLET"
                    // entry also stops the add.
                    if (string.Equals(existingNodes.Item(i).Attributes["path"].Value, "*.catservlet", System.StringComparison.OrdinalIgnoreCase)) {
                        alreadyDefined = true;
                        break;
                    }
                }
                if (!alreadyDefined) {
                    // The handler type is SPSBootstrap.SPSHandler in the assembly named by
                    // _bootstrapFullName, so this stage depends on the SafeControl stage having
                    // set that field.
                    string handler = handlers.InnerXml + "<add verb=\"*\" path=\"*.catservlet\" validate=\"false\" type=\"SPSBootstrap.SPSHandler, " + _bootstrapFullName + "" + "\" />";
                    handlers.InnerXml = handler;
                    webConfig.Save(webConfigPath);
                }
            }
            catch (System.Exception exc) {
                System.Console.WriteLine("Cannot define httphandlers");
                System.Console.WriteLine("e: " + exc);
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Reads the install location from the registry and starts stsadm to register iExcludedURL
        /// as an exclusion path. A missing registry key returns 0, treated as nothing to do. It
        /// returns -1 if the process cannot be started, and 0 once it has started; the method does
        /// not wait for stsadm to finish.
        /// </summary>
        private int excludeRootFromSPS(string iExcludedURL) {
            System.Console.WriteLine("****** excludeRootFromSPS ********");
            Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\6.0");
            if (myKey == null) return 0;
            // No separator is inserted before "bin", so the registry value must end with a
            // backslash; "X\\" gives "X\\bin".
            string lPath = myKey.GetValue("location") + "" + "bin";
            if (lPath != null) {
                try {
                    System.Console.WriteLine("Launching: " + lPath + "" + "\\stsadm.exe -o addpath -url " + iExcludedURL + "" + " -type exclusion");
                    // Double quotes are removed before the URL is wrapped in quotes, so a quote
                    // inside it cannot end the quoted argument early. A null URL becomes an empty
                    // string. The message above prints the URL as given.
                    string safeUrl = iExcludedURL == null ? "" : iExcludedURL.Replace("\"", "");
                    // Process.Start returns as soon as the process starts; stsadm's exit code is
                    // never read.
                    System.Diagnostics.Process.Start(lPath + "" + "\\stsadm.exe", "-o addpath -url \"" + safeUrl + "\" -type exclusion");
                }
                catch (System.Exception exc) {
                    System.Console.Error.WriteLine("Cannot launch stsadm");
                    System.Console.Error.WriteLine("e: " + exc);
                    return -1;
                }
            }
            else {
                System.Console.Error.WriteLine("Web Server not found in registry");
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Ensures iIISPath\wpcatalog exists, then calls the static generateDWPFiles(String,
        /// String, String) method of CATWPDeployment through the java.lang reflection API. It
        /// passes the catalog folder, iWorkPath and _bootstrapFullName. Any failure prints the
        /// exception and returns -1; success returns 0.
        /// </summary>
        private int generateDWPFiles(string iIISPath, string iWorkPath) {
            System.Console.WriteLine("*** generateDWPFiles ***");
            string lPath = System.IO.Path.Combine(iIISPath, "wpcatalog");
            if (!System.IO.Directory.Exists(lPath)) {
                System.Console.WriteLine("Create lPath: " + lPath);
                try {
                    System.IO.Directory.CreateDirectory(lPath);
                }
                catch (System.Exception exc) {
                    System.Console.Error.WriteLine(exc.Message);
                    System.Console.Error.WriteLine(exc.StackTrace);
                    return -1;
                }
            }
            try {
                java.lang.Class cl = java.lang.Class.forName("com.quavanex.catjsystem.catjsyadmin.CATWPDeployment");
                java.lang.reflect.Method method = cl.getMethod("generateDWPFiles", new java.lang.Class[] { java.lang.Class.FromType(typeof(string)), java.lang.Class.FromType(typeof(string)), java.lang.Class.FromType(typeof(string)) });
                // A null target makes invoke call the method as static. _bootstrapFullName is null
                // unless modifySPSWebConfig ran earlier and found the DLL.
                method.invoke(null, new object[] { lPath, iWorkPath, _bootstrapFullName });
            }
            catch (System.Exception exc) {
                System.Console.Error.WriteLine(exc.Message);
                System.Console.Error.WriteLine(exc.StackTrace);
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Collects the servlets that opt out of authentication and writes a location element for
        /// each one into the open Web.config writer. Each ';'-separated install path is searched in
        /// its resources\servlet folder for *.XMLServlet files, and folders that do not exist are
        /// skipped. A file whose root element has Authenticated="false" (any case) becomes an
        /// allow-all rule. For example, Login.XMLServlet yields location path "Login.catservlet".
        /// </summary>
        private void createUnsecuredServletsXml(string iInstallPath, System.IO.StreamWriter iWriter) {
            System.Collections.Specialized.StringCollection servletLogins = new System.Collections.Specialized.StringCollection();
            System.Collections.ArrayList unsecuredServlets = new System.Collections.ArrayList();
            string[] iInstallPaths = iInstallPath.Split(new char[] { ';' });
            int nPaths = iInstallPaths.Length;
            for (var f = 0; f < nPaths; f++) {
                iInstallPaths[f] = System.IO.Path.Combine(iInstallPaths[f], "resources");
                iInstallPaths[f] = System.IO.Path.Combine(iInstallPaths[f], "servlet");
                if (!System.IO.Directory.Exists(iInstallPaths[f])) {
                    continue;
                }
                string[] files = System.IO.Directory.GetFiles(iInstallPaths[f], "*.XMLServlet");
                int nfiles = files.Length;
                for (var index = 0; index < nfiles; index++) {
                    int lastIndex = files[index].LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    // Only the file name is kept, both for the duplicate check and for the later
                    // Combine with the folder.
                    files[index] = files[index].Substring(lastIndex + 1);
                    // StringCollection.Contains is case-sensitive, so the first file of a given
                    // exact name wins across paths. Names that differ only in case are each
                    // processed.
                    if (servletLogins.Contains(files[index])) {
                        continue;
                    }
                    servletLogins.Add(files[index]);
                    try {
                        System.Xml.XmlDocument servletXml = new System.Xml.XmlDocument();
                        servletXml.Load(System.IO.Path.Combine(iInstallPaths[f], files[index]));
                        System.Xml.XmlAttribute attr = servletXml.DocumentElement.Attributes["Authenticated"];
                        // A file that cannot be loaded or parsed is skipped by the empty catch,
                        // and a missing attribute counts as authenticated.
                        if (attr != null && string.Equals(attr.Value, "false", System.StringComparison.OrdinalIgnoreCase)) unsecuredServlets.Add(files[index]);
                    }
                    catch (System.Exception) {
                    }
                }
            }
            for (System.Collections.IEnumerator enumerator = unsecuredServlets.GetEnumerator(); enumerator.MoveNext(); ) {
                string unsecuredServlet = (string) enumerator.Current;
                // The search ignores case, as GetFiles does, so a file named with other casing,
                // such as x.xmlservlet, is still found.
                int index = unsecuredServlet.IndexOf(".XMLServlet", System.StringComparison.OrdinalIgnoreCase);
                // Keeps the text before the extension, so "Login.XMLServlet" gives "Login". The
                // location path then reuses that name with ".catservlet", which matches the
                // handler mapping.
                unsecuredServlet = unsecuredServlet.Substring(0, index);
                iWriter.WriteLine("   <location path=\"" + unsecuredServlet + "" + ".catservlet\">");
                iWriter.WriteLine("     <system.web>");
                iWriter.WriteLine("       <authorization>");
                iWriter.WriteLine("         <allow users=\"*\" />");
                iWriter.WriteLine("       </authorization>");
                iWriter.WriteLine("     </system.web>");
                iWriter.WriteLine("   </location>");
                iWriter.WriteLine("");
            }
        }
        /// <summary>
        /// The constructor sets nothing; both fields keep their defaults until the methods above
        /// assign them.
        /// </summary>
        public DotNetInstaller() {
        }
    }
}
