using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// Node types by class name or id, one instance a class; an id the data model lacks gives null.
	/// </summary>
	public class JalvoVanNodeTypeFactory : INodeTypeFactory
	{
		private readonly ISmMetaInfo metaInfo;
		private readonly Hashtable nodeTypes = new Hashtable();

		public JalvoVanNodeTypeFactory(ISmMetaInfo metaInfo)
		{
			this.metaInfo = metaInfo;
		}

		/// <summary>The type of the named class; a name the data model lacks throws NodeTypeException.</summary>
		public INodeType GetNodeTypeByName(string name)
		{
			INodeType nodeType = GetNodeType(metaInfo.get_SmClassByName(name));
			if (nodeType == null)
				throw new NodeTypeException("Node type " + name + " does not exist.");
			return nodeType;
		}

		public INodeType GetNodeType(int classId)
		{
			return GetNodeType(metaInfo.get_SmClass((short)classId));
		}

		public INodeType GetNodeType(ISmClass smClass)
		{
			if (smClass == null)
				return null;
			INodeType nodeType = (INodeType)nodeTypes[smClass.ClassId];
			if (nodeType == null)
				nodeTypes[smClass.ClassId] = nodeType = new BaseJalvoVanNodeType(smClass, this);
			return nodeType;
		}
	}

	/// <summary>
	/// A class of the data model as a node type: its attributes (own and inherited) are the
	/// attribute definitions, its primary identifier the primary ones, its parent class the super type.
	/// </summary>
	public class BaseJalvoVanNodeType : IJalvoVanNodeType
	{
		private readonly ISmClass smClass;
		private readonly JalvoVanNodeTypeFactory factory;
		private AttributeDefinitionCollection attributeDefinitions;

		public BaseJalvoVanNodeType(ISmClass smClass, JalvoVanNodeTypeFactory factory)
		{
			this.smClass = smClass;
			this.factory = factory;
		}

		public ISmClass SmClass { get { return smClass; } }
		public string Name { get { return smClass.Name; } }
		public string DisplayName { get { return smClass.ExternalName; } }

		public IAttributeDefinitionCollection AttributeDefinitions
		{
			get
			{
				if (attributeDefinitions == null)
					attributeDefinitions = Collect(smClass.Attributes);
				return attributeDefinitions;
			}
		}

		public IAttributeDefinitionCollection PrimaryAttributeDefinitions
		{
			get
			{
				AttributeDefinitionCollection primary = new AttributeDefinitionCollection();
				ISmClassAttributes attributes = smClass.PrimaryIdentifier;
				for (int i = 0; i < attributes.Count; i++)
					primary.Add(AttributeDefinitions[attributes[i].Name]);
				return primary;
			}
		}

		public INodeType SuperNodeType
		{
			get { return factory == null ? null : factory.GetNodeType(smClass.SuperClassId); }
		}

		public bool IsImplementingBehavior(IBehavior behavior)
		{
			IJalvoVanBehavior jalvoVanBehavior = behavior as IJalvoVanBehavior;
			return jalvoVanBehavior != null && smClass.MechanismManaged(jalvoVanBehavior.SmBehavior.Id);
		}

		/// <summary>The classes a link class from this class joins it to (its child end and that end's sub classes).</summary>
		public INodeType[] GetAllowedCompositionTypes(IBaseLinkNodeType linkNodeType)
		{
			IJalvoVanNodeType linkType = linkNodeType as IJalvoVanNodeType;
			if (linkType == null || factory == null || smClass.GeneralLinks.Classes.ItemByClassId(linkType.SmClass.ClassId) == null)
				return new INodeType[0];
			ISmClasses classes = smClass.ObjectTree.GetChildClasses(linkType.SmClass.ClassId);
			INodeType[] types = new INodeType[classes.Count];
			for (int i = 0; i < classes.Count; i++)
				types[i] = factory.GetNodeType(classes[i]);
			return types;
		}

		private AttributeDefinitionCollection Collect(ISmClassAttributes attributes)
		{
			AttributeDefinitionCollection collection = new AttributeDefinitionCollection();
			ISmClassAttributes primary = smClass.PrimaryIdentifier;
			for (int i = 0; i < attributes.Count; i++)
				collection.Add(new JalvoVanAttributeDefinition(attributes[i], primary.ItemByName(attributes[i].Name) != null));
			return collection;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// A field of a class as an attribute definition. Reference fields to a lookup class are
	/// lookups, to other classes references; service fields and the object's identity are read-only.
	/// </summary>
	public class JalvoVanAttributeDefinition : IAttributeDefinition, IAttributeType
	{
		private readonly ISmClassAttribute smAttribute;
		private readonly bool isPrimaryKey;

		public JalvoVanAttributeDefinition(ISmClassAttribute smAttribute, bool isPrimaryKey)
		{
			this.smAttribute = smAttribute;
			this.isPrimaryKey = isPrimaryKey;
		}

		public ISmClassAttribute SmAttribute { get { return smAttribute; } }
		public string Name { get { return smAttribute.Name; } }
		public IAttributeType AttributeType { get { return this; } }
		public bool IsPrimaryKey { get { return isPrimaryKey; } }
		public bool IsServiceAttribute { get { return smAttribute.Service; } }

		public bool IsReadOnly
		{
			get { return smAttribute.Service || Name == "CLASS_ID" || Name == "OBJECT_ID"; }
		}

		public AttributeTypeEnum Type
		{
			get
			{
				if (smAttribute.ReferencedClassId > 0)
					return smAttribute.ReferencedProjection == null ? AttributeTypeEnum.Lookup : AttributeTypeEnum.Reference;
				switch (smAttribute.AttributeType)
				{
					case SmDataTypesEnum.SM_DATATYPE_INTEGER:
					case SmDataTypesEnum.dtLongInteger:
						return AttributeTypeEnum.Integer;
					case SmDataTypesEnum.sdtFloat:
						return AttributeTypeEnum.Real;
					case SmDataTypesEnum.smAttTypeDate:
					case SmDataTypesEnum.smAttTypeDateTime:
						return AttributeTypeEnum.Date;
					case SmDataTypesEnum.SM_BOOLEAN:
						return AttributeTypeEnum.Boolean;
					case SmDataTypesEnum.smDTRef:
						return AttributeTypeEnum.Reference;
				}
				return smAttribute.Size > 255 ? AttributeTypeEnum.Text : AttributeTypeEnum.String;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// Attribute definitions in order; by name the match ignores case.
	/// </summary>
	public class AttributeDefinitionCollection : IAttributeDefinitionCollection
	{
		private readonly ArrayList items = new ArrayList();

		public IAttributeDefinition this[int index] { get { return (IAttributeDefinition)items[index]; } }

		public IAttributeDefinition this[string name]
		{
			get
			{
				foreach (IAttributeDefinition definition in items)
					if (string.Equals(definition.Name, name, StringComparison.OrdinalIgnoreCase))
						return definition;
				return null;
			}
		}

		public int Count { get { return items.Count; } }
		public int Add(IAttributeDefinition attributeDefinition) { return items.Add(attributeDefinition); }
		public bool Contains(string name) { return this[name] != null; }
		public void Sort(IComparer comparer) { items.Sort(comparer); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>A class mechanism of the data model as a behaviour.</summary>
	public class JalvoVanBehavior : IJalvoVanBehavior
	{
		private readonly ISmClassMechanism smBehavior;

		public JalvoVanBehavior(ISmClassMechanism smBehavior)
		{
			this.smBehavior = smBehavior;
		}

		public ISmClassMechanism SmBehavior { get { return smBehavior; } }
		public string Name { get { return smBehavior.Name; } }
	}
}
