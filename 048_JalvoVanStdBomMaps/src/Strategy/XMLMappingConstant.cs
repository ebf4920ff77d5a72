/*
 * Holds the element names shared by the XML mapping strategies, plus operator spellings and two
 * position values. Writers and readers match elements by these strings, so renaming one changes
 * the file format for both sides.
 */
using System;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
	public class XMLMappingConstant
	{
		/// <summary>
		/// Every member is a const, so nothing needs an instance of this class.
		/// </summary>
		public XMLMappingConstant()
		{
		}

		/// <summary>
		/// Mappings is the root element: the storage strategy writes a ReplicaID child and then one
		/// Mapping child per mapping, and it reads only a root with this name.
		/// </summary>
		public const string Mappings = "Mappings";
		public const string ReplicaID = "ReplicaID";
		public const string Mapping = "Mapping";
		public const string Identifier = "Identifier";
		public const string Name = "Name";
		/// <summary>
		/// NodeMapping elements also nest recursively inside LinkMappings.
		/// </summary>
		public const string NodeMapping = "NodeMapping";
		public const string LinkMappings = "LinkMappings";
		public const string SourceNodeType = "SourceNodeType";
		public const string TargetNodeType = "TargetNodeType";
		public const string AttributesMappers = "AttributesMappers";
		public const string ChildrenAttributeConditions = "ChildrenAttributeConditions";
		public const string ChildrenAttributeCondition = "ChildrenAttributeCondition";
		public const string AttributeCopyMapper = "AttributeCopyMapper";
		public const string AttributeDefaultValueMapper = "AttributeDefaultValueMapper";
		public const string AttributeSequenceMapper = "AttributeSequenceMapper";
		public const string AttributeName = "AttributeName";
		public const string DefaultValue = "DefaultValue";
		public const string LinkAttributeConditions = "LinkAttributeConditions";
		public const string LinkAttributeCondition = "LinkAttributeCondition";
		public const string PhantomAttributeConditions = "PhantomAttributeConditions";
		public const string PhantomAttributeCondition = "PhantomAttributeCondition";
		public const string MappingConditions = "MappingConditions";
		public const string MappingCondition = "MappingCondition";
		public const string NodeAttributeEntry = "NodeAttributeEntry";
		public const string RelationLink = "RelationLink";
        public const string SequenceName = "SequenceName";
		/// <summary>
		/// These three names are used both for the flat triples in MappingCondition and inside each
		/// PhantomAttributeCondition wrapper.
		/// </summary>
		public const string ConditionName = "ConditionName";
		public const string ConditionValue = "ConditionValue";
		public const string ConditionOperator = "ConditionOperator";

		public const string Type = "Type";

		public const string Source = "Source";
		public const string Target = "Target";

		public const string Equal = "=";
		public const string NotEqual = "<>";
		
		/// <summary>
		/// First and Second are the zero-based positions 0 and 1.
		/// </summary>
		public const int First = 0;
		public const int Second = 1;

	}
}
