/*
 * Moves package archives and files between clients and the center's package store on disk.
 * Download and GetFile return open read streams. Upload streams a zip into a fresh temporary
 * folder, extracts it, reads PackageDefinition.xml, replaces any stored package of the same name,
 * registers it and runs an import processor for each item marked Added. UploadPackageItem extracts
 * a zip into an execution handler's per-machine folder, and GetFileList lists that folder. Each
 * call builds its own PackageManager; the only shared state is the configuration manager.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses;
using System.IO;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts.Faults;
using JalvoVan.Std.Diagnostics.Common.Agents;
using JalvoVan.Std.Diagnostics.Common.Packaging;
using JalvoVan.Std.Diagnostics.Common.Utils;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Factories;
using JalvoVan.Std.Diagnostics.Common.Constants;
using JalvoVan.Std.Diagnostics.Common.Configuration;
using PackagingConstants = JalvoVan.Std.Diagnostics.Common.Constants.Packaging;

namespace JalvoVan.Std.Diagnostics.Center.Services.Packaging
{
    public class PackageTransferService : IPackageTransferService
    {
        /// <summary>
        /// Passed to every PackageManager this service builds, except the one in GetFileList; the
        /// parameterless constructor supplies a new ConfigurationManager.
        /// </summary>
        private IConfigurationManager configurationManager;

        public PackageTransferService()
        {
            this.configurationManager = new ConfigurationManager();
        }

        public PackageTransferService(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        #region IPackageTransferService Members

        public DownloadPackageResponse Download(DownloadPackageRequest request)
        {
            DownloadPackageResponse response = new DownloadPackageResponse();

            IRawPackageManager packageManager = new PackageManager(null, this.configurationManager);

            // The stream is returned still open, so whoever consumes the response must close it.
            response.FileContent = File.OpenRead(packageManager.GetPackageFileName(request.PackageName));

            return response;
        }

        public UploadPackageResponse Upload(UploadPackageRequest request)
        {
            IRawPackageManager packageManager = new PackageManager(null, this.configurationManager);
            // A GUID-named subfolder keeps concurrent uploads apart, and the trailing separator
            // lets a file name be appended directly.
            string packageTempClientPath = packageManager.PackageRootDirectory + Path.DirectorySeparatorChar + Guid.NewGuid().ToString() + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(packageTempClientPath);

            string fileNameWithPath;
            int bytesRead;

            try
            {
                // The assignment inside the using keeps the archive path for the decompress and
                // move steps; Path.GetFileName drops any directory part of the client-supplied
                // name.
                using (FileStream fileStream = File.OpenWrite(fileNameWithPath = packageTempClientPath + Path.GetFileName(request.FileName)))
                {
                    byte[] buffer = new byte[8 * 1024];
                    // Copies in 8 KB chunks until Read returns 0 at end of stream.
                    while ((bytesRead = request.FileContent.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileStream.Write(buffer, 0, bytesRead);
                    }
                    request.FileContent.Close();
                }

                // Extracts into the same temporary folder, so the definition file lands beside the
                // archive.
                FolderZipper.Decompress(packageTempClientPath, packageTempClientPath, Path.GetFileName(fileNameWithPath));

                // The definition must sit at the archive root; if it is missing, reading throws
                // and the finally block still removes the temporary folder.
                Package package = new XmlFormatter<Package>().Deserialize(File.ReadAllText(packageTempClientPath + Path.DirectorySeparatorChar + "PackageDefinition.xml"));
                package.CreatorUserId = request.UserId;
                package.IsImported = true;

                string packageDirectory = packageManager.GetPackageDirectory(package.Name);
                // A package with the same name is replaced: its stored archive and its directory
                // are both removed first.
                if (File.Exists(packageManager.GetPackageFileName(package.Name)))
                {
                    File.Delete(packageManager.GetPackageFileName(package.Name));
                    Directory.Delete(packageDirectory, true);
                }

                // The archive is moved out before the folder move, so it ends up at the package
                // file name and not inside the package directory.
                File.Move(fileNameWithPath, packageManager.GetPackageFileName(package.Name));
                // Directory.Move fails if the destination exists, so any leftover directory is
                // removed first.
                if (Directory.Exists(packageDirectory))
                    Directory.Delete(packageDirectory, true);
                Directory.Move(packageTempClientPath, packageDirectory);

                packageManager.ImportPackage(package);

                PackageProcessorFactory packageProcessorFactory = new PackageProcessorFactory();

                foreach (IPackageItem packageItem in package.Items)
                {
                    // Items with any other status are registered with the package but not
                    // imported.
                    if (packageItem.Status == PackageStatusEnum.Added)
                    {
                        ImportPackageProcessorRequest packageProcessorRequest = new ImportPackageProcessorRequest(package.Name, packageItem);
                        IPackageProcessor packageProcessor = packageProcessorFactory.Create(packageProcessorRequest);
                        packageProcessor.Import();
                    }
                }

                return new UploadPackageResponse(package.Name);
            }
            finally
            {
                // After a successful Directory.Move the temporary path no longer exists, so in
                // practice this only cleans up after a failure.
                if (Directory.Exists(packageTempClientPath))
                    Directory.Delete(packageTempClientPath, true);
            }
        }

        public void UploadPackageItem(UploadPackageItemRequest request)
        {
            IRawPackageManager packageManager = new PackageManager(null, this.configurationManager);
            // Each machine gets its own subfolder under the execution handler directory.
            string fileDirectoryPath = packageManager.GetExecutionHandlerDirectory(request.PackageName, request.ExecutionHandler) + Path.DirectorySeparatorChar + request.MachineName + Path.DirectorySeparatorChar;

            if (!Directory.Exists(fileDirectoryPath))
                Directory.CreateDirectory(fileDirectoryPath);

            string fileNameWithPath;
            int bytesRead;
            using (FileStream fileStream = File.OpenWrite(fileNameWithPath = fileDirectoryPath + Path.DirectorySeparatorChar + new Guid().ToString() + ".tmp"))
            {
                byte[] buffer = new byte[8 * 1024];
                while ((bytesRead = request.FileContent.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                }
                request.FileContent.Close();
            }

            // Extracts the archive into the machine folder, then deletes the archive so only its
            // contents remain.
            FolderZipper.Decompress(fileDirectoryPath, fileDirectoryPath, Path.GetFileName(fileNameWithPath));
            File.Delete(fileNameWithPath);
        }

        public GetFileListResponse GetFileList(GetFileListRequest request)
        {
            IRawPackageManager packageManager = new PackageManager(null);

            string directory = packageManager.GetExecutionHandlerDirectory(request.PackageName, request.ExecutionHandler);

            // Only agent execution handlers have per-machine subfolders; for other handlers the
            // whole handler directory is listed.
            if (new List<string>(PackagingConstants.AgentExecutionHandlers).Contains(request.ExecutionHandler))
                directory += Path.DirectorySeparatorChar + request.MachineName;

            List<string> fileList = new List<string>();

            FileSystemHelper.GetFileList(new DirectoryInfo(directory), fileList);

            GetFileListResponse response = new GetFileListResponse();
            response.FileList = fileList.ToArray();

            return response;
        }

        public GetFileResponse GetFile(GetFileRequest request)
        {
            IRawPackageManager packageManager = new PackageManager(null, this.configurationManager);
            // Resolving to a full path collapses ".." segments, so the check below compares the
            // file's real location.
            string fullFileName = Path.GetFullPath(request.FileName);
            if (!IsInsideDirectory(fullFileName, packageManager.PackageRootDirectory))
                throw new UnauthorizedAccessException("The requested file is outside the package directory.");

            GetFileResponse response = new GetFileResponse();
            response.FileContent = File.OpenRead(fullFileName);

            return response;
        }

        private static bool IsInsideDirectory(string fullPath, string baseDirectory)
        {
            // The trailing separator stops a root such as "C:\pkg" from matching "C:\pkg2\a.zip";
            // an empty base falls back to the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case, so "C:\PKG\a.zip" counts as inside "C:\pkg\".
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
