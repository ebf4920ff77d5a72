using System;
using System.Reflection;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// Loads an assembly by name and creates an object of one of its types, for appenders named in
    /// the configuration.
    /// </summary>
    internal interface IAssemblyBinder
    {
        void SetAssemblyInstance(string assemblyName);
        void GetObjectFromAssembly(string typeName, out object objectInstance, object[] parameters);
    }

    internal class AssemblyBinder : IAssemblyBinder
    {
        private Assembly m_assemblyInstance;

        public void SetAssemblyInstance(string assemblyName)
        {
            // A missing assembly leaves the instance null, so no object is created.
            m_assemblyInstance = Assembly.LoadWithPartialName(assemblyName);
        }

        public void GetObjectFromAssembly(string typeName, out object objectInstance, object[] parameters)
        {
            objectInstance = null;
            if (m_assemblyInstance != null)
            {
                Type type = m_assemblyInstance.GetType(typeName, true, true);
                objectInstance = Activator.CreateInstance(type, parameters);
            }
        }
    }
}
