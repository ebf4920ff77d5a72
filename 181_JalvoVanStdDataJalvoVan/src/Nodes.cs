using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// Makes nodes of store objects: an object of a link class (one carrying CLASS_ID1/OBJECT_ID1
	/// and CLASS_ID2/OBJECT_ID2) becomes a link between the nodes of its two ends. New links are new
	/// objects of the link type's class in the object store (INodesStorage.AddLink stores them).
	/// </summary>
	public class JalvoVanNodeFactory : IJalvoVanNodeFactory, INodeFactory
	{
		private readonly JalvoVanNodeTypeFactory nodeTypeFactory;
		private readonly ISmObjectStore objectStore;

		public JalvoVanNodeFactory(JalvoVanNodeTypeFactory nodeTypeFactory)
		{
			this.nodeTypeFactory = nodeTypeFactory;
		}

		public JalvoVanNodeFactory(JalvoVanNodeTypeFactory nodeTypeFactory, ISmObjectStore objectStore) : this(nodeTypeFactory)
		{
			this.objectStore = objectStore;
		}

		public ILink CreateLink(IBaseLinkNodeType linkNodeType)
		{
			return CreateLink(linkNodeType, null, null);
		}

		public ILink CreateLink(IBaseLinkNodeType linkNodeType, INode parentNode, INode childNode)
		{
			ISmObject smLink = objectStore.NewObject(((IJalvoVanNodeType)linkNodeType).SmClass.ClassId);
			JalvoVanLink link = new JalvoVanLink(smLink, linkNodeType);
			link.ParentNode = parentNode;
			link.ChildNode = childNode;
			return link;
		}

		public INode CreateNodeFromSmObject(ISmObject smObject)
		{
			INodeType nodeType = nodeTypeFactory.GetNodeType(smObject.SmClass);
			if (!smObject.SmClass.AttributeExists("OBJECT_ID1"))
				return new JalvoVanNode(smObject, nodeType);
			JalvoVanLink link = new JalvoVanLink(smObject, nodeType);
			link.ParentNode = End(smObject, "1");
			link.ChildNode = End(smObject, "2");
			return link;
		}

		private INode End(ISmObject link, string side)
		{
			ISmObject end = link.ObjectStore.RetrieveObject(Convert.ToInt16(link.get_Value("CLASS_ID" + side)), Convert.ToInt32(link.get_Value("OBJECT_ID" + side)));
			return end == null ? null : CreateNodeFromSmObject(end);
		}
	}

	/// <summary>
	/// An object of the store; its attributes read and write the object's values, its display
	/// value is its primary attributes.
	/// </summary>
	public class JalvoVanNode : IJalvoVanNode, INodeAttributes
	{
		private readonly ISmObject smObject;
		private readonly INodeType nodeType;

		public JalvoVanNode(ISmObject smObject, INodeType nodeType)
		{
			this.smObject = smObject;
			this.nodeType = nodeType;
		}

		public ISmObject SmObject { get { return smObject; } }
		public INodeType NodeType { get { return nodeType; } }
		public INodeAttributes Attributes { get { return this; } }
		public string DisplayValue { get { return smObject.PrimaryAttributesAsString(" "); } }

		/// <summary>A node of a copy of the store object, with its own values.</summary>
		public virtual INode CloneObject()
		{
			return new JalvoVanNode(smObject.Clone(), nodeType);
		}

		public void Refresh()
		{
			smObject.Refresh();
		}

		object INodeAttributes.this[string name]
		{
			get { return smObject.get_Value(name); }
			set { smObject.set_Value(name, value); }
		}

		int INodeAttributes.Count { get { return smObject.Attributes.Count; } }

		/// <summary>True when each of the given attributes has the same value here.</summary>
		bool INodeAttributes.Contains(INodeAttributes neededAttributes)
		{
			foreach (INodeAttribute attribute in neededAttributes)
				if (!Equals(smObject.get_Value(attribute.Name), attribute.Value))
					return false;
			return true;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			ArrayList attributes = new ArrayList();
			for (int i = 0; i < smObject.Attributes.Count; i++)
				attributes.Add(new NodeAttribute(smObject.Attributes[i].Name, smObject.get_Value(smObject.Attributes[i].Name)));
			return attributes.GetEnumerator();
		}

		public override bool Equals(object obj)
		{
			JalvoVanNode other = obj as JalvoVanNode;
			return other != null && other.smObject.ClassId == smObject.ClassId && other.smObject.ObjectId == smObject.ObjectId;
		}

		public override int GetHashCode()
		{
			return smObject.ClassId * 397 ^ smObject.ObjectId;
		}

		public override string ToString()
		{
			return DisplayValue;
		}

		private class NodeAttribute : INodeAttribute
		{
			public NodeAttribute(string name, object value) { Name = name; Value = value; }
			public string Name { get; private set; }
			public object Value { get; private set; }
		}
	}

	/// <summary>A link object of the store between its parent and child nodes.</summary>
	public class JalvoVanLink : JalvoVanNode, ILink
	{
		public JalvoVanLink(ISmObject smObject, INodeType nodeType) : base(smObject, nodeType) { }

		public override INode CloneObject()
		{
			return new JalvoVanLink(SmObject.Clone(), NodeType) { ParentNode = ParentNode, ChildNode = ChildNode };
		}

		public INode ParentNode { get; set; }
		public INode ChildNode { get; set; }
	}

	/// <summary>
	/// Lookups of the data model: a lookup attribute's values are the objects of the lookup class
	/// it refers to, by object id, shown by name.
	/// </summary>
	public class JalvoVanLookupFactory : ILookupFactory
	{
		private readonly ISmObjectStore objectStore;

		public JalvoVanLookupFactory(ISmObjectStore objectStore)
		{
			this.objectStore = objectStore;
		}

		public ILookup GetLookup(IAttributeDefinition attributeDefinition)
		{
			JalvoVanAttributeDefinition definition = attributeDefinition as JalvoVanAttributeDefinition;
			if (definition == null || definition.SmAttribute.ReferencedClassId <= 0)
				return null;
			Lookup lookup = new Lookup();
			ISmLookUpObjects objects = objectStore.GetLookUpList((short)definition.SmAttribute.ReferencedClassId);
			for (int i = 0; i < objects.Count; i++)
				lookup.Add(objects[i].Id, objects[i].Name);
			return lookup;
		}

		private class Lookup : PositionalHashtable, ILookup
		{
			string ILookup.this[object key] { get { return (string)this[key]; } }
		}
	}
}
