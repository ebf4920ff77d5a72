// Data-exchange transfer client (missing from the checkout, written from 072's calls): a transfer
// context names a handler by assembly and type; the client loads that assembly and creates the
// handler with the context's settings (IContext: the values a host hands to the handlers, such as
// its PLM session).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer
{
    public interface IContext
    {
        object this[string name] { get; }
    }

    public class Context : IContext
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get { object value; return values.TryGetValue(name, out value) ? value : null; }
            set { values[name] = value; }
        }
    }

    public class TransferContext
    {
        public readonly string AssemblyName;
        public readonly string TypeName;
        public readonly IContext Context;

        public TransferContext(string assemblyName, string typeName, IContext context)
        {
            AssemblyName = assemblyName;
            TypeName = typeName;
            Context = context;
        }
    }

    public class TransferClient
    {
        private readonly object relationHandler;

        /// <summary>Creates AssemblyName.TypeName of the assembly AssemblyName with the context.</summary>
        public TransferClient(TransferContext transferContext)
        {
            Assembly assembly = Assembly.Load(transferContext.AssemblyName);
            Type type = assembly.GetType(transferContext.AssemblyName + "." + transferContext.TypeName, true);
            relationHandler = Activator.CreateInstance(type, transferContext.Context);
        }

        public object RelationHandler
        {
            get { return relationHandler; }
        }
    }
}
