/*
 * Tests the SQL text parser and the query model factory that builds the parsed tree. Each test
 * gets a parser from ParserFactory whose factory and parser share one Errors recorder, so a
 * rejected query leaves its error key and parameters there for the checks. xUnit creates a new
 * class instance for each test, so the recorder starts empty every time. Other tests build the
 * same tree directly in code, or feed the model values it cannot hold.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Language;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using Xunit;

namespace Enterprise.Tests.Part106
{
    public class SmartQLParserTests
    {
        /// <summary>Records the key and parameters of each error the parser raises.</summary>
        private class Errors : IExceptionFactory
        {
            public int Key; public object[] Parameters;
            public Exception CreateException(int key) { return CreateException(key, new object[0], null); }
            public Exception CreateException(int key, params object[] parameters) { return CreateException(key, parameters, null); }
            public Exception CreateException(int key, Exception inner) { return CreateException(key, new object[0], inner); }
            public Exception CreateException(int key, object[] parameters, Exception inner) { Key = key; Parameters = parameters; return new InvalidOperationException("e" + key, inner); }
        }

        private readonly Errors errors = new Errors();
        /// <summary>
        /// Passes the same recorder to the definition factory and to the parser factory, so errors
        /// from either one are recorded.
        /// </summary>
        private IParser Parser() { return new ParserFactory(new QueryDefinitionFactory(errors), errors).CreateParser(); }

        [Fact]
        public void SelectTextBecomesTheQueryTree()
        {
            var q = (ISelectQueryDefinition)Parser().GetQueryDefinition(
                "SELECT DISTINCT p.NAME AS N, COUNT(*), p.QTY * 2 FROM PLM.PARTS p LEFT JOIN DOCS d ON p.ID = d.PART_ID " +
                "WHERE p.QTY >= -5 AND d.TYPE IN ('X', 'Y') AND NOT d.STATE IS NULL GROUP BY p.NAME ORDER BY p.NAME DESC");

            Assert.True(q.Select.Distinct);
            Assert.Equal(3, q.Select.Count);
            Assert.Equal("N", q.Select[0].Alias);
            var name = (ITableExpression)q.Select[0].Expression;
            Assert.Equal("NAME", name.Name); Assert.Equal("p", name.From);
            var count = (IFunctionExpression)q.Select[1].Expression;
            Assert.Equal("COUNT", count.FunctionName); Assert.IsAssignableFrom<IAsterixExpression>(count.Arguments[0]);
            Assert.Equal(ExpressionOperator.Multiply, ((IOperatorExpression)q.Select[2].Expression).Operator);

            var join = (IJoinTable)q.From[0];
            Assert.Equal(JoinType.LeftOuter, join.Type);
            var parts = (ISimpleTable)join.Left;
            Assert.Equal("PARTS", parts.Name); Assert.Equal("PLM", parts.Schema); Assert.Equal("p", parts.Alias);
            Assert.Equal(ConditionOperator.Equal, ((IOperatorCondition)join.Condition).Operator);

            // The three ANDs group to the left, so the tree is ((QTY >= -5 AND TYPE IN) AND NOT
            // STATE IS NULL).
            var and = (ILogicalCondition)q.Where;
            var leftAnd = (ILogicalCondition)and.Left;
            var qty = (IOperatorCondition)leftAnd.Left;
            Assert.Equal(ConditionOperator.GreaterEqual, qty.Operator);
            // The minus sign is folded into the numeric constant, giving the value -5 rather than
            // a negation operator.
            Assert.Equal(-5, ((IConstExpression)qty.Right).Value);
            var list = (IInExpressionsCondition)leftAnd.Right;
            Assert.Equal(2, list.In.Count);
            // String constants keep their single quotes in Value.
            Assert.Equal("'Y'", ((IConstExpression)list.In[1]).Value);
            var isNull = (ISingleOperatorCondition)((INotCondition)and.Right).Condition;
            Assert.Equal(ConditionSingleOperator.IsNull, isNull.Operator);

            Assert.Equal("NAME", ((ITableExpression)q.GroupBy[0]).Name);
            Assert.Equal(OrderDirection.Descending, q.OrderBy[0].Order);
        }

        [Fact]
        public void FactoryBuildsTheSameTreeInCode()
        {
            var f = new QueryDefinitionFactory(errors);
            var select = f.CreateSelectSection();
            select.Add(f.CreateSelectExpression(f.CreateTableExpression("NAME", "p")));
            var from = f.CreateTablesSection();
            from.Add(f.CreateSimpleTable("PARTS", null, "p"));
            var built = f.CreateSelectQueryDefinition(select, from);
            // The constant is given with its quotes so that it equals the parsed one, which keeps
            // them as well.
            built.Where = f.CreateOperatorCondition(f.CreateTableExpression("STATE", "p"), ConditionOperator.NotEqual, f.CreateConstExpression(ConstType.String, "'OBS'"));

            var parsed = (ISelectQueryDefinition)Parser().GetQueryDefinition("select p.NAME from PARTS p where p.STATE <> 'OBS'");

            Assert.Equal(((ITableExpression)built.Select[0].Expression).Name, ((ITableExpression)parsed.Select[0].Expression).Name);
            Assert.Equal(((ISimpleTable)built.From[0]).Alias, ((ISimpleTable)parsed.From[0]).Alias);
            var b = (IOperatorCondition)built.Where; var p = (IOperatorCondition)parsed.Where;
            Assert.Equal(b.Operator, p.Operator);
            Assert.Equal(((IConstExpression)b.Right).Value, ((IConstExpression)p.Right).Value);
        }

        [Fact]
        public void SetOperationsBecomeSetNodesWithTheirOrder()
        {
            var q = (ISetQueryNodeDefinition)Parser().GetQueryDefinition("SELECT A FROM T1 UNION ALL SELECT B FROM T2 MINUS SELECT C FROM T3 ORDER BY A");
            // Set operations group to the left: MINUS is the root, and the UNION ALL of the first
            // two selects is its left side.
            Assert.Equal(SetQueryType.Minus, q.SetType);
            Assert.Equal(SetQueryType.UnionAll, ((ISetQueryNodeDefinition)q.Left).SetType);
            // The trailing ORDER BY belongs to the root set node, not to the last SELECT.
            Assert.Equal(1, q.OrderBy.Count);
        }

        [Theory]
        [InlineData("SELECT FROM")]
        [InlineData("UPDATE T SET A = 1")]
        [InlineData("SELECT A FROM T; SELECT B FROM U")]
        public void BadOrNonSelectSqlIsRejected(string sql)
        {
            Assert.Throws<InvalidOperationException>(() => Parser().GetQueryDefinition(sql));
            // A syntax error, a non-SELECT statement and two statements all raise the same error
            // key.
            Assert.Equal(32820, errors.Key);
        }

        [Fact]
        public void ToDateBecomesADateOrAnErrorWithItsArguments()
        {
            var q = (ISelectQueryDefinition)Parser().GetQueryDefinition("SELECT A FROM T WHERE D > TO_DATE('2010-01-31', 'yyyy-MM-dd')");
            // TO_DATE with a matching format is turned into a DateTime constant.
            Assert.Equal(new DateTime(2010, 1, 31), ((IConstExpression)((IOperatorCondition)q.Where).Right).Value);

            Assert.Throws<InvalidOperationException>(() => Parser().GetQueryDefinition("SELECT A FROM T WHERE D > TO_DATE('31.01', 'yyyy-MM-dd')"));
            Assert.Equal(32827, errors.Key);
            // When the text does not match the format, the error carries both arguments with their
            // quotes removed.
            Assert.Equal(new object[] { "31.01", "yyyy-MM-dd" }, errors.Parameters);
        }

        [Fact]
        public void QueryModelRejectsWhatItCannotHold()
        {
            var f = new QueryDefinitionFactory(errors);
            // Each line checks one case the model refuses: a constant in GROUP BY, a date constant
            // made from plain text, and a link condition as HAVING. Each one throws through the
            // recorder.
            Assert.Throws<InvalidOperationException>(() => f.CreateGroupBySection().Add(f.CreateConstExpression(ConstType.Number, 1)));
            Assert.Throws<InvalidOperationException>(() => f.CreateConstExpression(ConstType.Date, "2010"));
            var select = f.CreateSelectSection(); select.Add(f.CreateSelectExpression(f.CreateAsterixExpression()));
            var from = f.CreateTablesSection(); from.Add(f.CreateSimpleTable("T", null));
            var q = f.CreateSelectQueryDefinition(select, from);
            Assert.Throws<InvalidOperationException>(() => q.Having = f.CreateLinkCondition("L"));
        }
    }
}
