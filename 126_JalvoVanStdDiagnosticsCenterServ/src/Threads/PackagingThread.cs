/*
 * Runs a background pass that compresses unfinished packages once they have gone unchanged for
 * over 30 minutes or report they are ready. It then waits three minutes before the next pass.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Threads;
using JalvoVan.Std.Diagnostics.Common.Packaging;

namespace JalvoVan.Std.Diagnostics.Center.Services.Threads
{
    public class PackagingThread : BaseThread
    {
        /// <summary>
        /// Starts 14 days back and is passed to RetrieveAllPackages on each pass. It moves to the
        /// current time after each compression.
        /// </summary>
        private DateTime lastChecked = DateTime.Now.Subtract(TimeSpan.FromDays(14));
        private IRawPackageManager packageManager = new PackageManager(null);

        public override void ThreadFunc()
        {
            List<IPackage> packages = this.packageManager.RetrieveAllPackages(false, this.lastChecked);
            foreach (IPackage package in packages)
            {
                if (!package.IsComplete)
                {
                    if (DateTime.Now.Subtract(package.LastModificationTime).TotalMinutes > 30 || package.IsReadyToComplete())
                    {
                        this.packageManager.Compress(package);
                        this.lastChecked = DateTime.Now;
                    }
                }
            }

            // A thread joining itself can never finish, so this only blocks for the full 180
            // seconds.
            System.Threading.Thread.CurrentThread.Join(TimeSpan.FromSeconds(180));
        }

    }
}
