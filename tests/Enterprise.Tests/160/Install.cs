/*
 * Creates, on the first read of Path, a temporary install folder holding a servlet descriptor, a
 * descriptor without a class, an environment file, a setting file and a licence file, then sets
 * the install-path environment variable to it. Later reads return the cached folder.
 */
using System;
using System.IO;

namespace Enterprise.Tests.Part160
{
    /// <summary>A throwaway install folder (CATInstallPath) with the descriptor, env, setting and catalogue files the tests use.</summary>
    public static class Install
    {
        /// <summary>
        /// Written into the environment file as the session repository connection.
        /// </summary>
        public const string Repository = "Host=127.0.0.1;Port=5432;Username=catjsy;Password=catjsy;Database=catjsy";
        /// <summary>
        /// Null until the first read of Path.
        /// </summary>
        private static string _path;

        public static string Path
        {
            get
            {
                if (_path != null)
                {
                    // Other parts' tests point CATInstallPath at their own folders in this process.
                    Environment.SetEnvironmentVariable("CATInstallPath", _path);
                    return _path;
                }
                // A GUID in the folder name keeps each process's folder apart.
                string p = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "catjsy-" + Guid.NewGuid().ToString("N"));
                write(p, "resources/servlet/Echo.XMLServlet", "<Servlet Class=\"Enterprise.Tests.Part160.EchoServlet\"/>");
                write(p, "resources/servlet/Broken.XMLServlet", "<Servlet Description=\"no class\"/>");
                // The session cleanup test waits out this timeout of 2.
                write(p, "resources/env/Default.CATEnv", "# test environment\nCATSessionRepository=" + Repository + "\nCATSessionTimeout=2\n");
                // Count holds a value that is not numeric, which the setting test expects getInt
                // to reject.
                write(p, "resources/settings/TranslationService.CATSetting", "TSStorePath = /tmp/ts\nSmall=true\nCount=x12\n");
                write(p, "resources/licensing/CATLM.dat", "PRD W3E.prd 12 1 Web viewer\nPRD InternalDS.prd 1 0 All\nOPT W3E.prd Markup\n");
                Environment.SetEnvironmentVariable("CATInstallPath", p);
                return _path = p;
            }
        }

        private static void write(string root, string rel, string text)
        {
            string f = System.IO.Path.Combine(root, rel);
            // Creates the nested resources folders before the file is written.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(f));
            File.WriteAllText(f, text);
        }
    }
}
