/*
 * Loads an assembly by partial name and creates a public instance of a type in it by reflection,
 * for callers such as ProtocolServicesManager that build handlers from configured names.
 * SetAssemblyInstance must run first; until an assembly is set, GetObjectFromAssembly yields null.
 */
using System;
using System.Reflection;

namespace JalvoVan.Std.Sequence.Service.Common
{
	public class AssemblyBinder : IAssemblyBinder
	{
		private Type m_objectType;
		private Assembly m_assemblyInstance;

		public AssemblyBinder()
		{
			this.AssemblyInstance = null;
		}

		public Assembly AssemblyInstance
		{
			get{return this.m_assemblyInstance;}
			set{this.m_assemblyInstance = value;}
		}

		public void SetAssemblyInstance(string assemblyName)
		{						  
			this.AssemblyInstance = Assembly.LoadWithPartialName(assemblyName);
		}


		public void GetObjectFromAssembly(string typeName, out object objectInstance, object[] parameters)
		{
			objectInstance = null;

			if(AssemblyInstance != null)
			{
				// The lookup ignores case and throws when the type is not found.
				this.m_objectType = this.AssemblyInstance.GetType(typeName, true, true);
				objectInstance = this.m_objectType.InvokeMember(null, BindingFlags.CreateInstance | 
					BindingFlags.Instance | 
					BindingFlags.Public,
					null,
					null,
					parameters);
			}
			return;
		}
	}
}
