/*
 * Generates thumbnail images for image files in the vault folders. Start launches a background
 * thread whose Run loop scans the vault root, then waits ten seconds on stopEvent. Stop sets the
 * event and joins the thread, so the loop ends after any scan in progress. An exception in a scan
 * is logged and does not end the thread. ThumbnailConfiguration supplies the size, the file suffix
 * and the on/off setting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Services.Utilities;

namespace JalvoVan.Std.Vault.Services.Thumbnails
{
    public static class ThumbnailConfiguration
    {
        /// <summary>
        /// The appSettings value ThumbnailsGenerationEnabled ("true" turns generation on).
        /// </summary>
        public static bool IsThumbnailsGenerationEnabled
        {
            // A missing setting, or any value other than "true" in any letter case, leaves
            // generation off.
            get { return HostConfiguration.Setting("ThumbnailsGenerationEnabled", "false").Equals("true", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Width and height in pixels. GetThumbnailImage gets exactly 96 by 96, so images that are
        /// not square are stretched to fit.
        /// </summary>
        public const int Size = 96;

        /// <summary>
        /// The suffix is appended to the full file name, so "a.jpg" gets "a.jpg.thumbnail.png".
        /// Because the result still ends in ".png", the scan skips names that end with this suffix.
        /// </summary>
        public const string Extension = ".thumbnail.png";
    }

    /// <summary>
    /// Background thread that writes a thumbnail (name + ".thumbnail.png") beside each image file of
    /// the vaults that lacks one, scanning the vault root every ten seconds.
    /// </summary>
    public class ThumbnailThread
    {
        /// <summary>
        /// A manual-reset event stays signalled once it is set. Start resets it so that a stopped
        /// instance can be started again.
        /// </summary>
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread thread;

        public void Start()
        {
            stopEvent.Reset();
            thread = new Thread(Run) { IsBackground = true, Name = "Vault thumbnails" };
            thread.Start();
        }

        public void Stop()
        {
            stopEvent.Set();
            // Join blocks until Run returns. This can take as long as the scan in progress,
            // because the event is checked only between scans.
            thread.Join();
        }

        private void Run()
        {
            // The do-while scans once at once. WaitOne then returns true as soon as Stop sets the
            // event, which ends the loop; otherwise it times out after ten seconds and the loop
            // scans again.
            do
            {
                try
                {
                    GenerateThumbnails(HostConfiguration.VaultRoot);
                }
                catch (Exception e)
                {
                    // If an image cannot be read, the rest of that scan is abandoned. The file is
                    // tried again on the next pass.
                    SystemLogger.WriteError("Thumbnail generation failed: {0}", e.Message);
                }
            }
            while (!stopEvent.WaitOne(TimeSpan.FromSeconds(10)));
        }

        internal static void GenerateThumbnails(string vaultRoot)
        {
            // A vault root that does not exist means there is nothing to scan, not an error.
            if (!Directory.Exists(vaultRoot))
            {
                return;
            }
            foreach (string vault in Directory.GetDirectories(vaultRoot))
            {
                // Files of open transactions wait under ".transactions" and get theirs once committed.
                if (Path.GetFileName(vault).StartsWith("."))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(vault, "*", SearchOption.AllDirectories))
                {
                    string extension = Path.GetExtension(file).ToLowerInvariant();
                    bool isImage = extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".gif";
                    if (!isImage || file.EndsWith(ThumbnailConfiguration.Extension) || File.Exists(file + ThumbnailConfiguration.Extension))
                    {
                        continue;
                    }
                    // Disposing both images before the next file releases the lock that
                    // Image.FromFile keeps on the source file.
                    using (Image image = Image.FromFile(file))
                    using (Image thumbnail = image.GetThumbnailImage(ThumbnailConfiguration.Size, ThumbnailConfiguration.Size, null, IntPtr.Zero))
                    {
                        thumbnail.Save(file + ThumbnailConfiguration.Extension, ImageFormat.Png);
                    }
                }
            }
        }
    }
}
