using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using JalvoVan.Std.Client.VaultProcessor.Interface;
using JalvoVan.Std.Client.VaultProcessor.Service.Interface;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Tickets;
using JalvoVan.Std.Vault.Tickets.Interfaces;

namespace JalvoVan.Std.PlmClient.Host
{
    /// <summary>
    /// `vault put <file>... | vault list | vault get <name>... <folder>`: the client's file operations on vault 1.
    /// As the PLM client does, it creates 091's session service from the class regasm registers, initialises it with
    /// the session and takes it from the session by its ProgId; 021's ticket builder collects the operations for the
    /// vault servers of the system configuration (073: ConfigurationSettings next to the program) and builds their
    /// tickets; the service's vault processor (028) opens the sessions, runs the operations and closes the sessions.
    /// </summary>
    public static class VaultJob
    {
        private const string ServiceClass = "JalvoVan.Std.Client.VaultProcessor.Service.VaultProcessorService, JalvoVan.Std.Client.VaultProcessor.Service";
        private const int VaultId = 1;

        public static int Run(SmSessionClass session, string[] args)
        {
            string command = args.Length == 0 ? "" : args[0];
            ITicketBuilder builder = new TicketBuilder();
            if (session.ConfigObject.SystemConfiguration == null)
                session.ConfigObject.SystemConfiguration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create(session.USID);
            builder.Init(session);
            if (command == "put" && args.Length > 1)
                foreach (string file in args.Skip(1))
                    builder.Add(new PutFileDefinition { Priority = 1, VaultId = VaultId, FileName = Path.GetFileName(file), LocalFilePath = Path.GetFullPath(file) });
            else if (command == "list")
                builder.Add(new GetFileListDefinition { Priority = 1, VaultId = VaultId });
            else if (command == "get" && args.Length > 2)
                foreach (string name in args.Skip(1).Take(args.Length - 2))
                    builder.Add(new GetFileDefinition { Priority = 1, VaultId = VaultId, FileName = name, LocalFilePath = Path.Combine(Path.GetFullPath(args[args.Length - 1]), name) });
            else
            {
                Console.WriteLine("vault put <file>... | vault list | vault get <name>... <folder>");
                return 2;
            }

            Type type = Type.GetType(ServiceClass, true);
            string progId = Marshal.GenerateProgIdForType(type);
            ISmService created = (ISmService)Activator.CreateInstance(type);
            created.Init(session);
            object reason;
            if (!created.IsEnabled(session, out reason))
            {
                Console.WriteLine("Session service " + progId + " is disabled: " + reason);
                return 1;
            }
            created.LogIn();
            session.Services[progId] = created;
            IVaultProcessor processor = ((IVaultProcessorService)session.GetService(progId)).VaultProcessor;

            ITicketPackage package = builder.Build();
            bool failed = Print(processor.OpenSessions(package.VaultServerTickets));
            if (!failed)
            {
                failed = Print(processor.ProcessOperations(builder.GetVaultServersOperationDefinitions()));
                Print(processor.CloseSessions(package.VaultServerTickets));
            }
            created.LogOff();
            created.Close();
            return failed ? 1 : 0;
        }

        /// <summary>Prints each result (a list's file names, a fetched file's path); true when one is an error.</summary>
        private static bool Print(IOperationResultsCollection results)
        {
            bool failed = false;
            foreach (IOperationResult result in results)
            {
                FileOperationResult file = result as FileOperationResult;
                Console.WriteLine(result.GetType().Name.Replace("Result", "") + (file == null ? "" : " " + file.FileName) + ": " + result.Status
                    + (string.IsNullOrEmpty(result.Message) ? "" : " (" + result.Message + ")")
                    + (result is GetFileResult && result.Status == OperationStatusEnum.Success ? " -> " + ((GetFileResult)result).LocalFilePath : ""));
                if (result is GetFileListResult && ((GetFileListResult)result).FileNames != null)
                    foreach (string name in ((GetFileListResult)result).FileNames)
                        Console.WriteLine("  " + name);
                failed |= result.Status == OperationStatusEnum.Error;
            }
            return failed;
        }
    }
}
