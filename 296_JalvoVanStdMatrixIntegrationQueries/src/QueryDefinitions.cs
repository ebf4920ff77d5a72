namespace JalvoVan.Std.MatrixIntegration.Queries
{
    public enum OperatorType
    {
        OPERATOR_AND, AndLogic = OPERATOR_AND,
        OPERATOR_OR, OrLogic = OPERATOR_OR,
        /// <summary>Equal; a value with * or ? wildcards is matched as a pattern.</summary>
        OPERATOR_EXACT, AlmostEquals = OPERATOR_EXACT,
        OPERATOR_NOTEXACT,
        OPERATOR_LIKE,
        OPERATOR_NOTLIKE,
        OPERATOR_MORETHAN,
        OPERATOR_LESSTHAN,
        OPERATOR_MOREOREQUAL,
        OPERATOR_LESSOREQUAL
    }

    public class OperatorInformation
    {
        private readonly OperatorType m_operationType;
        private readonly bool m_caseSensitive;

        public OperatorInformation(OperatorType operationType, bool caseSensitive)
        {
            m_operationType = operationType;
            m_caseSensitive = caseSensitive;
        }

        public OperatorType OperationType { get { return m_operationType; } }
        public bool CaseSensitive { get { return m_caseSensitive; } }
    }

    public interface IQueryOperand
    {
    }

    /// <summary>A nested condition as operand of AND / OR.</summary>
    public class ConditionOperand : IQueryOperand
    {
        public ConditionOperand(QueryCondition condition) { Condition = condition; }
        public QueryCondition Condition { get; private set; }
    }

    public class AttributeOperand : IQueryOperand
    {
        public AttributeOperand(string attributeName) { AttributeName = attributeName; }
        public string AttributeName { get; private set; }
    }

    public class ValueOperand : IQueryOperand
    {
        public ValueOperand(string value) { Value = value; }
        public string Value { get; private set; }
    }

    /// <summary>
    /// AND / OR of two ConditionOperands, or a comparison of an AttributeOperand with a ValueOperand.
    /// </summary>
    public class QueryCondition
    {
        public OperatorType Operator { get; set; }
        public bool CaseSensitive { get; set; }
        public IQueryOperand[] Operands { get; set; }
    }

    /// <summary>The attributes (Select) of the objects of a class (From) that meet Where.</summary>
    public class BasicQueryDefinition
    {
        public string[] Select { get; set; }
        public string From { get; set; }
        public QueryCondition Where { get; set; }
    }

    public class NodesQueryDefinition : BasicQueryDefinition
    {
    }

    public enum LinkDirectionType
    {
        /// <summary>The first class is the link's child end (CLASS_ID2).</summary>
        IncomingLink,
        /// <summary>The first class is the link's parent end (CLASS_ID1).</summary>
        OutgoingLink
    }

    /// <summary>Links of class From between objects of the first and second definition.</summary>
    public class LinksQueryDefinition : BasicQueryDefinition
    {
        public BasicQueryDefinition FirstClassQueryDefinition { get; set; }
        public BasicQueryDefinition SecondClassQueryDefinition { get; set; }
        public LinkDirectionType LinkDirection { get; set; }
    }
}
