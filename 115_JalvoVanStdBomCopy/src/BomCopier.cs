using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using JalvoVan.Std.Bom.Copy.Interfaces;
using JalvoVan.Std.Bom.Copy.Thread;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy
{
	public class CopyParameters : ICopyParameters
	{
		public CopyParameters(INode sourceObject, IMapping mapping)
		{
			SourceObject = sourceObject;
			Mapping = mapping;
		}

		public INode SourceObject { get; private set; }
		public IMapping Mapping { get; private set; }
	}

	public class CopierContext : ICopierContext
	{
		public CopierContext(INodeCopier nodeCopier, INodesStorage nodesStorage)
		{
			NodeCopier = nodeCopier;
			NodesStorage = nodesStorage;
		}

		public INodeCopier NodeCopier { get; private set; }
		public INodesStorage NodesStorage { get; private set; }
	}

	/// <summary>
	/// What a copy did: the nodes copied ("source -> copy") and its errors, as text (through the
	/// errors translator when one is given).
	/// </summary>
	public class EvaluationReport : IEvaluationReport
	{
		private readonly IBomNlsErrorsTranslator translator;
		private readonly List<string> errors = new List<string>();
		private readonly List<string> copied = new List<string>();

		public EvaluationReport(IBomNlsErrorsTranslator translator)
		{
			this.translator = translator;
		}

		public void AddError(BomException e)
		{
			lock (errors)
				errors.Add(e.MessageId == BomMessage.DefaultMessage ? e.Message
					: translator != null ? translator.Translate(e.MessageId, e.Arguments)
					: e.MessageId + ": " + string.Join(", ", Array.ConvertAll(e.Arguments ?? new object[0], Convert.ToString)));
		}

		public string[] GetErrors()
		{
			lock (errors)
				return errors.ToArray();
		}

		public void AddCopied(INode source, INode copy)
		{
			lock (copied)
				copied.Add(source.DisplayValue + " -> " + copy.DisplayValue);
		}

		public string[] GetCopied()
		{
			lock (copied)
				return copied.ToArray();
		}
	}

	public class NodeProcessorContext : INodeProcessorContext
	{
		public NodeProcessorContext(INode sourceNode, INode destinationParent, ILink sourceLink, INodeMapping nodeMapping)
		{
			SourceNode = sourceNode;
			DestinationParent = destinationParent;
			SourceLink = sourceLink;
			NodeMapping = nodeMapping;
		}

		public INode SourceNode { get; private set; }
		public INode DestinationParent { get; private set; }
		public ILink SourceLink { get; private set; }
		public INodeMapping NodeMapping { get; private set; }
	}

	/// <summary>
	/// Copies one node of the structure and links the copy under its parent's copy (one store
	/// call at a time: the PLM session is not shared between threads).
	/// </summary>
	public class CopyingNodeProcessor : ICopyingNodeProcessor
	{
		private readonly ICopierContext copierContext;

		public CopyingNodeProcessor(ICopierContext copierContext, INodeProcessorContext context)
		{
			this.copierContext = copierContext;
			Context = context;
		}

		public INodeProcessorContext Context { get; private set; }
		public INode CopiedNode { get; private set; }

		public void Process()
		{
			lock (copierContext.NodesStorage)
			{
				INode copy = copierContext.NodeCopier.CopyNode(Context.SourceNode, Context.NodeMapping);
				if (Context.SourceLink != null)
				{
					INodeMapping[] linkMappings = Context.NodeMapping.GetLinkMappings(Context.SourceLink);
					ILink link = copierContext.NodeCopier.CopyLink(Context.SourceLink, Context.DestinationParent, copy, linkMappings.Length > 0 ? linkMappings[0] : null);
					copierContext.NodesStorage.AddLink(link);
				}
				CopiedNode = copy;
			}
		}
	}

	/// <summary>
	/// Copies a BOM structure to new nodes: the source and every node under it (as the node
	/// retriever finds them) get a new node by the mapping, linked as in the source. The source
	/// is checked first: each of its nodes needs a node mapping, else nothing is copied and the
	/// report holds the errors. The nodes of one level are copied together through the copy
	/// threads, level by level.
	/// </summary>
	public class BomCopier
	{
		private readonly ICopierContext copierContext;
		private readonly INodeRetriever nodeRetriever;

		public BomCopier(ICopierContext copierContext, INodeRetriever nodeRetriever)
		{
			this.copierContext = copierContext;
			this.nodeRetriever = nodeRetriever;
		}

		/// <summary>The copy of the source; null when the source is not valid or the copy failed.</summary>
		public INode Copy(ICopyParameters parameters, EvaluationReport report)
		{
			List<ILink> links = new List<ILink>();
			foreach (ILink link in nodeRetriever.GetLinks(parameters.SourceObject, 0))
				links.Add(link);
			if (!IsValid(parameters, links, report))
				return null;

			Hashtable copies = new Hashtable();
			if (!Run(new[] { Processor(parameters, parameters.SourceObject, null, null) }, copies, report))
				return null;
			while (links.Count > 0)
			{
				List<ILink> level = links.FindAll(l => copies.ContainsKey(l.ParentNode));
				links.RemoveAll(level.Contains);
				List<CopyingNodeProcessor> processors = level.ConvertAll(l => Processor(parameters, l.ChildNode, l, (INode)copies[l.ParentNode]));
				if (level.Count == 0 || !Run(processors.ToArray(), copies, report))
					return null;
			}
			return (INode)copies[parameters.SourceObject];
		}

		private CopyingNodeProcessor Processor(ICopyParameters parameters, INode node, ILink link, INode parentCopy)
		{
			return new CopyingNodeProcessor(copierContext, new NodeProcessorContext(node, parentCopy, link, parameters.Mapping.GetNodeMapping(node)[0]));
		}

		private bool IsValid(ICopyParameters parameters, List<ILink> links, EvaluationReport report)
		{
			List<INode> nodes = new List<INode> { parameters.SourceObject };
			foreach (ILink link in links)
				if (!nodes.Contains(link.ChildNode))
					nodes.Add(link.ChildNode);
			bool valid = true;
			foreach (INode node in nodes)
				if (parameters.Mapping.GetNodeMapping(node).Length == 0)
				{
					report.AddError(new BomCopyException(BomMessage.NodeNotMapped, node.DisplayValue, node.NodeType.Name));
					valid = false;
				}
			return valid;
		}

		/// <summary>Runs the processors through the copy threads and waits for them.</summary>
		private bool Run(CopyingNodeProcessor[] processors, Hashtable copies, EvaluationReport report)
		{
			AsyncNodeProcessorsCollection collection = new AsyncNodeProcessorsCollection();
			ManualResetEvent done = new ManualResetEvent(false);
			Exception failure = null;
			collection.onProcessCollectionComplete += delegate { done.Set(); };
			collection.onProcessCollectionFailure += delegate(INodeProcessor[] all, INodeProcessor failed, Exception e) { failure = e; done.Set(); };
			foreach (CopyingNodeProcessor processor in processors)
				collection.AddProcessor(processor);
			collection.BeginProcess();
			done.WaitOne();
			if (failure != null)
			{
				report.AddError(failure as BomException ?? new BomCopyException(failure.Message, failure));
				return false;
			}
			foreach (CopyingNodeProcessor processor in processors)
			{
				copies[processor.Context.SourceNode] = processor.CopiedNode;
				report.AddCopied(processor.Context.SourceNode, processor.CopiedNode);
			}
			return true;
		}
	}
}
