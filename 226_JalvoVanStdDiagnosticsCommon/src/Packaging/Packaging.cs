/*
 * Keeps diagnostics packages as folders under the configured root, each described by a
 * PackageDefinition.xml that is read into and written from Package objects. PackageManager maps
 * names to paths, loads and saves definitions and zips a finished package. PackageProcessor, built
 * by PackageProcessorFactory from an import or export request, either creates an item's results
 * folder or marks the item executed. Each change loads, modifies and saves the whole definition,
 * and each save stamps the modification time that RetrieveAllPackages filters on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using JalvoVan.Std.Diagnostics.Common.Configuration;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Utils;

namespace JalvoVan.Std.Diagnostics.Common.Packaging
{
    /// <summary>
    /// Item states stored in the definition; of these, the shown code itself sets only Executed, in
    /// CenterExport.
    /// </summary>
    public enum PackageStatusEnum
    {
        Added,
        Imported,
        Executed
    }

    /// <summary>One execution handler of a package (what the agents run and send back).</summary>
    public class PackageItem : IPackageItem
    {
        /// <summary>
        /// As XML attributes, each item is one element of the definition carrying ExecutionHandler
        /// and Status.
        /// </summary>
        [XmlAttribute] public string ExecutionHandler { get; set; }
        [XmlAttribute] public PackageStatusEnum Status { get; set; }
    }

    /// <summary>A diagnostics package, as its PackageDefinition.xml describes it.</summary>
    public class Package : IPackage
    {
        public const string DefinitionFileName = "PackageDefinition.xml";

        public Package()
        {
            Items = new List<PackageItem>();
        }

        public string Name { get; set; }
        public string CreatorUserId { get; set; }
        public bool IsImported { get; set; }
        public bool IsComplete { get; set; }
        public DateTime LastModificationTime { get; set; }
        public List<PackageItem> Items { get; set; }

        /// <summary>Ready when every item was executed.</summary>
        public bool IsReadyToComplete()
        {
            // TrueForAll gives true for an empty list, so a package with no items is ready at
            // once.
            return Items.TrueForAll(item => item.Status == PackageStatusEnum.Executed);
        }
    }

    /// <summary>
    /// The packages under the package root: &lt;name&gt;.zip is the package file,
    /// &lt;name&gt;/ its unpacked folder with PackageDefinition.xml and a folder per execution handler.
    /// </summary>
    public class PackageManager : IRawPackageManager
    {
        private readonly IAgentManager agentManager;
        private readonly IConfigurationManager configurationManager;

        /// <summary>
        /// Takes the package root from the application configuration through ConfigurationManager.
        /// </summary>
        public PackageManager(IAgentManager agentManager) : this(agentManager, new ConfigurationManager())
        {
        }

        public PackageManager(IAgentManager agentManager, IConfigurationManager configurationManager)
        {
            this.agentManager = agentManager;
            this.configurationManager = configurationManager;
        }

        public string PackageRootDirectory
        {
            // Read from configuration on each access, so every path below follows the current
            // setting.
            get { return configurationManager.PackageRootDirectory; }
        }

        public string GetPackageFileName(string packageName)
        {
            // Example: root R and name "P1" give R\P1.zip, beside the folder R\P1.
            return Path.Combine(PackageRootDirectory, packageName + ".zip");
        }

        public string GetPackageDirectory(string packageName)
        {
            return Path.Combine(PackageRootDirectory, packageName);
        }

        public string GetExecutionHandlerDirectory(string packageName, string executionHandler)
        {
            // For example, R\P1\LogFiles for the LogFiles handler.
            return Path.Combine(GetPackageDirectory(packageName), executionHandler);
        }

        public Package LoadPackage(string packageName)
        {
            // The name must be that of a package folder holding a definition; otherwise
            // File.ReadAllText throws.
            return new XmlFormatter<Package>().Deserialize(File.ReadAllText(Path.Combine(GetPackageDirectory(packageName), Package.DefinitionFileName)));
        }

        public void SavePackage(Package package)
        {
            package.LastModificationTime = DateTime.Now;
            // The time is stamped before serializing so that it is stored in the file; the folder
            // named by package.Name must already exist.
            File.WriteAllText(Path.Combine(GetPackageDirectory(package.Name), Package.DefinitionFileName), new XmlFormatter<Package>().Serialize(package));
        }

        public void ImportPackage(Package package)
        {
            // Importing writes the definition as given, which also stamps its modification time.
            SavePackage(package);
        }

        public List<IPackage> RetrieveAllPackages(bool complete, DateTime modifiedSince)
        {
            List<IPackage> packages = new List<IPackage>();
            // A missing root yields an empty list rather than an error.
            if (!Directory.Exists(PackageRootDirectory))
                return packages;
            foreach (string directory in Directory.GetDirectories(PackageRootDirectory))
            {
                // Folders without a definition are not treated as packages and are skipped.
                if (!File.Exists(Path.Combine(directory, Package.DefinitionFileName)))
                    continue;
                // The folder name is used as the package name, not the Name stored in the file.
                Package package = LoadPackage(Path.GetFileName(directory));
                // Both filters must hold, and modifiedSince is inclusive: DateTime.MinValue
                // returns every package of the chosen completeness.
                if (package.IsComplete == complete && package.LastModificationTime >= modifiedSince)
                    packages.Add(package);
            }
            return packages;
        }

        /// <summary>Zips the package folder, the agents' results included, into the package file.</summary>
        public void Compress(IPackage package)
        {
            // Reloads from disk rather than using the passed object. Marking and saving before
            // zipping puts IsComplete true into the zipped copy of the definition as well.
            Package complete = LoadPackage(package.Name);
            complete.IsComplete = true;
            SavePackage(complete);
            FolderZipper.Compress(GetPackageDirectory(package.Name), GetPackageFileName(package.Name));
        }
    }

    public abstract class PackageProcessorRequest
    {
        public string PackageName { get; protected set; }
        public string ExecutionHandler { get; protected set; }
    }

    public class ImportPackageProcessorRequest : PackageProcessorRequest
    {
        /// <summary>
        /// Only the item's execution handler is taken; its status is not carried.
        /// </summary>
        public ImportPackageProcessorRequest(string packageName, IPackageItem packageItem)
        {
            PackageName = packageName;
            ExecutionHandler = packageItem.ExecutionHandler;
        }
    }

    public class ExportPackageProcessorRequest : PackageProcessorRequest
    {
        public ExportPackageProcessorRequest(string executionHandler, string packageName, string machineName)
        {
            ExecutionHandler = executionHandler;
            PackageName = packageName;
            MachineName = machineName;
        }

        public string MachineName { get; private set; }
    }

    /// <summary>
    /// The center's side of an execution handler: an imported item gets its results folder, and
    /// an agent's report that it executed the item marks it executed in the package.
    /// </summary>
    public class PackageProcessor : IPackageProcessor
    {
        /// <summary>
        /// Only PackageName and ExecutionHandler are read from the request, so either request type
        /// drives the same processor.
        /// </summary>
        private readonly PackageProcessorRequest request;
        private readonly PackageManager packageManager;

        public PackageProcessor(PackageProcessorRequest request, PackageManager packageManager)
        {
            this.request = request;
            this.packageManager = packageManager;
        }

        public void Import()
        {
            // Creates the handler folder, including any missing parent folders, and does nothing
            // if it already exists.
            Directory.CreateDirectory(packageManager.GetExecutionHandlerDirectory(request.PackageName, request.ExecutionHandler));
        }

        public void CenterExport()
        {
            Package package = packageManager.LoadPackage(request.PackageName);
            // Case-sensitive match on the handler name; the first matching item is taken.
            PackageItem item = package.Items.Find(i => i.ExecutionHandler == request.ExecutionHandler);
            if (item == null)
                throw new ArgumentException("Package " + request.PackageName + " has no item " + request.ExecutionHandler);
            item.Status = PackageStatusEnum.Executed;
            // Saving also moves the package's modification time forward.
            packageManager.SavePackage(package);
        }
    }
}

namespace JalvoVan.Std.Diagnostics.Common.Factories
{
    using JalvoVan.Std.Diagnostics.Common.Packaging;

    public class PackageProcessorFactory
    {
        public IPackageProcessor Create(PackageProcessorRequest request)
        {
            // Each processor gets its own PackageManager, which uses the default configuration and
            // is given no agent manager.
            return new PackageProcessor(request, new PackageManager(null));
        }
    }
}
