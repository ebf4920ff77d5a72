// Regulatory-compliance framework (missing from the checkout, written from 041's calls): the system
// log, one text file per category next to this assembly.
using System;
using System.IO;

namespace JalvoVan.Std.RCF.Common
{
    public static class SystemLogger
    {
        private static readonly object syncRoot = new object();

        /// <summary>The file that the category's messages go to.</summary>
        public static string LogFilePath(string category)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(SystemLogger).Assembly.Location), category + "_LogFile.txt");
        }

        public static void WriteError(string message, string category)
        {
            lock (syncRoot)
            {
                File.AppendAllText(LogFilePath(category), DateTime.Now.ToString("s") + " ERROR " + message + Environment.NewLine);
            }
        }
    }
}
