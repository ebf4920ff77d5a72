/*
 * A query language built as a tree of interfaces. Queries hold select, from, where, group-by,
 * having and order sections. Tables are simple, joined or sub-selects, and expressions and
 * conditions nest through Left and Right children. IQueryDefinitionFactory creates each node kind
 * from its already-built children, so trees are built bottom-up. Set nodes, sub-select tables and
 * IN-query conditions embed whole queries, so queries can nest to any depth.
 */
using System;

namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// Expression node whose only own data is the From string; CreateAsterixExpression takes no
	/// arguments.
	/// </summary>
	public interface IAsterixExpression :IExpression
	{
		String From{set;get;}
	}

	/// <summary>
	/// Literal node: Type, which is Number, Date or String, says how to read Value, which is an
	/// untyped object.
	/// </summary>
	public interface IConstExpression : IExpression
	{
		ConstType Type {set;get;}
		Object Value{set;get;}
	}


	/// <summary>
	/// Ordered, index-addressed expression list, used for function arguments and IN lists.
	/// ISelectSection, ISortSection and ITablesSection have the same shape for their own item
	/// types.
	/// </summary>
	public interface IExpressions 
	{
		int Add(IExpression expression);
		void Clear();
		void Insert(int index, IExpression expression);
		void Remove(IExpression expression);
		void RemoveAt(int index);
		IExpression this[int index] { get; }

		int Count {get;}
	}

    /// <summary>
    /// Function call node: a name plus an IExpressions argument list.
    /// </summary>
    public interface IFunctionExpression : IExpression
    {
        string FunctionName { get; set; }
        IExpressions Arguments { get; set; }
    }

    /// <summary>
    /// IN test against a fixed list of expressions. IInQueryCondition is the variant whose In is a
    /// whole query.
    /// </summary>
    public interface IInExpressionsCondition : ICondition
    {
        IExpression Expression { get; set; }
        IExpressions In { get; set; }
    }

    public interface IInQueryCondition : ICondition
    {
        IExpression Expression { get; set; }
        IQueryDefinition In { get; set; }
    }

	/// <summary>
	/// A join is itself an ITable, so Left or Right can be another join, letting joins nest to any
	/// depth; Condition relates the two sides.
	/// </summary>
	public interface IJoinTable : ITable
	{
		JoinType Type{ get; set; }
		ITable Left{ get; set; }
		ITable Right{ get; set; }
		ICondition Condition { get; set; }
	}

    /// <summary>
    /// Condition that carries nothing but a link name string.
    /// </summary>
    public interface ILinkCondition : ICondition
    {
        string LinkName { get; set; }
    }

    /// <summary>
    /// Joins two conditions with And or Or. A chain such as a AND b OR c becomes nested nodes, and
    /// the nesting alone fixes the grouping.
    /// </summary>
    public interface ILogicalCondition : ICondition
	{
        ICondition Left { get; set; }
        LogicalOperator Operator { get; set; }
        ICondition Right { get; set; }
	}

    public interface INotCondition : ICondition
    {
        ICondition Condition { get; set; }
    }

    /// <summary>
    /// Binary comparison, for example Left a column expression, Operator Greater, Right a Number
    /// constant 5. Null tests use ISingleOperatorCondition, which has no Right.
    /// </summary>
    public interface IOperatorCondition : ICondition
    {
        IExpression Left { get; set; }
        ConditionOperator Operator { get; set; }
        IExpression Right { get; set; }
    }

    /// <summary>
    /// Arithmetic or Concat node. Nesting sets precedence: (a+b)*c is a Multiply node whose Left is
    /// a Plus node.
    /// </summary>
    public interface IOperatorExpression : IExpression
    {
        IExpression Left { get; set; }
        ExpressionOperator Operator { get; set; }
        IExpression Right { get; set; }
    }

    public interface IOrderExpression : IExpression
    {
        OrderDirection Order { get; set; }
        IExpression Expression { get; set; }
    }

    /// <summary>
    /// Base of every query kind. Only OrderBy is shared, so both select queries and set nodes can
    /// carry a sort section.
    /// </summary>
    public interface IQueryDefinition
    {
        ISortSection OrderBy { get; set; }
    }

    public interface IQueryDefinitionFactory
    {
        /// <summary>
        /// Short overload takes only select and from; the long one also takes where, group-by,
        /// having, order-by and top.
        /// </summary>
        ISelectQueryDefinition CreateSelectQueryDefinition(ISelectSection select, ITablesSection from);

        ISelectQueryDefinition CreateSelectQueryDefinition(
            ISelectSection select,
            ITablesSection from,
            ICondition where,
            IGroupBySection groupBy,
            ICondition having,
            ISortSection orderBy,
            int top);

        ISetQueryNodeDefinition CreateSetQueryNodeDefinition(
            IQueryDefinition left,
            SetQueryType setType,
            IQueryDefinition right);

        /// <summary>
        /// This overload also takes the ISortSection that fills the OrderBy inherited from
        /// IQueryDefinition.
        /// </summary>
        ISetQueryNodeDefinition CreateSetQueryNodeDefinition(
            IQueryDefinition left,
            SetQueryType setType,
            IQueryDefinition right,
            ISortSection orderBy);

        // Expressions

        ITableExpression CreateTableExpression(String name);
        ITableExpression CreateTableExpression(String name, String from);
        IFunctionExpression CreateFunctionExpression(String functionName, IExpressions arguments);
        IConstExpression CreateConstExpression(ConstType type, object constValue);
        IOperatorExpression CreateOperatorExpression(IExpression left, ExpressionOperator expressionOperator,
                                                     IExpression right);
        IAsterixExpression CreateAsterixExpression();
        ISelectExpression CreateSelectExpression(IExpression expression);
        /// <summary>
        /// This overload also sets the Alias of the select item.
        /// </summary>
        ISelectExpression CreateSelectExpression(IExpression expression, String alias);
        IOrderExpression CreateOrderExpression(IExpression expression, OrderDirection order);

        // Sections

        IExpressions CreateExpressions();
        ISortSection CreateSortSection();
        ISelectSection CreateSelectSection();
        ISelectSection CreateSelectSection(bool distinct);
        IGroupBySection CreateGroupBySection();

        // Table
        ISimpleTable CreateSimpleTable(String name,String schema);
        ISimpleTable CreateSimpleTable(String name, String schema,String alias);
        ISubSelectTable CreateSubSelectTable(IQueryDefinition query);
        ISubSelectTable CreateSubSelectTable(IQueryDefinition query, String alias);
        /// <summary>
        /// The join type sits between the two tables, in the same order as the IJoinTable
        /// properties.
        /// </summary>
        IJoinTable CreateJoinTable(ITable left, JoinType type, ITable right, ICondition condition);
        ITablesSection CreateTablesSection();

        // Conditions
        INotCondition CreateNotCondition(ICondition condition);
        IOperatorCondition CreateOperatorCondition(IExpression left, ConditionOperator conditionOperator,IExpression right);
        /// <summary>
        /// For IsNull and IsNotNull, which need no right-hand expression.
        /// </summary>
        ISingleOperatorCondition CreateSingleOperatorCondition(IExpression left, ConditionSingleOperator singleOperator);
        IInQueryCondition CreateInQueryCondition(IExpression expression, IQueryDefinition inQuery);
        IInExpressionsCondition CreateInExpressionsCondition(IExpression expression, IExpressions inExpressions);
        ILogicalCondition CreateLogicalCondition(ICondition left, LogicalOperator logicalOperator, ICondition right);
        ILinkCondition CreateLinkCondition(String linkName);        

    }

	public interface ISelectExpression : IExpression
	{
        String Alias { get; set; }
        IExpression Expression { get; set; }
	}

    /// <summary>
    /// Select query. Top is a plain int with no null state, and the long factory overload requires
    /// a value for it.
    /// </summary>
    public interface ISelectQueryDefinition : IQueryDefinition
    {
        ISelectSection Select { get; set; }
        ITablesSection From { get; set; }
        ICondition Where { get; set; }
        IGroupBySection GroupBy { get; set; }
        ICondition Having { get; set; }
        int Top { get; set; }
    }

    /// <summary>
    /// Ordered select items, plus a Distinct flag for the whole list.
    /// </summary>
    public interface ISelectSection
    {
        bool Distinct { get; set; }
        int Add(ISelectExpression expression);
        void Clear();
        void Insert(int index, ISelectExpression expression);
        void Remove(ISelectExpression expression);
        void RemoveAt(int index);
        ISelectExpression this[int index] { get; }

        int Count { get; }
    }

    /// <summary>
    /// Combines two queries with a set operation. Either side can itself be a set node, so three or
    /// more queries form a nested chain.
    /// </summary>
    public interface ISetQueryNodeDefinition : IQueryDefinition
    {
        IQueryDefinition Left { get; set; }
        SetQueryType SetType { get; set; }
        IQueryDefinition Right { get; set; }
    }

    public interface ISimpleTable : ITable
    {
        string Alias { set; get; }
        string Name { set; get; }
        string Schema { set; get; }
    }

    public interface ISingleOperatorCondition : ICondition
    {
        IExpression Left { get; set; }
        ConditionSingleOperator Operator { get; set; }
    }

    public interface ISortSection
    {
        int Add(IOrderExpression expression);
        void Clear();
        void Insert(int index, IOrderExpression expression);
        void Remove(IOrderExpression expression);
        void RemoveAt(int index);
        IOrderExpression this[int index] { get; }

        int Count { get; }
    }

    /// <summary>
    /// A whole query used as a table, with an optional alias.
    /// </summary>
    public interface ISubSelectTable : ITable
    {
        string Alias { set; get; }
        IQueryDefinition Query { set; get; }
    }

	public interface ITableExpression : IExpression
	{		
        string From { set; get; }
        String Name { set; get; }
	}

    public interface ITablesSection
    {
        int Add(ITable table);
        void Clear();
        void Insert(int index, ITable table);
        void Remove(ITable table);
        void RemoveAt(int index);
        ITable this[int index] { get; }

        int Count { get; }
    }

    /// <summary>
    /// In all of these enums the default value is the first member, not None; for example
    /// default(ConditionOperator) is Equal. Every enum here except ConstType ends with None.
    /// </summary>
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

    public enum ConditionSingleOperator
    {
        IsNull,
        IsNotNull,
        None
    }

    /// <summary>
    /// This is the only enum here without a None member, so a constant's type is always one of the
    /// three.
    /// </summary>
    public enum ConstType
    {
        Number,
        Date,
        String
    }

    public enum ExpressionOperator
    {
        Concat,
        Plus,
        Minus,
        Multiply,
        Divide,
        None
    }

    public enum JoinType
    {
        Inner,
        Outer,
        LeftOuter,
        RightOuter,
        None
    }

    public enum LogicalOperator
    {
        And,
        Or,
        None
    }

    public enum OrderDirection
    {
        Ascending,
        Descending,
        None
    }

    /// <summary>
    /// Left and Right order matters for Minus, but not for Union or Intersect.
    /// </summary>
    public enum SetQueryType
    {
        Union,
        UnionAll,
        Minus,
        Intersect,
        None
    }
}
