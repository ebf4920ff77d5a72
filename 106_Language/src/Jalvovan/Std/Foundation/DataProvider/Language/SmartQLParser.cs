/*
 * Turns one SQL SELECT text into a tree of query-definition objects. The text goes to a single
 * shared vendor parser set to the Oracle dialect, and the resulting statement tree is walked top
 * down by mutually recursive generate methods. Each generate method builds its node only through
 * the query-definition factory. Most constructs the walk cannot map return null instead of
 * throwing, and that null climbs up until a parent drops the item or returns null itself.
 * Exceptions come only from the exception factory, when parsing fails, when the text is not
 * exactly one SELECT, or when a TO_DATE literal does not match its format. Every call overwrites
 * the parser's text, and NOT LIKE and NOT IN nodes are rewritten in place while being converted.
 */
using System;
using System.Globalization;
using gudusoft.gsqlparser;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language
{
	/// <summary>
	/// Represents an object that is able to parse SQL expressions to a structured query definiton
	/// </summary>
	public class SmartQLParser : IParser
	{
		/// <summary>
		/// Compared with a column's last name to tell a bare or table-qualified asterisk from a
		/// named column.
		/// </summary>
		private const string Asterix = "*";

		/// <summary>
		/// One vendor parser instance created in Init and reused by every parse, so its SqlText and
		/// statement list always hold the most recent input.
		/// </summary>
		private TGSqlParser sqlParser;
		/// <summary>
		/// Builds every node of the result; the parser itself creates no definition objects
		/// directly.
		/// </summary>
		private IQueryDefinitionFactory qdFactory;
		private IExceptionFactory exceptionFactory;

		/// <summary>
		/// Creates the SmartQL parser with the default factories
		/// </summary>
		public SmartQLParser()
		{
			// The default factories are created here, so nothing needs to be injected for normal
			// use.
			Logger.Log(LogTypes.Trace, "SmartQlParser created with defult QueryDefinitionFactory & ParserExceptionFactory");
			Init(new Jalvovan.Std.Foundation.DataProvider.
				Language.QueryDefinition.QueryDefinitionFactory(),
				new DataProviderExceptionFactory());
		}

		/// <summary>
		/// Creates the SmartQL parser with the specified query definition and exception factories
		/// </summary>
		/// <param name="qdFactory">An IQueryDefinitionFactory object</param>
		/// <param name="excFactory">An IExceptionFactory object</param>
		public SmartQLParser(IQueryDefinitionFactory qdFactory, IExceptionFactory excFactory)
		{
			Logger.Log(LogTypes.Trace, "SmartQlParser created with given parameters (IQueryDefinitionFactory, IExceptionFactory)");
			Init(qdFactory, excFactory);
		}

		/// <summary>
		/// Both constructors go through here, so a parser always has its vendor parser and both
		/// factories set before GetQueryDefinition can run.
		/// </summary>
		private void Init(IQueryDefinitionFactory qdFactory, IExceptionFactory excFactory)
		{
			this.sqlParser = new TGSqlParser(TDbVendor.DbVOracle);
			this.qdFactory = qdFactory;
			this.exceptionFactory = excFactory;

			// Runs one parse of a fixed query during construction; its result is neither checked
			// nor kept, and the next call to parseSql replaces the text.
			string foo = "select a from b";
			this.sqlParser.SqlText.Text = foo;
			this.sqlParser.KeepSqlWhenPp = false;
			this.sqlParser.Parse();
		}

		/// <summary>
		/// Gets the structured query definition of a given SmartQL expression 
		/// </summary>
		/// <param name="sql">A SmartQL expression</param>
		/// <returns>An IQueryDefinition object</returns>
		public IQueryDefinition GetQueryDefinition(string sql)
		{
			// The raw SQL is logged at Info level before parsing, so it shows up in the log even
			// when parsing later throws.
			Logger.Log(LogTypes.Info, "SQL statement entered: " + sql);
			TSelectSqlStatement parserQD = this.parseSql(sql);
			Logger.Log(LogTypes.Trace, "Parsing by 3rd party component completed");
			return this.generateQueryDefinition(parserQD);
		}

		/// <summary>
		/// Chooses the node kind from the set operator: a plain SELECT has none, while UNION, UNION
		/// ALL, INTERSECT and MINUS become set nodes whose two sides come back through this method.
		/// </summary>
		private IQueryDefinition generateQueryDefinition(TSelectSqlStatement parserQD)
		{
			if (this.convertSetType(parserQD.SelectSetType) == SetQueryType.None)
			{
				return this.generateSelectQueryDefinition(parserQD);
			}
			return this.generateSetQueryNodeDefinition(parserQD);
		}

		/// <summary>
		/// Builds the SELECT and FROM sections first, because the factory needs both to create the
		/// result; if either is missing or produces no usable item, the whole query is null.
		/// </summary>
		private ISelectQueryDefinition generateSelectQueryDefinition(TSelectSqlStatement qd)
		{
			if (qd.Fields == null || qd.Fields.Count() == 0)
			{
				return null;
			}
			if (qd.JoinTables == null || qd.JoinTables.Count() == 0)
			{
				return null;
			}
			ISelectSection selectSection = this.generateSelectSection(qd.Fields, qd.SelectDistinct);
			ITablesSection tablesSection = this.generateTablesSection(qd.JoinTables);
			if (selectSection == null || tablesSection == null)
			{
				return null;
			}
			ISelectQueryDefinition qdResult = this.qdFactory.CreateSelectQueryDefinition(selectSection, tablesSection);

			// The optional clauses are filled in after creation; a clause whose conversion fails
			// is assigned as null rather than rejecting the query.
			if (qd.WhereClause != null)
			{
				qdResult.Where = generateCondition(qd.WhereClause);
			}
			if (qd.GroupbyClause != null)
			{
				qdResult.GroupBy = generateGroupBySection(qd.GroupbyClause);
			}
			if (qd.HavingClause != null)
			{
				qdResult.Having = generateCondition(qd.HavingClause);
			}
			if (qd.SortClause != null)
			{
				qdResult.OrderBy = generateSortSection(qd.SortClause);
			}
			if (qd.topclause != null)
			{
				// The TOP value is copied straight from the parser's clause without conversion.
				qdResult.Top = qd.topclause.topnumber;
			}
			return qdResult;
		}

		/// <summary>
		/// Both sides go through generateQueryDefinition, so a chain like A UNION B MINUS C becomes
		/// a nested tree of set nodes and plain selects.
		/// </summary>
		private ISetQueryNodeDefinition generateSetQueryNodeDefinition(TSelectSqlStatement qd)
		{

			if (qd.LeftStmt != null && qd.RightStmt != null)
			{
				IQueryDefinition leftStatement = generateQueryDefinition(qd.LeftStmt);
				IQueryDefinition rightStatement = generateQueryDefinition(qd.RightStmt);
				SetQueryType setQueryType = convertSetType(qd.SelectSetType);
				if (leftStatement == null || rightStatement == null || setQueryType == SetQueryType.None)
				{
					return null;
				}

				// An ORDER BY on a set query applies to the whole set node; if none of its items
				// can be converted, the node is built without sorting instead of failing.
				if (qd.SortClause != null)
				{
					ISortSection sortSection = generateSortSection(qd.SortClause);
					if (sortSection != null)
					{
						return qdFactory.CreateSetQueryNodeDefinition(leftStatement, setQueryType, rightStatement, sortSection);
					}
				}

				return qdFactory.CreateSetQueryNodeDefinition(leftStatement, setQueryType, rightStatement);
			}
			return null;
		}



		/// <summary>
		/// Dispatches on the vendor operator type and returns null for any predicate kind not
		/// listed, which in turn makes a surrounding AND or OR null.
		/// </summary>
		private ICondition generateCondition(TLzCustomExpression condition)
		{
			switch (condition.oper)
			{
				case TLzOpType.dbetAnd:
				case TLzOpType.dbetOr:
					return generateLogicalCondition(condition);
				case TLzOpType.dbetLZAslexprisnull:
				case TLzOpType.dbetLZAslexprnotnull:
					return generateSingleOperatorCondition(condition);
				case TLzOpType.dbetOperator:
					return generateOperatorCondition(condition);
				// Only the comparisons that covertConditionOperator knows for this type (<=, >=,
				// <>, !=) become conditions; any other operator text falls through to null.
				case TLzOpType.dbetLZAAnyOperator:
					if (covertConditionOperator(condition.oper, condition.opname) != ConditionOperator.None)
					{
						return generateOperatorCondition(condition);
					}
					break;
				case TLzOpType.dbetLZAlike:
					return generateOperatorCondition(condition);
				case TLzOpType.dbetLZAnotlike:
					// NOT LIKE is rewritten in place: the operator type becomes a plain operator
					// and opname moves to the following token, the LIKE keyword, so the recursive
					// call maps it to Like. For example, a NOT LIKE 'x%' becomes Not(a Like 'x%').
					condition.oper = TLzOpType.dbetOperator;
					condition.opname = condition.opname.NextSolidToken();
					return generateNotCondition(condition);
				case TLzOpType.dbetLZAinExpression:
					if (condition.rexpr == null)
					{
						return null;
					}
					// The right side of IN tells the two forms apart: a subquery node gives an
					// IN-query condition, and a value list gives an IN-expressions condition.
					TLzCustomExpression rexpr = (TLzCustomExpression)condition.rexpr;
					if (rexpr.oper == TLzOpType.dbetSelect)
					{
						return generateInQueryCondition(condition);
					}
					else if (rexpr.oper == TLzOpType.dbetList)
					{
						return generateInExpressionsCondition(condition);
					}
					break;
				case TLzOpType.dbetLZAnotin:
					// NOT IN gets the same in-place rewrite: it is turned into an IN node with
					// opname advanced past NOT, then wrapped in a Not condition.
					condition.oper = TLzOpType.dbetLZAinExpression;
					condition.opname = condition.opname.NextSolidToken();
					return generateNotCondition(condition);
				case TLzOpType.dbetNot:
					return generateNotCondition((TLzCustomExpression)condition.rexpr);
				case TLzOpType.dbetList:
					// A parenthesised condition arrives as a list node, and its inner expression
					// is unwrapped.
					return generateCondition((TLzCustomExpression)condition.lexpr);
				case TLzOpType.dbetLZAlink:
					// A bare column used as a condition becomes a link condition built from its
					// name.
					return generateLinkCondition((TLz_Attr)condition.lexpr);

			}
			return null;
		}

		/// <summary>
		/// The name is the column's last name with any non-empty Prefix text prepended exactly as
		/// the parser gives it.
		/// </summary>
		private ILinkCondition generateLinkCondition(TLz_Attr expression)
		{
			string leftExpressionString = expression.lastname;
			if (expression.Prefix != null && expression.Prefix != "")
			{
				leftExpressionString = expression.Prefix + leftExpressionString;
			}

			return qdFactory.CreateLinkCondition(leftExpressionString);
		}

		/// <summary>
		/// Null when the inner condition cannot be converted, so NOT over an unsupported predicate
		/// disappears with it.
		/// </summary>
		private INotCondition generateNotCondition(TLzCustomExpression condition)
		{
			ICondition c = generateCondition(condition);
			if (c != null)
			{
				return qdFactory.CreateNotCondition(c);
			}
			return null;
		}

		/// <summary>
		/// Shared by =, &lt;, &gt;, LIKE and the AnyOperator comparisons; all three parts must
		/// convert, otherwise the result is null.
		/// </summary>
		private IOperatorCondition generateOperatorCondition(TLzCustomExpression condition)
		{
			IExpression left = generateExpression((TLzCustomExpression)condition.lexpr);
			ConditionOperator op = covertConditionOperator(condition.oper, condition.opname);
			IExpression right = generateExpression((TLzCustomExpression)condition.rexpr);

			if (left != null && right != null && op != ConditionOperator.None)
			{
				return qdFactory.CreateOperatorCondition(left, op, right);
			}
			return null;
		}

		/// <summary>
		/// Only the left side is required; the value list can be null if none of its items convert.
		/// </summary>
		private IInExpressionsCondition generateInExpressionsCondition(TLzCustomExpression condition)
		{
			IExpression left = generateExpression((TLzCustomExpression)condition.lexpr);
			IExpressions right = generateExpressions((TLzCustomExpression)condition.rexpr);

			if (left != null)
			{
				return qdFactory.CreateInExpressionsCondition(left, right);
			}
			return null;
		}


		private IInQueryCondition generateInQueryCondition(TLzCustomExpression condition)
		{
			IExpression left = generateExpression((TLzCustomExpression)condition.lexpr);
			// The subquery statement sits in the lexpr of the right-hand select node and goes
			// through the full query conversion.
			IQueryDefinition queryDefinition = generateQueryDefinition((TSelectSqlStatement)(((TLzCustomExpression)condition.rexpr).lexpr));

			if (left != null && queryDefinition != null)
			{
				return qdFactory.CreateInQueryCondition(left, queryDefinition);
			}
			return null;
		}

		private ISingleOperatorCondition generateSingleOperatorCondition(TLzCustomExpression condition)
		{
			IExpression left = generateExpression((TLzCustomExpression)condition.lexpr);
			ConditionSingleOperator op = convertConditionSingleOperator(condition.oper);

			if (left != null && op != ConditionSingleOperator.None)
			{
				return qdFactory.CreateSingleOperatorCondition(left, op);
			}
			return null;
		}


		/// <summary>
		/// Both sides must convert. For example, a = 1 AND b LIKE 'x' OR c IS NULL keeps the tree
		/// shape the parser gives, but any null leaf nulls every AND or OR above it.
		/// </summary>
		private ILogicalCondition generateLogicalCondition(TLzCustomExpression condition)
		{
			ICondition left = generateCondition((TLzCustomExpression)condition.lexpr);
			ICondition right = generateCondition((TLzCustomExpression)condition.rexpr);
			LogicalOperator op = convertLogicalOperator(condition.oper);

			if (left != null && right != null)
			{
				return qdFactory.CreateLogicalCondition(left, op, right);
			}

			return null;
		}

		/// <summary>
		/// Each FROM entry is either a plain table or subquery, or a join chain; entries that fail
		/// to convert are skipped, and an empty result returns null.
		/// </summary>
		private ITablesSection generateTablesSection(TlzJoinList tables)
		{
			if (tables == null || tables.Count() == 0)
			{
				return null;
			}
			ITablesSection tablessection = qdFactory.CreateTablesSection();
			for (int i = 0; i < tables.Count(); i++)
			{
				if (tables.get_Items(i).JoinTableType == TJoinTableType.dbjtnone)
				{
					ITable table = generateTable(tables.get_Items(i).JoinTable);
					if (table != null)
					{
						tablessection.Add(table);
					}
				}
				else
				{
					IJoinTable joinTable = generateJoinTable(tables.get_Items(i));
					if (joinTable != null)
					{
						tablessection.Add(joinTable);
					}
				}
			}
			if (tablessection.Count > 0)
			{
				return tablessection;
			}

			return null;
		}

		/// <summary>
		/// Only simple tables and subselects are handled; any other table type gives null and is
		/// dropped by the caller.
		/// </summary>
		private ITable generateTable(TLzTable table)
		{
			if (table.TableType == TLzTableType.SimpleTable)
			{
				return generateSimpleTable(table);
			}
			else if (table.TableType == TLzTableType.SubSelect)
			{
				return generateSubSelectTable(table);
			}

			return null;
		}


		private ISubSelectTable generateSubSelectTable(TLzTable table)
		{
			IQueryDefinition qd = generateQueryDefinition(table.SubQuery);
			if (qd == null)
			{
				return null;
			}


			// The alias is read only when an alias clause exists, so unaliased subselects go to
			// the factory overload without an alias.
			if (table.aliasclause != null)
			{
				string ta = table.TableAlias;
				return qdFactory.CreateSubSelectTable(qd, ta);
			}
			return qdFactory.CreateSubSelectTable(qd);

		}

		private ISimpleTable generateSimpleTable(TLzTable table)
		{
			string name = table.TableName;
			// TablePrefix is passed as the owner, for example the schema part of s.t.
			string owner = table.TablePrefix;

			if (table.aliasclause != null)
			{
				string ta = table.TableAlias;
				return qdFactory.CreateSimpleTable(name, owner, ta);
			}
			return qdFactory.CreateSimpleTable(name, owner);

		}

		/// <summary>
		/// Builds a left-deep chain. For example, A JOIN B ON c1 LEFT JOIN C ON c2 becomes
		/// Join(Join(A, Inner, B, c1), LeftOuter, C, c2). Any item without an ON clause, or with an
		/// unconvertible condition or join type, makes the whole join null.
		/// </summary>
		private IJoinTable generateJoinTable(TLzJoin join)
		{
			if (join.JoinItems.Count() < 1)
			{
				return null;
			}
			ITable left;
			if (join.JoinTableType == TJoinTableType.dbjttable)
			{
				left = generateTable(join.JoinTable);
			}
			else if (join.JoinTableType == TJoinTableType.dbjtjoin)
			{
				// The left side can itself be a nested join, which is handled by recursion.
				left = generateJoinTable(join.JoinJoin);
			}
			else
			{
				return null;
			}
			TLzJoinItem item = join.JoinItems.get_Items(0);
			ITable right;
			if (item.JoinItemTableType == TJoinTableType.dbjttable)
			{
				right = generateTable(item.JoinItemTable);
			}
			else if (item.JoinItemTableType == TJoinTableType.dbjtjoin)
			{
				right = generateJoinTable(item.JoinItemJoin);
			}
			else
			{
				return null;
			}
			// Joins qualified by anything other than ON, such as USING, are not supported and give
			// null.
			if (item.JoinQualType != TSelectJoinQual.jqualOn)
			{
				return null;
			}
			ICondition condition = generateCondition(item.JoinQual);
			if (condition == null)
			{
				return null;
			}
			JoinType type = convertJoinType(item.JoinType);
			if (type == JoinType.None)
			{
				return null;
			}
			IJoinTable result = qdFactory.CreateJoinTable(left, type, right, condition);
			if (join.JoinItems.Count() > 1)
			{
				for (int i = 1; i < join.JoinItems.Count(); i++)
				{
					item = join.JoinItems.get_Items(i);
					if (item.JoinItemTableType == TJoinTableType.dbjttable)
					{
						right = generateTable(item.JoinItemTable);
					}
					else if (item.JoinItemTableType == TJoinTableType.dbjtjoin)
					{
						right = generateJoinTable(item.JoinItemJoin);
					}
					else
					{
						return null;
					}
					// Each later item is joined onto the result built so far, which keeps the tree
					// left-deep.
					left = result;
					type = convertJoinType(item.JoinType);
					if (type == JoinType.None)
					{
						return null;
					}
					if (item.JoinQualType != TSelectJoinQual.jqualOn)
					{
						return null;
					}
					condition = generateCondition(item.JoinQual);
					if (condition == null)
					{
						return null;
					}
					result = qdFactory.CreateJoinTable(left, type, right, condition);
				}
			}

			return result;
		}

		/// <summary>
		/// Distinct is set from the mere presence of the parser's distinct clause. Fields that
		/// cannot be converted are skipped, and if none remain the section is null.
		/// </summary>
		private ISelectSection generateSelectSection(TLzFieldList fields, TLz_SelectDistinct distinct)
		{
			if (fields.Count() == 0)
			{
				return null;
			}
			ISelectSection selectsection = qdFactory.CreateSelectSection();
			if (distinct != null)
			{
				selectsection.Distinct = true;
			}
			for (int i = 0; i < fields.Count(); i++)
			{
				TLzField field = fields.get_Fields(i);
				ISelectExpression expression = generateSelectExpression(field);
				if (expression != null)
				{
					selectsection.Add(expression);
				}
			}
			if (selectsection.Count > 0)
			{
				return selectsection;
			}

			return null;
		}

		/// <summary>
		/// GROUP BY may arrive as a list or as a single expression; both paths keep only column,
		/// function and operator expressions, so constants and asterisks are dropped.
		/// </summary>
		private IGroupBySection generateGroupBySection(TLzCustomExpression groupBy)
		{
			if (groupBy.oper != TLzOpType.dbetGroupBy)
			{
				return null;
			}
			IGroupBySection section = qdFactory.CreateGroupBySection();
			if (groupBy.lexpr is TLz_List)
			{
				TLz_List list = (TLz_List)groupBy.lexpr;
				for (int i = 0; i < list.Count(); i++)
				{
					IExpression expression = generateExpression((TLzCustomExpression)(list.get_Items(i)));
					if (expression != null)
					{
						if (expression is ITableExpression || expression is IFunctionExpression || expression is IOperatorExpression)
						{
							section.Add(expression);
						}
					}
				}
			}
			else if (groupBy.lexpr is TLzCustomExpression)
			{
				IExpression expression = this.generateExpression((TLzCustomExpression)groupBy.lexpr);
				if (expression != null)
				{
					if (expression is ITableExpression || expression is IFunctionExpression || expression is IOperatorExpression)
					{
						section.Add(expression);
					}
				}
			}

			if (section.Count > 0)
			{
				return section;
			}
			return null;
		}

		private ISortSection generateSortSection(TLzOrderByList sortClause)
		{
			if (sortClause.Count() == 0)
			{
				return null;
			}
			ISortSection section = qdFactory.CreateSortSection();
			for (int i = 0; i < sortClause.Count(); i++)
			{
				TLzOrderBy order = sortClause.get_Items(i);
				IOrderExpression expression = generateOrderExpression(order);
				if (expression != null)
				{
					section.Add(expression);
				}
			}
			if (section.Count > 0)
			{
				return section;
			}


			return null;
		}

		/// <summary>
		/// Accepts only a list node. A TLz_List child contributes each convertible item; otherwise
		/// the list node itself is converted, and generateExpression unwraps it to its single inner
		/// expression.
		/// </summary>
		private IExpressions generateExpressions(TLzCustomExpression expression)
		{
			if (expression.oper != TLzOpType.dbetList)
			{
				return null;
			}
			IExpressions section = qdFactory.CreateExpressions();
			if (expression.lexpr is TLz_List)
			{
				TLz_List list = (TLz_List)expression.lexpr;
				for (int i = 0; i < list.Count(); i++)
				{
					IExpression e = generateExpression((TLzCustomExpression)(list.get_Items(i)));
					if (e != null)
					{
						section.Add(e);
					}
				}
			}
			else
			{
				IExpression innerExpression = generateExpression(expression);
				if (innerExpression != null)
				{
					section.Add(innerExpression);
				}

			}

			if (section.Count > 0)
			{
				return section;
			}
			return null;
		}

		/// <summary>
		/// Maps value expressions: columns, asterisks, function calls, arithmetic and
		/// concatenation, constants, and signed numeric constants. Any other type, including a
		/// signed non-constant such as -a, returns null.
		/// </summary>
		private IExpression generateExpression(TLzCustomExpression expression)
		{
			switch (expression.oper)
			{
				case TLzOpType.dbetLZAlink:
					//Asterix handeling
					if (((TLz_Attr)expression.lexpr).lastname == Asterix)
					{
						IAsterixExpression star = qdFactory.CreateAsterixExpression();
						star.From = ((TLz_Attr)expression.lexpr).tablesourcetoken.AsText;
						return star;
					}
					return generateTableExpression((TLz_Attr)expression.lexpr);

				case TLzOpType.dbetLZAFunCall:
					return generateFunctionExpression((TLz_FuncCall)expression.lexpr);

				case TLzOpType.dbetLZAAnyOperator:
					return generateOperatorExpression(expression);
				// For arithmetic the vendor uses this type; a left operand marks a binary
				// operation, and no left operand means a unary sign.
				case TLzOpType.dbetminus:
					if (expression.lexpr != null)
					{//binary core
						return generateOperatorExpression(expression);
					}
					else
					{ //unary core
						TLzCustomExpression rexpr = (TLzCustomExpression)expression.rexpr;
						if (rexpr.oper == TLzOpType.dbetConst)
						{ //numeric constant
							IConstExpression c = generateConstExpression((TLz_A_Const)rexpr.lexpr);
							if (c != null)
							{ //yes, its a numeric constant
								if (expression.opname.TokenType == TTokenType.sctminus)
								{ //negative constant found
									// For example, -5 arrives as a minus node over the constant 5
									// and returns the constant -5.
									c.Value = negate(c.Value);
								}
								return c;
							} //no, not a numeric constant
						}
					}
					break;
				case TLzOpType.dbetConst:
					return generateConstExpression((TLz_A_Const)expression.lexpr);
				case TLzOpType.dbetStarExpression:
					return qdFactory.CreateAsterixExpression();
				case TLzOpType.dbetList:
					return generateExpression((TLzCustomExpression)expression.lexpr);
				case TLzOpType.dbetplus:
					// A leading + over a numeric constant returns the constant itself; the sign
					// token is still checked, and the value is negated only when it is a minus.
					TLzCustomExpression rexpr2 = (TLzCustomExpression)expression.rexpr;
					if (rexpr2.oper == TLzOpType.dbetConst)
					{ //numeric constant
						IConstExpression c = generateConstExpression((TLz_A_Const)rexpr2.lexpr);
						if (c != null)
						{ //yes, its a numeric constant
							if (expression.opname.TokenType == TTokenType.sctminus)
							{ //negative constant found
								c.Value = negate(c.Value);
							}
							return c;
						} //no, not a numeric constant
					}
					break;
			}
			return null;
		}

		/// <summary>
		/// Special functions such as TO_DATE are diverted first. Arguments that fail to convert are
		/// dropped silently, so the argument count can shrink, while COUNT(*) gets one asterisk
		/// argument. A call with no argument list and no star returns null.
		/// </summary>
		private IExpression generateFunctionExpression(TLz_FuncCall function)
		{
			string functionName = function.FunctionName;

			if (needsSpecialHandeling(functionName))
			{
				return this.HandleSpecialFunction(function);
			}


			IExpressions arguments = this.qdFactory.CreateExpressions();
			if (function.args != null)
			{
				TLz_List args = function.args;
				for (int i = 0; i < args.Count(); i++)
				{
					IExpression item = generateExpression((TLzCustomExpression)(args.get_Items(i)));
					if (item != null)
					{
						arguments.Add(item);
					}

				}
			}
			else if (function.agg_star)
			{
				IAsterixExpression star = this.qdFactory.CreateAsterixExpression();
				arguments.Add(star);
			}
			else
			{
				return null;
			}
			return this.qdFactory.CreateFunctionExpression(functionName, arguments);

		}

		private ITableExpression generateTableExpression(TLz_Attr attribute)
		{
			string columnName = attribute.lastname;
			// The table qualifier is taken as the raw text of the source token, either an alias or
			// a table name.
			if (attribute.tablesourcetoken != null)
			{
				string table = attribute.tablesourcetoken.AsText;
				return qdFactory.CreateTableExpression(columnName, table);
			}
			return qdFactory.CreateTableExpression(columnName);

		}

		private IConstExpression generateConstExpression(TLz_A_Const constExpression)
		{
			TNodeTag type = constExpression.valtype;
			// The node tag's enum name picks the constant kind; tags other than the three shown
			// give null.
			string tag = type.ToString();
			if (tag == "T_String")
			{
				return qdFactory.CreateConstExpression(ConstType.String, constExpression.AsPrettyText);
			}
			else if (tag == "T_Integer")
			{
				long intValue = Int64.Parse(constExpression.AsPrettyText);
				// The comparison is strict, so 42 becomes an int while 2147483647 and larger stay
				// long; literals arrive without a sign, because a sign is handled in
				// generateExpression.
				if (intValue < Int32.MaxValue)
				{
					return qdFactory.CreateConstExpression(ConstType.Number, (int)intValue);
				}
				return qdFactory.CreateConstExpression(ConstType.Number, intValue);
			}
			else if (tag == "T_Float")
			{
				double floatValue = Double.Parse(constExpression.AsPrettyText, CultureInfo.InvariantCulture);
				// A float literal is stored as a double under ConstType.Number; the invariant culture
				// means "1.5" parses the same on every machine.
				return qdFactory.CreateConstExpression(ConstType.Number, floatValue);
			}
			return null;
		}

		private IOperatorExpression generateOperatorExpression(TLzCustomExpression expression)
		{
			// Used for binary arithmetic and for ||; all three parts must convert, otherwise the
			// result is null.
			IExpression left = generateExpression((TLzCustomExpression)expression.lexpr);
			ExpressionOperator op = covertExpressionOperator(expression.oper, expression.opname);
			IExpression right = generateExpression((TLzCustomExpression)expression.rexpr);

			if (left != null && right != null && op != ExpressionOperator.None)
			{
				return qdFactory.CreateOperatorExpression(left, op, right);
			}
			return null;
		}

		private ISelectExpression generateSelectExpression(TLzField field)
		{
			IExpression expression = this.generateExpression(field.FieldExpr);
			if (expression == null)
			{
				return null;
			}
			// The alias is passed only when the field has an alias clause; otherwise the factory's
			// overload without an alias is used.
			if (field.aliasclause != null)
			{
				string alias = field.FieldAlias;
				return this.qdFactory.CreateSelectExpression(expression, alias);
			}
			return this.qdFactory.CreateSelectExpression(expression);
		}

		private IOrderExpression generateOrderExpression(TLzOrderBy orderBy)
		{
			IExpression expression = generateExpression(orderBy.SortExpr);
			if (expression == null)
			{
				return null;
			}
			// A sort type that is neither ascending nor descending maps to None and is still
			// passed on, so the order item is kept.
			OrderDirection direction = convertOrderDirection(orderBy.SortType);
			return qdFactory.CreateOrderExpression(expression, direction);

		}

		/// <summary>
		/// Any set type not listed, including a plain SELECT, maps to None, which
		/// generateQueryDefinition treats as a simple query.
		/// </summary>
		private SetQueryType convertSetType(TSelectSetType type)
		{
			switch (type)
			{
				case TSelectSetType.rstMinus:
					return SetQueryType.Minus;
				case TSelectSetType.rstIntersect:
					return SetQueryType.Intersect;
				case TSelectSetType.rstUnion:
					return SetQueryType.Union;
				case TSelectSetType.rstUnionAll:
					return SetQueryType.UnionAll;
			}
			return SetQueryType.None;
		}

		private ConditionOperator covertConditionOperator(TLzOpType oper, TSourceToken opname)
		{

			// For plain operators the token type decides; a keyword token counts only when its
			// pretty text is exactly LIKE, and other keywords map to None.
			if (oper == TLzOpType.dbetOperator)
			{
				switch (opname.TokenType)
				{
					case TTokenType.dcmtEqual:
						return ConditionOperator.Equal;
					case TTokenType.dcmtLargerThen:
						return ConditionOperator.Greater;
					case TTokenType.dcmtLessThen:
						return ConditionOperator.Smaller;
					case TTokenType.ttkeyword:
						if (opname.AsPrettyText == "LIKE")
						{
							return ConditionOperator.Like;
						}
						return ConditionOperator.None;
					default:
						return ConditionOperator.None;

				}
			}

			// For AnyOperator the operator's text decides; both <> and != map to NotEqual.
			if (oper == TLzOpType.dbetLZAAnyOperator)
			{
				switch (opname.AsPrettyText)
				{
					case "<=":
						return ConditionOperator.SmallerEqual;
					case ">=":
						return ConditionOperator.GreaterEqual;
					case "<>":
					case "!=":
						return ConditionOperator.NotEqual;
					default:
						return ConditionOperator.None;

				}
			}

			if (oper == TLzOpType.dbetLZAlike)
			{
				return ConditionOperator.Like;
			}


			return ConditionOperator.None;

		}

		/// <summary>
		/// The None result is passed straight to the factory, because generateLogicalCondition does
		/// not check the operator.
		/// </summary>
		private LogicalOperator convertLogicalOperator(TLzOpType oper)
		{
			if (oper == TLzOpType.dbetOr)
			{
				return LogicalOperator.Or;
			}
			else if (oper == TLzOpType.dbetAnd)
			{
				return LogicalOperator.And;

			}
			return LogicalOperator.None;
		}

		private ConditionSingleOperator convertConditionSingleOperator(TLzOpType oper)
		{

			if (oper == TLzOpType.dbetLZAslexprisnull)
			{
				return ConditionSingleOperator.IsNull;
			}
			else if (oper == TLzOpType.dbetLZAslexprnotnull)
			{
				return ConditionSingleOperator.IsNotNull;
			}

			return ConditionSingleOperator.None;
		}

		private OrderDirection convertOrderDirection(TLzSortType direction)
		{
			if (direction == TLzSortType.dbstAsc)
			{
				return OrderDirection.Ascending;
			}
			else if (direction == TLzSortType.dbstDesc)
			{
				return OrderDirection.Descending;

			}
			return OrderDirection.None;

		}

		private ExpressionOperator covertExpressionOperator(TLzOpType oper, TSourceToken opname)
		{

			// The arithmetic node type covers all four operators, and the operator token decides:
			// / * + and - map to Divide, Multiply, Plus and Minus.
			if (oper == TLzOpType.dbetminus)
			{
				switch (opname.TokenType)
				{
					case TTokenType.dcmtdiv:
						return ExpressionOperator.Divide;
					case TTokenType.sctplus:
						return ExpressionOperator.Plus;
					case TTokenType.sctminus:
						return ExpressionOperator.Minus;
					case TTokenType.sctmult:
						return ExpressionOperator.Multiply;
					default:
						return ExpressionOperator.None;
				}
			}

			// The only AnyOperator expression supported is ||, which maps to Concat.
			if (oper == TLzOpType.dbetLZAAnyOperator)
			{
				if (opname.AsPrettyText == "||")
				{
					return ExpressionOperator.Concat;
				}
			}

			return ExpressionOperator.None;
		}

		/// <summary>
		/// CROSS is mapped to Inner, and the plain and OUTER spellings of LEFT and RIGHT map to the
		/// same outer join type.
		/// </summary>
		private JoinType convertJoinType(TSelectJoinType type)
		{
			switch (type)
			{
				case TSelectJoinType.jtInner:
				case TSelectJoinType.jtCross:
					return JoinType.Inner;
				case TSelectJoinType.jtFull:
					return JoinType.Outer;
				case TSelectJoinType.jtLeft:
				case TSelectJoinType.jtOuterLeft:
					return JoinType.LeftOuter;
				case TSelectJoinType.jtRight:
				case TSelectJoinType.jtOuterRight:
					return JoinType.RightOuter;
			}
			return JoinType.None;
		}

		private TSelectSqlStatement parseSql(string sql)
		{
			this.sqlParser.SqlText.Text = sql;
			// A non-zero return is an error code; its enum name is logged and replaced by the
			// factory's exception.
			int retParse = this.sqlParser.Parse();
			if (retParse != 0)
			{
				string message = ((TSyntaxParseError)retParse).ToString();
				Logger.Log(LogTypes.Error, "Parsing of SQL by the 3rd party parser failed. fail message: {0}", message);
				throw this.exceptionFactory.CreateException(32820);
			}
			// Inputs holding several statements, such as two selects separated by a semicolon, are
			// rejected with the same exception as a syntax error.
			if (this.sqlParser.SqlStatements.Count() != 1)
			{
				Logger.Log(LogTypes.Error, "3rd party parser's SQL staements count after parsing is not 1");
				throw this.exceptionFactory.CreateException(32820);
			}
			TCustomSqlStatement stm = this.sqlParser.SqlStatements.get_Statements(0);
			if (stm.SqlStatementType != TSqlStatementType.sstSelect)
			{
				Logger.Log(LogTypes.Error, "The given SQL is valid, but not a SELECT statement");
				throw this.exceptionFactory.CreateException(32820);
			}
			return (TSelectSqlStatement)stm;
		}


		/// <summary>
		/// Handles the boxed numeric types a constant can hold; any other type is returned
		/// unchanged. A float input comes back as a double, because it is multiplied by the double
		/// -1.0.
		/// </summary>
		private object negate(object value)
		{
			if (value is int)
			{
				return -1 * (int)value;
			}
			else if (value is float)
			{
				return -1.0 * (float)value;
			}
			else if (value is double)
			{
				return -1.0 * (double)value;
			}
			else if (value is long)
			{
				return (-1L) * (long)value;
			}
			return value;
		}

		/// <summary>
		/// Comparison uses ToUpper, so to_date and TO_DATE are both special.
		/// </summary>
		private bool needsSpecialHandeling(string functionName)
		{
			if (functionName.ToUpper() == "TO_DATE")
			{
				return true;
			}
			return false;
		}

		private IExpression HandleSpecialFunction(TLz_FuncCall function)
		{
			// Only a two-argument TO_DATE is folded into a date constant; any other form returns
			// null, which drops it from the surrounding expression.
			if (function.FunctionName.ToUpper() == "TO_DATE" && function.args != null && function.args.Count() == 2)
			{
				string date = ((TLzCustomExpression)function.args.get_Items(0)).AsPrettyText;
				string format = ((TLzCustomExpression)function.args.get_Items(1)).AsPrettyText;
				try
				{
					// If the first character is a quote, one character is cut from each end, so
					// 'abc' becomes abc.
					if (date.StartsWith("'"))
					{
						date = date.Substring(1, date.Length - 2);
					}

					if (format.StartsWith("'"))
					{
						format = format.Substring(1, format.Length - 2);
					}

					// The format must be a .NET custom format string and is matched against the
					// current culture, so a format that matches on one machine can fail on
					// another.
					DateTime theDate = DateTime.ParseExact(date, format, CultureInfo.CurrentCulture);
					return this.qdFactory.CreateConstExpression(ConstType.Date, theDate);
				}
				catch (FormatException)
				{
					Logger.Log(LogTypes.Error, "The date format given to TO_DATE() is not compatible with the current culture info in .NET");
					// Only a FormatException is caught; it is logged and rethrown through the
					// factory with the stripped date and format text.
					throw this.exceptionFactory.CreateException(32827, date, format);
				}
			}

			return null;
		}
	}
}
