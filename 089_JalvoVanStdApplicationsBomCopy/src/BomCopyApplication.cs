namespace JalvoVan.Std.Applications.Bom.Copy
{
	using System.Runtime.InteropServices;
	using JalvoVan.Std.Bom;
	using JalvoVan.Std.Bom.Copy;
	using JalvoVan.Std.Bom.Copy.Interfaces;
	using JalvoVan.Std.Bom.JalvoVan;
	using JalvoVan.Std.Bom.Maps.Interfaces;
	using JalvoVan.Std.Data.Interfaces;
	using JalvoVan.Std.Data.JalvoVan;
	using JalvoVan.Std.Data.JalvoVan.Interfaces;
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	/// <summary>
	/// The BOM copy program's copy: with a BOM licence, copies the structure under the source
	/// node (links of the given link type) to new objects by the mapping, and shows what was
	/// copied and the errors on the main copy screen.
	/// </summary>
	[ComVisible(false)]
	public class BomCopyApplication
	{
		private readonly ISmSession smSession;
		private readonly ApplicationsContext context;
		private readonly JalvoVanNodeTypeFactory nodeTypeFactory;

		/// <summary>The node types are the program's (those its mappings were read with).</summary>
		public BomCopyApplication(ISmSession smSession, ApplicationsContext context, JalvoVanNodeTypeFactory nodeTypeFactory)
		{
			this.smSession = smSession;
			this.context = context;
			this.nodeTypeFactory = nodeTypeFactory;
		}

		public INode Copy(INode source, IMapping mapping, IBaseLinkNodeType linkNodeType, EvaluationReport report)
		{
			new JalvoVanBomLicense(smSession, BomConstants.OptSmartBomEnterprise).ValidateLicense();
			JalvoVanNodeFactory nodeFactory = new JalvoVanNodeFactory(nodeTypeFactory);
			JalvoVanNodesStorage storage = new JalvoVanNodesStorage(smSession.ObjectStore, nodeFactory);
			BomNodeRetriever retriever = new BomNodeRetriever(storage, new JalvoVan.Std.Bom.JalvoVan.JalvoVanQueryDefinitionFactory(smSession.ObjectStore), new JalvoVanConditionTypeFactory(), linkNodeType);
			JalvoVanNodeCopier copier = new JalvoVanNodeCopier(smSession.ObjectStore, nodeFactory, context.targetSmClass);
			INode copy = new BomCopier(new CopierContext(copier, storage), retriever).Copy(new CopyParameters(source, mapping), report);
			if (context.mainCopyScreenForm != null)
			{
				context.mainCopyScreenForm.ReportLines.AddRange(report.GetCopied());
				context.mainCopyScreenForm.ReportLines.AddRange(report.GetErrors());
			}
			return copy;
		}
	}

	/// <summary>
	/// New PLM objects for the copy: of the node mapping's target class (else the program's
	/// target class), attributes set by the mapping's mappers; new links of the source link's class.
	/// </summary>
	[ComVisible(false)]
	public class JalvoVanNodeCopier : INodeCopier
	{
		private readonly ISmObjectStore objectStore;
		private readonly IJalvoVanNodeFactory nodeFactory;
		private readonly ISmClass targetSmClass;

		public JalvoVanNodeCopier(ISmObjectStore objectStore, IJalvoVanNodeFactory nodeFactory, ISmClass targetSmClass)
		{
			this.objectStore = objectStore;
			this.nodeFactory = nodeFactory;
			this.targetSmClass = targetSmClass;
		}

		public INode CopyNode(INode sourceNode, INodeMapping nodeMapping)
		{
			IJalvoVanNodeType targetType = nodeMapping.TargetNodeType as IJalvoVanNodeType;
			ISmObject smObject = objectStore.NewObject(targetType != null ? targetType.SmClass.ClassId : targetSmClass.ClassId);
			INode copy = nodeFactory.CreateNodeFromSmObject(smObject);
			nodeMapping.MapAttributes(sourceNode.Attributes, copy.Attributes);
			smObject.InsertEx(null);
			return copy;
		}

		public ILink CopyLink(ILink sourceLink, INode parentCopy, INode childCopy, INodeMapping linkMapping)
		{
			ISmObject smLink = objectStore.NewObject(((IJalvoVanNode)sourceLink).SmObject.ClassId);
			JalvoVanLink link = new JalvoVanLink(smLink, sourceLink.NodeType);
			link.ParentNode = parentCopy;
			link.ChildNode = childCopy;
			if (linkMapping != null)
				linkMapping.MapAttributes(sourceLink.Attributes, link.Attributes);
			return link;
		}
	}
}
