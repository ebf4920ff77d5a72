/*
 * Builds a test CATEnvironment whose CATInstallPath starts with a fresh temp folder, holding a
 * licensing file and any requested files, followed by the install folder of each named part under
 * the repository root. Root comes from this source file's compile-time path, three folders up.
 */
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace Enterprise.Tests.Part108
{
    /// <summary>An environment whose CATInstallPath lists a throwaway folder, then the install folders the parts ship.</summary>
    public static class PPRInstall
    {
        public static string Root
        {
            get { return root(); }
        }

        private static string root([System.Runtime.CompilerServices.CallerFilePath] string iFile = null)
        {
            // CallerFilePath fills iFile with this file's path at compile time, so Root depends on
            // where the source tree was when built, not on the working directory.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(iFile), "../../.."));
        }

        /// <summary>files: relative path, text, ... written under the throwaway folder.</summary>
        public static CATEnvironment Env(string[] parts, params string[] files)
        {
            string tmp = Path.Combine(Path.GetTempPath(), "ppr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmp + "/resources/licensing");
            File.WriteAllText(tmp + "/resources/licensing/CATLM.dat", "PRD PPR.prd 1 0 PPR Navigator\n");
            // files alternates relative path and text, and the i + 1 < Length check skips a
            // trailing path that has no text.
            for (int i = 0; i + 1 < files.Length; i += 2)
            {
                string f = Path.Combine(tmp, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(f));
                File.WriteAllText(f, files[i + 1]);
            }
            string path = tmp;
            foreach (string p in parts)
                path += ";" + Directory.GetDirectories(Root, p + "_*")[0] + "/install";
            // The name is unique per call, so environments from different tests never collide.
            CATEnvironment env = new CATEnvironment("ppr" + Guid.NewGuid().ToString("N"));
            env.setValue("CATInstallPath", path);
            return env;
        }
    }
}
