/*
 * Contracts between the center's parts: agent and package records, managers for agents and
 * packages, configuration, database access and the per-handler package processor. Agent,
 * AgentManager, Package, PackageItem, PackageManager, PackageProcessor, ConfigurationManager and
 * DatabaseHelper implement them.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Diagnostics.Common.Data;
using JalvoVan.Std.Diagnostics.Common.Data.DataSets;
using JalvoVan.Std.Diagnostics.Common.Logging;
using JalvoVan.Std.Diagnostics.Common.Packaging;

namespace JalvoVan.Std.Diagnostics.Common.Interfaces
{
    public interface IAgent
    {
        /// <summary>
        /// Read-only here; AgentManager sets it by casting to Agent.
        /// </summary>
        int AgentId { get; }
        string MachineName { get; }
        DateTime LastKeepAliveTime { get; set; }
        bool IsLastErrorRead { get; set; }
        LoggerInfo LoggerInfo { get; set; }
    }

    public interface IAgentManager
    {
        IAgent GetAgent(string machineName);
        void SetAgentIsLastErrorRead(string machineName, bool isRead);
    }

    /// <summary>
    /// Extends the lookup side with registration, keep-alive and taking the next queued command.
    /// </summary>
    public interface IRawAgentManager : IAgentManager
    {
        void RegisterAgent(IAgent agent);
        void KeepAliveAgent(IAgent agent);
        AgentCommandsDS GetNextCommand(IAgent agent);
    }

    public interface IConfigurationManager
    {
        string ConnectionString { get; }
        string PackageRootDirectory { get; }
    }

    public interface IDatabaseHelper
    {
        int ExecuteNonQuery(string commandText, params CommandParameter[] parameters);
    }

    public interface IPackageItem
    {
        string ExecutionHandler { get; }
        PackageStatusEnum Status { get; set; }
    }

    public interface IPackage
    {
        string Name { get; }
        bool IsComplete { get; }
        DateTime LastModificationTime { get; }
        /// <summary>
        /// Package answers true when every item is Executed, which includes having no items.
        /// </summary>
        bool IsReadyToComplete();
    }

    public interface IRawPackageManager
    {
        string PackageRootDirectory { get; }
        string GetPackageFileName(string packageName);
        string GetPackageDirectory(string packageName);
        string GetExecutionHandlerDirectory(string packageName, string executionHandler);
        void ImportPackage(Package package);
        /// <summary>
        /// complete selects complete or open packages, and only those modified at or after
        /// modifiedSince are returned.
        /// </summary>
        List<IPackage> RetrieveAllPackages(bool complete, DateTime modifiedSince);
        void Compress(IPackage package);
    }

    public interface IPackageProcessor
    {
        void Import();
        void CenterExport();
    }
}
