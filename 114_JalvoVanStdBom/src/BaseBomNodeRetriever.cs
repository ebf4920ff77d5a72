using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
	/// <summary>
	/// Retrieves the links of a node with the query a subclass builds; the query is rebuilt on
	/// each call, so the current product view and filter apply.
	/// </summary>
	public abstract class BaseBomNodeRetriever : INodeRetriever
	{
		protected readonly INodesStorage storage;
		protected readonly IQueryDefinitionFactory queryDefinitionFactory;
		protected readonly LinkDirectionEnum direction;

		protected BaseBomNodeRetriever(INodesStorage storage, IQueryDefinitionFactory queryDefinitionFactory, LinkDirectionEnum direction)
		{
			this.storage = storage;
			this.queryDefinitionFactory = queryDefinitionFactory;
			this.direction = direction;
		}

		public event NodeRetrieverChangedEventHandler OnChanged;

		public virtual bool IsReverse
		{
			get { return direction == LinkDirectionEnum.Reverse; }
		}

		/// <summary>
		/// The links under the node, recursiveLevel levels deep (0 or less: the whole tree).
		/// </summary>
		public ICollection GetLinks(INode node, int recursiveLevel)
		{
			ArrayList links = new ArrayList();
			AddLinks(links, node, recursiveLevel, new ArrayList());
			return links;
		}

		private void AddLinks(ArrayList links, INode node, int level, ArrayList path)
		{
			path.Add(node);
			foreach (ILink link in storage.RetrieveLinksForNode(node, CreateQueryDefinition()))
			{
				links.Add(link);
				INode next = IsReverse ? link.ParentNode : link.ChildNode;
				if (level != 1 && next != null && !path.Contains(next))
					AddLinks(links, next, level - 1, path);
			}
			path.Remove(node);
		}

		/// <summary>
		/// Adds to the list the nodes of the trees under the nodes it holds, each node once.
		/// </summary>
		public void RetrieveTreeNodes(List<INode> nodes)
		{
			foreach (INode node in nodes.ToArray())
				foreach (ILink link in GetLinks(node, 0))
				{
					INode next = IsReverse ? link.ParentNode : link.ChildNode;
					if (!nodes.Contains(next))
						nodes.Add(next);
				}
		}

		protected abstract IQueryDefinition CreateQueryDefinition();

		protected abstract void AddFilterConditions(IQueryDefinition queryDefinition);

		protected abstract void AddProductViewCondition(IQueryDefinition queryDefinition);

		protected void AddRetrieveLinksCondition(IQueryDefinition queryDefinition, IBaseLinkNodeType linkNodeType, INodeType secondNodeType, LinkDirectionEnum linkDirection)
		{
			IRetrieveLinksCondition condition = (IRetrieveLinksCondition)queryDefinition.AddQueryCondition(typeof(IRetrieveLinksCondition));
			condition.LinkNodeType = linkNodeType;
			condition.SecondNodeType = secondNodeType;
			condition.Direction = linkDirection;
		}

		protected void InvokeNodeRetrieverChanged()
		{
			if (OnChanged != null)
				OnChanged();
		}

		/// <summary>A new filter changes the links found as a new product view does.</summary>
		protected void InvokeFilterChanged()
		{
			InvokeNodeRetrieverChanged();
		}
	}
}
