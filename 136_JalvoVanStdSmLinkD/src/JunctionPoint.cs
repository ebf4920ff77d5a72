using System;
using System.IO;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.SmLinkD
{
    /// <summary>
    /// Junction points of SmLinkD. NTFS junctions do not exist on this file system: the nearest it
    /// offers, a directory symbolic link (libc symlink/unlink), stands for one. Source is the link,
    /// Target the directory it points at.
    /// </summary>
    public static class JunctionPoint
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkPath);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlink(string path);

        public static void Create(string source, string target, bool overwrite)
        {
            target = Path.GetFullPath(target);
            if (!Directory.Exists(target))
                throw new IOException("Target path does not exist or is not a directory.");

            if (Exists(source) || Directory.Exists(source))
            {
                if (!overwrite)
                    throw new IOException("Directory already exists and overwrite parameter is false.");
                Delete(source);
            }

            if (symlink(target, source) != 0)
                throw new IOException("Unable to create junction point, error " + Marshal.GetLastWin32Error() + ".");
        }

        public static void Delete(string source)
        {
            if (Exists(source))
            {
                if (unlink(source) != 0)
                    throw new IOException("Unable to delete junction point, error " + Marshal.GetLastWin32Error() + ".");
            }
            else if (Directory.Exists(source))
            {
                Directory.Delete(source, true);
            }
        }

        public static bool Exists(string source)
        {
            var info = new DirectoryInfo(source);
            return (info.Exists || File.Exists(source))
                && (info.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
        }
    }
}
