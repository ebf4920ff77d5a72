using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// A query on a PLM query definition. A condition type is made with this definition as its
	/// argument and writes itself into SmQueryDefinition.
	/// </summary>
	public class JalvoVanQueryDefinition : IJalvoVanQueryDefinition
	{
		private readonly ISmQueryDefinition smQueryDefinition;
		private readonly ArrayList conditions = new ArrayList();

		public JalvoVanQueryDefinition(ISmQueryDefinition smQueryDefinition)
		{
			this.smQueryDefinition = smQueryDefinition;
		}

		public ISmQueryDefinition SmQueryDefinition { get { return smQueryDefinition; } }

		/// <summary>A condition type, or the store-neutral interface of one (IRetrieveNodesCondition, INodeAttributesCondition).</summary>
		public IQueryCondition AddQueryCondition(Type conditionType)
		{
			if (conditionType == typeof(IRetrieveNodesCondition))
				conditionType = typeof(JalvoVanRetrieveNodesCondition);
			else if (conditionType == typeof(INodeAttributesCondition))
				conditionType = typeof(JalvoVanNodeAttributesCondition);
			IQueryCondition condition = (IQueryCondition)Activator.CreateInstance(conditionType, this);
			conditions.Add(condition);
			return condition;
		}
	}

	/// <summary>The nodes of one node type: the class queried (role "F").</summary>
	public class JalvoVanRetrieveNodesCondition : IRetrieveNodesCondition
	{
		private readonly IJalvoVanQueryDefinition queryDefinition;
		private INodeType nodeType;

		public JalvoVanRetrieveNodesCondition(IJalvoVanQueryDefinition queryDefinition)
		{
			this.queryDefinition = queryDefinition;
		}

		public INodeType NodeType
		{
			get { return nodeType; }
			set { nodeType = value; queryDefinition.SmQueryDefinition.Roles.Add(((IJalvoVanNodeType)value).SmClass.ClassId, "F"); }
		}
	}

	/// <summary>Attribute tests on the class queried; a text under "=" with "*" in it matches as a pattern.</summary>
	public class JalvoVanNodeAttributesCondition : INodeAttributesCondition
	{
		private readonly IJalvoVanQueryDefinition queryDefinition;

		public JalvoVanNodeAttributesCondition(IJalvoVanQueryDefinition queryDefinition)
		{
			this.queryDefinition = queryDefinition;
		}

		public void Add(INodeType nodeType, string attributeName, string conditionOperator, object value)
		{
			string text = value as string;
			bool pattern = text != null && conditionOperator == "=" && text.IndexOf('*') >= 0;
			ISmQueryDefinition smQueryDefinition = queryDefinition.SmQueryDefinition;
			smQueryDefinition.Where.Add("", attributeName, pattern ? "LIKE" : conditionOperator, value, smQueryDefinition.CaseSensitive, "F");
		}
	}

	/// <summary>
	/// The objects a reference attribute may point at: the referable objects of the class it
	/// refers to, shown by the attribute's projection.
	/// </summary>
	public class JalvoVanReferenceFactory : IReferenceFactory
	{
		private readonly ISmObjectStore objectStore;

		public JalvoVanReferenceFactory(ISmObjectStore objectStore)
		{
			this.objectStore = objectStore;
		}

		public IList GetReferenceList(IAttributeDefinition attributeDefinition)
		{
			ISmClassAttribute attribute = ((JalvoVanAttributeDefinition)attributeDefinition).SmAttribute;
			ISmClassReferenceObjects objects = objectStore.GetSmClassReferenceList((short)attribute.ReferencedClassId, ProjectionId(attribute));
			ArrayList list = new ArrayList(objects.Count);
			for (int i = 0; i < objects.Count; i++)
				list.Add(objects[i]);
			return list;
		}

		/// <summary>Null when no object of the referenced class has that id.</summary>
		public object GetReferenceDisplayValue(IAttributeDefinition attributeDefinition, object key)
		{
			ISmClassAttribute attribute = ((JalvoVanAttributeDefinition)attributeDefinition).SmAttribute;
			ISmClassReferenceObject referenced = objectStore.GetSmClassReferenceObject((short)attribute.ReferencedClassId, Convert.ToInt32(key), ProjectionId(attribute));
			return referenced == null ? null : referenced.DisplayValue;
		}

		private static int ProjectionId(ISmClassAttribute attribute)
		{
			return attribute.ReferencedProjection == null ? 0 : attribute.ReferencedProjection.Id;
		}
	}
}
