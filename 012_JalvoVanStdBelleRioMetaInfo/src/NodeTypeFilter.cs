/*
 * Decides which node types MetaInfo keeps when loading. A class named State always passes.
 * Otherwise a type passes when no types were added or its class type is among those added. It then
 * fails if service exclusion is on and the class is a service class.
 */
using System;
using System.Collections;

using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementation of INodeTypeFilterProvider.
	/// Providing filter functionality that includes(if set to true) 
	/// only selected class types.
	/// For example: extracts only InternalClasses.
	/// </summary>
	public class NodeTypeFilter : INodeTypeFilterProvider
	{
		private bool excludeServiceNodeTypes; // Default - false
		private ArrayList nodeTypeTypes = new ArrayList();
		
		internal NodeTypeFilter()
		{
			excludeServiceNodeTypes = false;
		}

		#region INodeTypeFilterProvider Members

		public bool IsMatch(INodeType nodeType)
		{
			bool isMatch = false;
			Std.Interop.JalvoVan.SmApplic.ISmClass smClass = (nodeType as BaseJalvoVanNodeType).SmClass;
            bool isState = smClass.Name.ToUpper() == Constants.StateClassName.ToUpper();

			if (isState)
			{
				return true;
			}

			if (this.nodeTypeTypes.Count == 0)
			{
				isMatch = true;
			}
			else
			{
				// Conversion throws for class types that Convert does not map, but only once at
				// least one type has been added.
				isMatch = this.nodeTypeTypes.Contains(Convert.ClassTypeToNodeTypeType(smClass.ClassType));
			}
			bool isService = false;
			if (excludeServiceNodeTypes)
			{
				isService = smClass.IsService;
			}
			return isMatch & (!isService);
		}

		/// <summary>
		/// Adding a type twice throws, so the list holds no duplicates.
		/// </summary>
		public void Add(NodeTypeTypeEnum type)
		{
			if (this.nodeTypeTypes.Contains(type))
			{
				throw (new ApplicationException(
					string.Format("Type '{0}' already defined in NodeTypeFilter", type)));
			}

			this.nodeTypeTypes.Add(type);
		}

		public bool ExcludeServiceNodeTypes
		{
			get
			{
				return this.excludeServiceNodeTypes;
			}
			set
			{
				this.excludeServiceNodeTypes = value;
			}
		}

		#endregion

		public override int GetHashCode()
		{
			int nodeTypeTypesHashCode = 0 ;
			foreach (NodeTypeTypeEnum nodeTypeType in this.nodeTypeTypes)
			{
				nodeTypeTypesHashCode += nodeTypeType.GetHashCode();
			}

			// A sum, so the order in which types were added does not change it; the flag adds 1
			// when set.
			return this.excludeServiceNodeTypes.GetHashCode() + nodeTypeTypesHashCode;
		}

		public static INodeTypeFilterProvider Create()
		{
			return new NodeTypeFilter();
		}
	}
}
