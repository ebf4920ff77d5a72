using System;
using System.Collections;

namespace JalvoVan.Std.Data.Interfaces
{
	public enum ConditionOperator
	{
		Equal,
		NotEqual,
		Greater,
		GreaterEqual,
		Smaller,
		SmallerEqual,
		Like,
		None
	}

	/// <summary>
	/// A test of one attribute against a value.
	/// </summary>
	public interface IAttributesCondition
	{
		string AttributeName { get; set; }
		ConditionOperator Operator { get; set; }
		object ConditionalValue { get; set; }
	}

	public interface IAttributesConditions : IEnumerable
	{
		int Add(IAttributesCondition condition);
		void Remove(IAttributesCondition condition);
		bool Contains(IAttributesCondition condition);
		int Count { get; }
	}

	/// <summary>
	/// Writes a condition operator as its stored text and reads it back; unknown text gives None.
	/// </summary>
	public class ConditionOperatorConvertor
	{
		private static readonly string[] texts = { "=", "<>", ">", ">=", "<", "<=", "LIKE", "" };

		public static string ConvertToString(ConditionOperator conditionOperator)
		{
			return texts[(int)conditionOperator];
		}

		public static ConditionOperator ConvertToConditionOperator(string text)
		{
			int index = Array.IndexOf(texts, text == null ? null : text.Trim().ToUpperInvariant());
			return index < 0 ? ConditionOperator.None : (ConditionOperator)index;
		}
	}
}

namespace JalvoVan.Std.Data.Interfaces
{
	/// <summary>Restricts a query to the nodes of one node type.</summary>
	public interface IRetrieveNodesCondition : IQueryCondition
	{
		INodeType NodeType { get; set; }
	}

	/// <summary>Restricts a query to the links of one link type and the nodes of a type at their other end.</summary>
	public interface IRetrieveLinksCondition : IQueryCondition
	{
		IBaseLinkNodeType LinkNodeType { get; set; }
		INodeType SecondNodeType { get; set; }
		LinkDirectionEnum Direction { get; set; }
	}

	/// <summary>Attribute tests ("=", "LIKE" ...) on the nodes of a node type.</summary>
	public interface INodeAttributesCondition : IQueryCondition
	{
		void Add(INodeType nodeType, string attributeName, string conditionOperator, object value);
	}

	/// <summary>Restricts the links of a link type to one product view.</summary>
	public interface IProductViewCondition : IQueryCondition
	{
		void SetProductView(INodeType linkNodeType, int productViewId);
	}

	/// <summary>The condition types every query definition takes in AddQueryCondition.</summary>
	public class SupportedConditionsTypes
	{
		public static readonly Type retrieveNodesConditionType = typeof(IRetrieveNodesCondition);
		public static readonly Type nodeAttributesConditionType = typeof(INodeAttributesCondition);
		public static readonly Type productViewConditionType = typeof(IProductViewCondition);
	}
}
