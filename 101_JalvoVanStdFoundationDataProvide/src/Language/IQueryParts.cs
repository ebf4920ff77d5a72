using System;

namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// Base of every expression node of the query object model.
	/// </summary>
	public interface IExpression
	{
	}

	/// <summary>
	/// Base of every condition node (WHERE, HAVING, ON).
	/// </summary>
	public interface ICondition
	{
	}

	/// <summary>
	/// Base of every FROM item: simple table, join or nested query.
	/// </summary>
	public interface ITable
	{
	}

	/// <summary>
	/// Ordered GROUP BY items; Add returns the index of the new item.
	/// </summary>
	public interface IGroupBySection
	{
		int Add(IExpression expression);
		void Clear();
		void Insert(int index, IExpression expression);
		void Remove(IExpression expression);
		void RemoveAt(int index);
		IExpression this[int index] { get; }

		int Count { get; }
	}
}
