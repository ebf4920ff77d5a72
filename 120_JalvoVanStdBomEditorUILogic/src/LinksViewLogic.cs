/*
 * Fills a links view with one group per selected node and one row per link the retriever finds for
 * it. The constructor builds columns from the link node type, hands them to the UI and then
 * subscribes to retriever changes, so any change or new selection rebuilds every row through
 * RefreshUI. Each link gets the retriever's current direction and becomes a detail node built from
 * the stored column definitions. The first column is pinned again after each rebuild and after a
 * column drag.
 */
using System.Collections;
using System.Drawing;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic {
	public class LinksViewLogic : ILinksViewLogic {
		private readonly ILinksViewUI linksViewUI;
		private readonly INodeRetriever nodeRetriever;
		private readonly IBaseLinkNodeType linkNodeType;
		private readonly IBomExceptionDisplayer bomExceptionDisplayer;
		private readonly IDetailViewNodeFactory detailNodeFactory;
		private IDisplayAttributeDefinition[] displayAttributeDefinitions;
		/// <summary>
		/// Stays null until SetViewNodes runs, and while it is null retriever changes leave the
		/// view untouched.
		/// </summary>
		private INode[] currentlySelectedNodes;
		private readonly IDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory;

		public LinksViewLogic(ILinksViewUI linksViewUI,
			INodeRetriever nodeRetriever,
			IBaseLinkNodeType linkNodeType,
			IDetailViewNodeFactory
			detailNodeFactory,
			IBomExceptionDisplayer bomExceptionDisplayer,
			IDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory
			) {
			this.linksViewUI = linksViewUI;
			this.displayAttributeDefinitionFactory = displayAttributeDefinitionFactory;
			this.nodeRetriever = nodeRetriever;
			this.linkNodeType = linkNodeType;
			this.detailNodeFactory = detailNodeFactory;
			this.bomExceptionDisplayer = bomExceptionDisplayer;
			this.linksViewUI.OnColumnDraggingEnded += linksViewUI_OnColumnDraggingEnded;
			IDisplayAttributeDefinition[] newDisplayAttributeDefinitions = CreateDisplayDefinitions();
			SetDisplayAttributes(newDisplayAttributeDefinitions);
			nodeRetriever.OnChanged += nodeRetriever_OnChanged;
		}

		/// <summary>
		/// Returns an empty array when there is no link node type. For an ILinkNodeType, the linked
		/// node's columns come first, taken from the parent type when the retriever runs in reverse
		/// and from the child type otherwise. The link type's own columns follow.
		/// </summary>
		private IDisplayAttributeDefinition[] CreateDisplayDefinitions() {
			ArrayList columns = new ArrayList();
			if (linkNodeType != null) {
				if (linkNodeType is ILinkNodeType) {
					INodeType linkedNodeType = nodeRetriever.IsReverse ? ((ILinkNodeType)linkNodeType).ParentType : ((ILinkNodeType)linkNodeType).ChildType;
					IDisplayAttributeDefinitionCollection linkedNodeTypeColumns = displayAttributeDefinitionFactory.GetDisplayAttributeDefinitions(linkedNodeType);
					foreach (IDisplayAttributeDefinition columnInfo in linkedNodeTypeColumns) {
						columns.Add(columnInfo);
					}
				}
				IDisplayAttributeDefinitionCollection nodeTypeColumns = displayAttributeDefinitionFactory.GetDisplayAttributeDefinitions(linkNodeType);
				foreach (IDisplayAttributeDefinition columnInfo in nodeTypeColumns) {
					columns.Add(columnInfo);
				}
			}
			return (IDisplayAttributeDefinition[])columns.ToArray(typeof(IDisplayAttributeDefinition));
		}

		private void nodeRetriever_OnChanged() {
			RefreshUI();
		}

		private IDetailViewNode CollectData(ILink link) {
			return detailNodeFactory.GetDetailViewNode(new ILink[] { link }, displayAttributeDefinitions);
		}

		public void SetViewNodes(INode[] viewNodes) {
			currentlySelectedNodes = viewNodes;
			RefreshUI();
		}

		/// <summary>
		/// Only swaps the columns and the definitions used for later rows. Rows already shown are
		/// not rebuilt until the next refresh.
		/// </summary>
		public void SetDisplayAttributes(IDisplayAttributeDefinition[] newDisplayAttributeDefinitions) {
			displayAttributeDefinitions = newDisplayAttributeDefinitions;
			linksViewUI.SetColumns(newDisplayAttributeDefinitions);
		}

		public void ConsiderAsHidden() {
			linksViewUI.ConsiderAsHidden();
		}

		/// <summary>
		/// An empty selection clears the view, adds no rows and skips re-pinning the first column.
		/// </summary>
		private void RefreshUI() {
			if (currentlySelectedNodes == null) {
				return;
			}
			linksViewUI.ClearNodes();
			if (currentlySelectedNodes.Length > 0) {
				for (int i = 0; i < currentlySelectedNodes.Length; i++) {
					// A selected link is grouped under its child node, not shown as itself.
					INode node = (currentlySelectedNodes[i] is ILink) ? ((ILink)currentlySelectedNodes[i]).ChildNode :
					currentlySelectedNodes[i];
					GroupingNode groupingNode = new GroupingNode(node);

					// If GetLinks throws an unsupported query condition, the error is shown and
					// links stays this empty list, so the node still gets one row with no detail
					// node.
					ICollection links = new ArrayList();
					try {
						links = nodeRetriever.GetLinks(node, 1);
					} catch (UnsupportedQueryConditionTypeException bomException) {
						bomExceptionDisplayer.Display(bomException);
					}
					if (links.Count == 0) {
						AddRow(null, groupingNode);
					} else {
						foreach (ILink link in links) {
							// Each link is tagged Reverse or Forward from IsReverse, the same flag
							// that picked the linked side for the columns.
							LinkDirectionEnum linkDirection = nodeRetriever.IsReverse ? LinkDirectionEnum.Reverse : LinkDirectionEnum.Forward;
							DirectedLink directedLink = new DirectedLink(link, linkDirection);
							IDetailViewNode detailViewNode = CollectData(directedLink);
							AddRow(detailViewNode, groupingNode);
						}
					}
				}
				linksViewUI.KeepFirstColumnFixedInRoot();
			}
		}

		/// <summary>
		/// A NullGroupingNodeException from the UI is shown to the user, and the remaining rows are
		/// still added.
		/// </summary>
		private void AddRow(IDetailViewNode detailViewNode, IGroupingNode groupingNode) {
			try {
				linksViewUI.AddRow(detailViewNode, groupingNode);
			} catch (NullGroupingNodeException exception) {
				bomExceptionDisplayer.Display(exception);
			}
		}

		public DisplayAttributeDefinitionChangeEventHandler DisplayAttributeDefinitionChangeListener {
			get { return null; }
		}

		private void linksViewUI_OnColumnDraggingEnded(Point p, object targetHitInfoType) {
			linksViewUI.KeepFirstColumnFixedInRoot();
		}
	}
}
