/*
 * Static helpers that build query condition trees. They make leaf conditions comparing an
 * attribute with a value, logic nodes joining two conditions, and right-nested AND or OR chains
 * over a list. CreateNameCondition fans one name value out over all of a class's name attributes
 * through the translation services. A value of exactly "*" is treated as matching everything, so
 * no condition is built for it.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.MatrixIntegration.Queries;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    public class MatrixQueryDefinitionServices
    {
        /// <summary>
        /// Creates a query condition for combining two previously conditions with a logic
        /// operator.
        /// </summary>
        /// <param name="operatorType">
        /// The logic operator used in combining the conditions.
        /// </param>
        /// <param name="leftCondition">
        /// The left side condition that should be combined.
        /// </param>
        /// <param name="rightCondition">
        /// The right side condition that should be combined.
        /// </param>
        /// <exception cref="ApplicationException">
        /// If one of the following erros occur:
        ///     - operatorType is not of type OPERATOR_OR or OPERATOR_AND
        /// </exception>
        /// <returns>
        /// A query condition combining <paramref name="leftCondition"/> and 
        /// <paramref name="rightCondition"/>.
        /// </returns>
        public static QueryCondition CreateLogicQueryCondition(
            OperatorType operatorType,
            QueryCondition leftCondition,
            QueryCondition rightCondition)
        {
            if ((operatorType != OperatorType.OPERATOR_AND) && (operatorType != OperatorType.OPERATOR_OR))
            {
                throw new ApplicationException("Invalid operator type for combined Query Conditions");
            }
            // Logic nodes built here are case-insensitive, and each side is wrapped in a
            // ConditionOperand in left, right order.
            QueryCondition newQueryCondition = new QueryCondition();
            newQueryCondition.CaseSensitive = false;
            newQueryCondition.Operator = operatorType;
            ConditionOperand leftOperand = new ConditionOperand(leftCondition);
            ConditionOperand rightOperand = new ConditionOperand(rightCondition);
            newQueryCondition.Operands = new IQueryOperand[]{leftOperand, rightOperand};
            return newQueryCondition;
        }


        /// <summary>
        /// Only the exact string "*" suppresses a condition; "A*", " *" or null still create one.
        /// </summary>
        public static bool ShouldCreateCondition(string val)
        {
            if (val == "*")
            {
                return false;
            }
            return true;
        }

        public static QueryCondition CreateNameCondition(IMatrixTranslationServices matrixTranslationServices, string jalvoVanClassName, OperatorType operatorType, string value, bool caseSensitive)
        {
            List<QueryCondition> queryConditions = new List<QueryCondition>();
            // The check runs before translation, so "*" returns null here, while "%" passes and is
            // then turned into "*".
            if (!ShouldCreateCondition(value))
            {
                return null;
            }
            value = matrixTranslationServices.GetJalvoVanPatternForValue(null, value);
            // One condition is made per name attribute. An empty array leads to a null result from
            // the chain builder, and a null array returns null.
            string[] nameAttributes = matrixTranslationServices.GetNameAttributeNames(jalvoVanClassName);
            if (nameAttributes != null)
            {
                foreach (string nameAttributeName in nameAttributes)
                {
                    QueryCondition queryCondition = CreateSimpleCondition(nameAttributeName, operatorType, value, caseSensitive);
                    queryConditions.Add(queryCondition);
                }
                // Negated operators join with AND and the others with OR. With name attributes N1
                // and N2, NOT_EQUAL A gives N1 <> A AND N2 <> A, while EQUAL A gives N1 = A OR N2
                // = A. Operators not listed, such as LESS_THAN, also join with OR.
                switch (operatorType)
                {
                    case OperatorType.OPERATOR_NOTEXACT:
                    case OperatorType.OPERATOR_NOTLIKE:
                        return CreateRootConditionFromConditions(OperatorType.OPERATOR_AND, queryConditions.ToArray(), 0);
                    case OperatorType.OPERATOR_EXACT:
                    case OperatorType.OPERATOR_LIKE:
                    default:
                        return CreateRootConditionFromConditions(OperatorType.OPERATOR_OR, queryConditions.ToArray(), 0);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a leaf with the attribute as left operand and the value as right operand; neither
        /// is checked.
        /// </summary>
        public static QueryCondition CreateSimpleCondition(
            string attributeName,
            OperatorType operatorType,
            string attributeValue,
            bool caseSensitive
            )
        {
            MatrixTranslationServices matrixTranslationServices = new MatrixTranslationServices();
            QueryCondition newQueryCondition = new QueryCondition();
            newQueryCondition.Operator = operatorType;
            newQueryCondition.CaseSensitive = caseSensitive;
            AttributeOperand leftOperand = new AttributeOperand(attributeName);
            ValueOperand rightOperand = new ValueOperand(attributeValue);
            newQueryCondition.Operands = new IQueryOperand[] { leftOperand, rightOperand };
            return newQueryCondition;
        }

        /// <summary>
        /// Joins queryConditions from startIndex onward into a right-nested chain by recursion; for
        /// example [A, B, C] gives A op (B op C). A single remaining item is returned as is, and an
        /// empty range or a null array gives null. Recursion depth grows with the list length.
        /// </summary>
        public static QueryCondition CreateRootConditionFromConditions(
            OperatorType operatorType, 
            QueryCondition[] queryConditions, 
            int startIndex
        )
        {
            if ((operatorType != OperatorType.OPERATOR_OR) && (operatorType != OperatorType.OPERATOR_AND))
            {
                throw new ApplicationException(
                    "Invalid operator chosen for Root Condition tree creation."
                );
            }
            if (queryConditions == null)
            {
                return null;
            }
            // GetUpperBound is -1 for an empty array, so a start of 0 returns null.
            int maxIndex = queryConditions.GetUpperBound(0);
            if (startIndex > maxIndex)
            {
                return null;
            }
            if (maxIndex == startIndex)
            {
                return queryConditions[maxIndex];
            }
            else
            {
                QueryCondition rootCondition = new QueryCondition();
                rootCondition.Operator = operatorType;
                rootCondition.CaseSensitive = false;
                ConditionOperand leftOperand = new ConditionOperand(queryConditions[startIndex]);
                ConditionOperand rightOperand = new ConditionOperand(CreateRootConditionFromConditions(operatorType, queryConditions, startIndex + 1));
                rootCondition.Operands = new IQueryOperand[]{leftOperand, rightOperand};
                return rootCondition;
            }
        }
    }
}
