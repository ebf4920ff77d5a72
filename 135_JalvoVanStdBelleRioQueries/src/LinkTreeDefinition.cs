/*
 * Serializable data shapes for describing a query: its type, selected attributes, source class,
 * filter, case sensitivity and ordering. Filters are built from conditions, each pairing an
 * operator with operands. The enums carry explicit numbers.
 */
using System;
using JalvoVan.Std.Data;
using JalvoVan.Std.BelleRio.Queries;

namespace JalvoVan.Std.BelleRio.Queries
{
    #region Definitions

    [Serializable]
    public enum QueryType
    {
        SingleClass = 0,
        LinkedClasses = 1
    }
    #region WSQueryDefinition
    /// <summary>
    /// As a struct, copying a WSQueryDefinition copies its array references, so both copies share
    /// the same attribute-name and ordering arrays.
    /// </summary>
    [Serializable]
    public struct WSQueryDefinition
    {
        public QueryType Type;
        public string[] SelectAttributeNames;
        public string FromClassName;
        public Where where;
        public bool CaseSensitive;
        public OrderBy[] OrderBySets;
    }
    #endregion

    #region WSCondition
    [Serializable]
    public struct WSCondition
    {
        public string Name;
        public bool CaseSensitive;
        public OperatorType Operator;
        public Operand[] Operands;
    }
    #endregion
    /// <summary>
    /// RootCondition is a struct and cannot be null, while Conditions can be null until it is
    /// assigned.
    /// </summary>
    [Serializable]
    public struct Where
    {
        public WSCondition RootCondition;
        public WSCondition[] Conditions;
    }
    #region Operator Type
    /// <summary>
    /// Enum values are stored as their numbers in serialized data, so renumbering members changes
    /// what existing data means.
    /// </summary>
    [Serializable]
    public enum OperatorType
    {
        And = 0,
        Or = 1,
        Equal = 2,
        NotEqual = 3,
        Like = 4,
        Less = 5,
        LessOrEqual = 6,
        Greater = 7,
        GreaterOrEqual = 8,
        IsNull = 9,
        IsNotNull = 10,
        Between = 11,
        Not = 12
    }
    #endregion
    #region Operand
    /// <summary>
    /// Type and the three string slots are not linked here; the code that reads an Operand decides
    /// which slot to use.
    /// </summary>
    [Serializable]
    public struct Operand
    {
        public OperandType Type;
        public string ValueData;
        public string AttributeData;
        public string ConditionData;

    }
    [Serializable]
    public enum OperandType
    {
        Value = 0,
        Attribute = 1,
        Condition = 2
    }
    #endregion
    #region OrderByType
    [Serializable]
    public enum OrderByType
    {
        Ascending = 0,
        Descending = 1      
      
    }

   

    #endregion
    #region LinkDirectionType
    [Serializable]
    public enum LinkDirectionType
    {
        /// <summary>
        /// Because Both is zero, an unassigned LinkDirectionType field or
        /// default(LinkDirectionType) reads as Both.
        /// </summary>
        Both = 0,//Default
        None = 1,
        Normal = 2,
        Reverse = 3
    }

    #endregion


    #endregion
}
