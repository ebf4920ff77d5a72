using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// A PLM query that also makes the store-neutral condition types the BOM tools add
	/// (IRetrieveLinksCondition), and keeps every condition added, for the storage to apply.
	/// </summary>
	public class JalvoVanLinksQueryDefinition : JalvoVanQueryDefinition, IJalvoVanQueryDefinition
	{
		private readonly ArrayList conditions = new ArrayList();

		public JalvoVanLinksQueryDefinition(ISmQueryDefinition smQueryDefinition) : base(smQueryDefinition) { }

		public ICollection Conditions { get { return conditions; } }

		public new IQueryCondition AddQueryCondition(Type conditionType)
		{
			IQueryCondition condition = conditionType == typeof(IRetrieveLinksCondition) ? new JalvoVanRetrieveLinksCondition(this) : base.AddQueryCondition(conditionType);
			conditions.Add(condition);
			return condition;
		}
	}

	/// <summary>
	/// The links of one link class from a node (forward: the node is their parent), optionally only
	/// those to nodes of a type: the query's roles "L" and "S" and its link direction.
	/// </summary>
	public class JalvoVanRetrieveLinksCondition : IRetrieveLinksCondition
	{
		private readonly IJalvoVanQueryDefinition queryDefinition;
		private IBaseLinkNodeType linkNodeType;
		private INodeType secondNodeType;
		private LinkDirectionEnum direction;

		public JalvoVanRetrieveLinksCondition(IJalvoVanQueryDefinition queryDefinition)
		{
			this.queryDefinition = queryDefinition;
		}

		public IBaseLinkNodeType LinkNodeType
		{
			get { return linkNodeType; }
			set { linkNodeType = value; queryDefinition.SmQueryDefinition.Roles.Add(((IJalvoVanNodeType)value).SmClass.ClassId, "L"); }
		}

		public INodeType SecondNodeType
		{
			get { return secondNodeType; }
			set
			{
				secondNodeType = value;
				if (value != null)
					queryDefinition.SmQueryDefinition.Roles.Add(((IJalvoVanNodeType)value).SmClass.ClassId, "S");
			}
		}

		public LinkDirectionEnum Direction
		{
			get { return direction; }
			set
			{
				direction = value;
				queryDefinition.SmQueryDefinition.LinkQueryDirection = value == LinkDirectionEnum.Reverse ? LinkQueryDirectionEnum.lqdRelatedToChild : LinkQueryDirectionEnum.lqdChildren;
			}
		}
	}

	/// <summary>
	/// Nodes and links kept in the PLM store. Links of a node come from the PLM query of the
	/// definition; the filter conditions added to it then decide which of them are kept.
	/// </summary>
	public class JalvoVanNodesStorage : INodesStorage
	{
		private readonly ISmObjectStore objectStore;
		private readonly IJalvoVanNodeFactory nodeFactory;

		public JalvoVanNodesStorage(ISmObjectStore objectStore, IJalvoVanNodeFactory nodeFactory)
		{
			this.objectStore = objectStore;
			this.nodeFactory = nodeFactory;
		}

		public ICollection RetrieveLinksForNode(INode node, IQueryDefinition queryDefinition)
		{
			JalvoVanLinksQueryDefinition query = (JalvoVanLinksQueryDefinition)queryDefinition;
			ISmCompositeObjects found = ((IJalvoVanNode)node).SmObject.RetrieveRelationsAndLinks(query.SmQueryDefinition);
			ArrayList links = new ArrayList();
			for (int i = 0; i < found.Count; i++)
			{
				ISmObject link = found[i].ItemByRole("L"), second = found[i].ItemByRole("S");
				bool kept = true;
				foreach (object condition in query.Conditions)
					if (condition is BaseFiltersQueryCondition && !((BaseFiltersQueryCondition)condition).Accepts(link, second))
						kept = false;
				if (kept)
					links.Add(nodeFactory.CreateNodeFromSmObject(link));
			}
			return links;
		}

		/// <summary>The objects the definition's PLM query finds (of its class queried, once each) as nodes.</summary>
		public ICollection RetrieveNodes(IQueryDefinition queryDefinition)
		{
			ISmQuery query = objectStore.NewQuery();
			query.QueryDefinition = ((IJalvoVanQueryDefinition)queryDefinition).SmQueryDefinition;
			query.Run();
			ISmObjects objects = query.QueryDefinition.Roles.Count > 1 ? objectStore.ObjectsFromDataByGroup(query.QueryResult, "F", true) : objectStore.ObjectsFromData(query.QueryResult, true);
			ArrayList nodes = new ArrayList(objects.Count);
			for (int i = 0; i < objects.Count; i++)
				nodes.Add(nodeFactory.CreateNodeFromSmObject(objects[i]));
			return nodes;
		}

		public void RetrieveNodeAttributes(INode node, string[] attributeNames)
		{
			((IJalvoVanNode)node).SmObject.Retrieve();
		}

		public bool IsLinkAllowed(INode parentNode, INode childNode, IBaseLinkNodeType linkNodeType)
		{
			return !parentNode.Equals(childNode);
		}

		/// <summary>Stores a new link object between the link's parent and child nodes.</summary>
		public ILink AddLink(ILink link)
		{
			ISmObject smLink = ((IJalvoVanNode)link).SmObject;
			ISmObject parent = ((IJalvoVanNode)link.ParentNode).SmObject, child = ((IJalvoVanNode)link.ChildNode).SmObject;
			smLink.set_Value("CLASS_ID1", parent.ClassId);
			smLink.set_Value("OBJECT_ID1", parent.ObjectId);
			smLink.set_Value("CLASS_ID2", child.ClassId);
			smLink.set_Value("OBJECT_ID2", child.ObjectId);
			smLink.InsertEx(null);
			return link;
		}

		public void UpdateLink(ILink link)
		{
			((IJalvoVanNode)link).SmObject.UpdateEx(null);
		}

		public void RemoveLink(ILink link)
		{
			((IJalvoVanNode)link).SmObject.DeleteEx(null);
		}

		public void UpdateNode(INode node)
		{
			((IJalvoVanNode)node).SmObject.UpdateEx(null);
		}
	}

	public abstract partial class BaseFiltersQueryCondition
	{
		/// <summary>
		/// True when a link found by the query, and the object at its other end, pass the filter:
		/// revision rule, state and phase of the object; effectivity dates (EFFECTIVE_FROM/UNTIL)
		/// and units (TDM_UNIT_EFFECTIVITY_START/END) of the link. What the filter leaves unset
		/// passes.
		/// </summary>
		public bool Accepts(ISmObject link, ISmObject second)
		{
			ClassFilter s = secondClassFilter, l = linkClassFilter;
			if (second != null)
			{
				if (s.RevisionFilter == RevisionFilterEnum.smLatestRevision && second.RetrieveLastRevisionObject(s.RevisionFilter).ObjectId != second.ObjectId)
					return false;
				if (s.StateID != 0 && Convert.ToInt32(second.get_Value("STATE")) != s.StateID)
					return false;
				if (s.PhaseId != 0 && Convert.ToInt32(second.get_Value("PHASE")) != s.PhaseId)
					return false;
			}
			if (l.DateFrom.HasValue && l.DateTo.HasValue)
			{
				DateTime from = Date(link, "EFFECTIVE_FROM", DateTime.MinValue), until = Date(link, "EFFECTIVE_UNTIL", DateTime.MaxValue);
				bool inside = l.AllowOverlapping ? from <= l.DateTo && until >= l.DateFrom : from <= l.DateFrom && until >= l.DateTo;
				if (!inside)
					return false;
			}
			if (!string.IsNullOrEmpty(l.UnitFrom) || !string.IsNullOrEmpty(l.UnitTo))
			{
				string start = Convert.ToString(link.get_Value("TDM_UNIT_EFFECTIVITY_START")), end = Convert.ToString(link.get_Value("TDM_UNIT_EFFECTIVITY_END"));
				if (!string.IsNullOrEmpty(l.UnitTo) && !string.IsNullOrEmpty(start) && Compare(start, l.UnitTo) > 0)
					return false;
				if (!string.IsNullOrEmpty(l.UnitFrom) && !string.IsNullOrEmpty(end) && Compare(end, l.UnitFrom) < 0)
					return false;
			}
			return true;
		}

		private static DateTime Date(ISmObject link, string name, DateTime unset)
		{
			object value = link.get_Value(name);
			return value == null || value is DBNull || Convert.ToString(value) == string.Empty ? unset : Convert.ToDateTime(value);
		}

		/// <summary>Units compare as numbers when both are numbers, else as text.</summary>
		private static int Compare(string a, string b)
		{
			long x, y;
			return long.TryParse(a, out x) && long.TryParse(b, out y) ? x.CompareTo(y) : string.CompareOrdinal(a, b);
		}
	}
}

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>A link class of the data model (one with CLASS_ID1/OBJECT_ID1 -> CLASS_ID2/OBJECT_ID2) as a link type.</summary>
	public class JalvoVanLinkNodeType : BaseJalvoVanNodeType, IBaseLinkNodeType
	{
		public JalvoVanLinkNodeType(ISmClass smClass, JalvoVanNodeTypeFactory factory) : base(smClass, factory) { }
	}
}
