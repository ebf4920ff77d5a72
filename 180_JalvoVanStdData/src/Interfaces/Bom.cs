using System;

namespace JalvoVan.Std.Data.Interfaces
{
	/// <summary>The clock behind an interface, so that a fixed time can stand in (filters, BOM).</summary>
	public interface IDateService
	{
		DateTime Now { get; }
	}
}

namespace JalvoVan.Std.Data.Interfaces
{
	/// <summary>Makes the behaviours (mechanisms) node types may implement, by name.</summary>
	public interface IBehaviorFactory
	{
		IBehavior GetBehavior(string name);
	}

	/// <summary>Keeps the links valid between two dates (effectivity dates of the link).</summary>
	public interface IDateEffectivityQueryCondition : IQueryCondition
	{
		DateTime From { get; set; }
		DateTime To { get; set; }
		bool AllowOverlapping { get; set; }
	}

	/// <summary>Keeps the links effective for a unit range.</summary>
	public interface IUnitEffectivityQueryCondition : IQueryCondition
	{
		string From { get; set; }
		string To { get; set; }
	}

	/// <summary>Keeps the objects a saved query of the user finds.</summary>
	public interface ISavedQueryEffectivityCondition : IQueryCondition
	{
		int FilterId { get; set; }
	}
}

namespace JalvoVan.Std.Data
{
	using JalvoVan.Std.Data.Interfaces;

	/// <summary>A test of one attribute against a value (the BOM maps' mapping conditions).</summary>
	[Serializable]
	public class AttributesCondition : IAttributesCondition, ICloneable
	{
		public AttributesCondition(string attributeName)
		{
			AttributeName = attributeName;
		}

		public string AttributeName { get; set; }
		public ConditionOperator Operator { get; set; }
		public object ConditionalValue { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>A node type the data model does not have, or one not of the kind asked for.</summary>
	public class NodeTypeException : Exception
	{
		public NodeTypeException(string message) : base(message)
		{
		}
	}
}
