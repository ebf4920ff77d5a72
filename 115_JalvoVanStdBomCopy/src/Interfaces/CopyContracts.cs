using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
	/// <summary>One step of a copy, run by a node processor thread.</summary>
	public interface INodeProcessor
	{
		void Process();
	}

	/// <summary>What a copying node processor works on: the source node, where its copy goes and how it is mapped.</summary>
	public interface INodeProcessorContext
	{
		INode SourceNode { get; }
		INode DestinationParent { get; }
		ILink SourceLink { get; }
		INodeMapping NodeMapping { get; }
	}

	/// <summary>A node processor that copies one node; CopiedNode is the new node once processed.</summary>
	public interface ICopyingNodeProcessor : INodeProcessor
	{
		INodeProcessorContext Context { get; }
		INode CopiedNode { get; }
	}

	/// <summary>
	/// Makes the new node of a source node (its type and attributes from the node mapping), and
	/// the new, not yet stored link between two copies (attributes from the link mapping, if any).
	/// </summary>
	public interface INodeCopier
	{
		INode CopyNode(INode sourceNode, INodeMapping nodeMapping);
		ILink CopyLink(ILink sourceLink, INode parentCopy, INode childCopy, INodeMapping linkMapping);
	}

	/// <summary>Where a copied structure goes.</summary>
	public interface ICopyDestination
	{
		INode DestinationNode { get; }
	}

	public interface ICopyDestinationDetails
	{
		IBaseLinkNodeType LinkNodeType { get; }
	}

	/// <summary>A rule applied to a copy destination (see ISecuredByLogicBehavior).</summary>
	public interface ICopyDestinationLogicBehavior
	{
	}

	/// <summary>An item shown in a destination list: its text and the object behind it.</summary>
	public interface IPresentationObject
	{
		string DisplayValue { get; }
		object Value { get; }
	}

	/// <summary>A product view a copied link may be put in.</summary>
	public interface IProductViewContext
	{
		IProductView ProductView { get; }
		bool Checked { get; set; }
	}

	public delegate void SelectDestinationActionExecuted(string actionId);
}
