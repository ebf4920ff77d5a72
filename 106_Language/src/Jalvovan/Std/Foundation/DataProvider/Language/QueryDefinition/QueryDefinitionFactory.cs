/*
 * Creates the query definition nodes. Every node except the asterisk expression gets the same
 * exception factory, which is either passed in or defaults to a DataProviderExceptionFactory.
 * Overloads with extra arguments first build the basic node and then assign the optional parts
 * through its property setters, so the node's own checks still apply to them. Null optional
 * arguments are skipped, which leaves the node's initial values in place. A failing check inside
 * any node surfaces as an exception thrown from the create call.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	public class QueryDefinitionFactory : IQueryDefinitionFactory
	{
		private IExceptionFactory exceptionFactory;

		public QueryDefinitionFactory(IExceptionFactory excFactory)
		{
			// Logs the construction and keeps the given factory. A null factory is not checked
			// here.
			Logger.Log(LogTypes.InformationLog, "QueryDefinitionFactory created with parameter (IExceptionFactory)");
			exceptionFactory = excFactory;
		}

		public QueryDefinitionFactory()
		{
			// The parameterless form supplies its own DataProviderExceptionFactory, so callers
			// need not pass one.
			Logger.Log(LogTypes.InformationLog, "QueryDefinitionFactory created with defult exception factory");
			exceptionFactory = new DataProviderExceptionFactory();
		}

		public ISelectQueryDefinition CreateSelectQueryDefinition(ISelectSection select, ITablesSection from)
		{
			return new SelectQueryDefinition(select, from, exceptionFactory);
		}

		/// <summary>
		/// The where, groupBy, having and orderBy arguments are optional and skipped when null. Top
		/// is always assigned, so passing -1 keeps the same value the two-argument overload leaves.
		/// </summary>
		public ISelectQueryDefinition CreateSelectQueryDefinition(ISelectSection select,ITablesSection from,
			ICondition where,IGroupBySection groupBy,ICondition having,ISortSection orderBy,int top)
		{
			ISelectQueryDefinition newDef = new SelectQueryDefinition(select, from, exceptionFactory);
			if ( where != null ){
				newDef.Where = where;
			}
			if ( groupBy != null ){
				newDef.GroupBy = groupBy;
			}
			// This must come after GroupBy, because the Having setter throws when no group-by
			// section is present. For example, a non-null having with a null groupBy throws here.
			if ( having != null ){
				newDef.Having = having;
			}
			if ( orderBy != null ){
				newDef.OrderBy = orderBy;
			}
			// Any integer is stored unchanged, including zero and negative values.
			newDef.Top = top;
			return newDef;
		}

		public ISetQueryNodeDefinition CreateSetQueryNodeDefinition(IQueryDefinition left, SetQueryType setType, IQueryDefinition right)
		{
			return new SetQueryNodeDefinition(left, setType, right, exceptionFactory);
		}

		public ISetQueryNodeDefinition CreateSetQueryNodeDefinition(IQueryDefinition left, SetQueryType setType, IQueryDefinition right, ISortSection orderBy)
		{
			ISetQueryNodeDefinition newDef = new SetQueryNodeDefinition(left, setType, right, exceptionFactory);
			// A null orderBy leaves the node's own initial value untouched.
			if ( orderBy != null ){
				newDef.OrderBy = orderBy;
			}
			return newDef;
		}

		public ITableExpression CreateTableExpression(string name)
		{
			return new TableExpression(name,exceptionFactory);
		}

		public ITableExpression CreateTableExpression(string name, string from)
		{
			ITableExpression newTable = new TableExpression(name,exceptionFactory);
			// From is set through the property after construction, so whatever rules
			// TableExpression's setter applies also apply here.
			newTable.From = from;
			return newTable;
		}

		public IFunctionExpression CreateFunctionExpression(string functionName, IExpressions arguments)
		{
			return new FunctionExpression(functionName, arguments, exceptionFactory);
		}

		public IConstExpression CreateConstExpression(ConstType type, object constValue)
		{
			return new ConstExpression(type, constValue, exceptionFactory);
		}

		public IOperatorExpression CreateOperatorExpression(IExpression left, ExpressionOperator expressionOperator, IExpression right)
		{
			return new OperatorExpression(left, expressionOperator, right, exceptionFactory);
		}

		public IAsterixExpression CreateAsterixExpression()
		{
			// This is the only node built without the exception factory, because AsterixExpression
			// has a parameterless constructor.
			return new AsterixExpression();
		}

		public ISelectExpression CreateSelectExpression(IExpression expression)
		{ 
			return new SelectExpression(expression, exceptionFactory);
		}

		public ISelectExpression CreateSelectExpression(IExpression expression, string alias)
		{
			ISelectExpression newExpression = new SelectExpression(expression, exceptionFactory);
			// The alias setter stores any value, null included, so a null alias here equals
			// calling the one-argument overload.
			newExpression.Alias = alias;
			return newExpression;
		}

		public IOrderExpression CreateOrderExpression(IExpression expression, OrderDirection order)
		{
			return new OrderExpression(expression, order, exceptionFactory);
		}

		public IExpressions CreateExpressions()
		{
			return new Expressions(exceptionFactory);
		}

		public ISortSection CreateSortSection()
		{
			return new SortSection(exceptionFactory);
		}

		public ISelectSection CreateSelectSection()
		{
			return new SelectSection(exceptionFactory);
		}

		public ISelectSection CreateSelectSection(bool distinct)
		{
			ISelectSection newSec = new SelectSection(exceptionFactory);
			// SelectSection starts with Distinct set to false, so CreateSelectSection(false) gives
			// the same result as the parameterless form.
			newSec.Distinct = distinct;
			return newSec;
		}

		public IGroupBySection CreateGroupBySection()
		{
			return new GroupBySection(exceptionFactory);
		}

		public ISimpleTable CreateSimpleTable(string name, string schema)
		{
			return new SimpleTable(name, schema, exceptionFactory);
		}

		public ISimpleTable CreateSimpleTable(string name, string schema, string alias)
		{
			ISimpleTable newTable = new SimpleTable(name, schema, exceptionFactory);
			newTable.Alias = alias;
			return newTable;
		}

		public ISubSelectTable CreateSubSelectTable(IQueryDefinition query)
		{
			return new SubSelectTable(query, exceptionFactory);
		}

		public ISubSelectTable CreateSubSelectTable(IQueryDefinition query, string alias)
		{
			ISubSelectTable newTable = new SubSelectTable(query, exceptionFactory);
			newTable.Alias = alias;
			return newTable;
		}

		public IJoinTable CreateJoinTable(ITable left, JoinType type, ITable right, ICondition condition)
		{
			// A null left, right or condition throws during construction, because JoinTable
			// requires all three.
			return new JoinTable(left, type, right, condition, exceptionFactory);
		}

		public ITablesSection CreateTablesSection()
		{
			return new TablesSection(exceptionFactory);
		}

		public INotCondition CreateNotCondition(ICondition condition)
		{
			// A null argument or a link condition throws from NotCondition's setter.
			return new NotCondition(condition, exceptionFactory);
		}

		public IOperatorCondition CreateOperatorCondition(IExpression left, ConditionOperator conditionOperator, IExpression right)
		{
			return new OperatorCondition(left, conditionOperator, right, exceptionFactory);
		}

		public ISingleOperatorCondition CreateSingleOperatorCondition(IExpression left, ConditionSingleOperator singleOperator)
		{
			return new SingleOperatorCondition(left, singleOperator, exceptionFactory);
		}

		public IInQueryCondition CreateInQueryCondition(IExpression expression, IQueryDefinition inQuery)
		{
			// This throws when either argument is null or when the expression is a constant
			// expression.
			return new InQueryCondition(expression, inQuery, exceptionFactory);
		}

		public IInExpressionsCondition CreateInExpressionsCondition(IExpression expression, IExpressions inExpressions)
		{
			return new InExpressionsCondition(expression, inExpressions, exceptionFactory);
		}

		public ILogicalCondition CreateLogicalCondition(ICondition left, LogicalOperator logicalOperator, ICondition right)
		{
			return new LogicalCondition(left, logicalOperator, right, exceptionFactory);
		}

		public ILinkCondition CreateLinkCondition(string linkName)
		{
			// A null or "" link name throws.
			return new LinkCondition(linkName, exceptionFactory);
		}
	}
}
