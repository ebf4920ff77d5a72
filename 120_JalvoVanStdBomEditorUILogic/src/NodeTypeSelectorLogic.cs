/*
 * Keeps a node type selector UI and a client in step. SetNodeTypes sorts the types by display
 * name, fills the UI list and selects the first one. Later choices arrive through the UI's
 * OnNodeTypeChanged event. Each new selection is shown in the UI and its INodeType is passed to
 * the client, and choosing the current name again does nothing.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class NodeTypeSelectorLogic : INodeTypeSelectorLogic
	{
		private readonly INodeTypeSelectorUI nodeTypeSelectorUI;
		private readonly INodeTypeSelectorClient nodeTypeSelectorClient;
		private INodeType[] possibleNodeTypes;
		private string currentNodeType;
		/// <summary>
		/// Parallel to possibleNodeTypes by index, so the position of a name finds its type.
		/// </summary>
		private string[] nodeTypeNames;

		public NodeTypeSelectorLogic(INodeTypeSelectorUI newNodeTypeSelectorUI, INodeTypeSelectorClient nodeTypeSelectorClient)
		{
			this.nodeTypeSelectorUI = newNodeTypeSelectorUI;
			this.nodeTypeSelectorUI.OnNodeTypeChanged += new NodeTypeChangedEventHandler(nodeTypeSelectorUI_OnNodeTypeChanged);
			this.nodeTypeSelectorClient = nodeTypeSelectorClient;
		}

		#region INodeTypeSelectorLogic Members

		public void SetNodeTypes(INodeType[] nodeTypes) 
		{
			this.possibleNodeTypes = nodeTypes;
			this.nodeTypeNames = new string[nodeTypes.Length];	
			int i = 0;
			foreach (INodeType nodeType in this.possibleNodeTypes) 
			{
				this.nodeTypeNames[i++] = nodeType.DisplayName;
			}
			// Sorts the names and reorders the types array by the same keys, so index i still
			// pairs a name with its type; for names B, A both arrays swap. This also reorders the
			// caller's array in place.
			Array.Sort(this.nodeTypeNames, this.possibleNodeTypes);
			this.nodeTypeSelectorUI.SetNodeTypeList(this.nodeTypeNames);
			if (this.nodeTypeNames.Length > 0)
			{
				SelectNodeType(this.nodeTypeNames[0]);
			}
		}

		#endregion

		private void SelectNodeType(string nodeType)
		{
			if (this.currentNodeType != nodeType)
			{
				this.currentNodeType = nodeType;
				this.nodeTypeSelectorUI.SetCurrentNodeType(this.currentNodeType);
				int i = Array.IndexOf(this.nodeTypeNames, this.currentNodeType);
				this.nodeTypeSelectorClient.SelectNodeType(this.possibleNodeTypes[i]);
			}
		}

		private void nodeTypeSelectorUI_OnNodeTypeChanged(string newNodeType)
		{
			SelectNodeType(newNodeType);
		}
	}
}
