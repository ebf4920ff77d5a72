/*
 * Turns a matrix-style query into one query definition per matching schema class. The query is
 * made of a comma-separated type pattern, name, owner and revision patterns, and an XML where
 * clause. Convert first resolves the type pattern to class names, dropping leaf descendants of
 * selected parent classes. Then, for each class, it parses the where XML into a condition tree,
 * builds the select list from basic and name attributes, and ANDs in the name, owner and revision
 * restrictions. Two tables built in the constructor map operator element names to operator types.
 * Conditions that cannot be mapped or that match everything are dropped, and malformed XML or
 * unknown operators throw ApplicationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.MatrixIntegration.Queries.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.MatrixIntegration.Queries;
using JalvoVan.Std.Foundation.Logger;
using System.Xml;
using System.Text.RegularExpressions;
using JalvoVan.Std.MatrixIntegration.SchemaMappings;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    public class MatrixOneXMLQueryConvertor : IQueryConvertor
    {
        /// <summary>
        /// Patterns are translated once in the constructor and reused for every class in Convert.
        /// </summary>
        private string m_translatedNamePattern;
        private string m_translatedOwnerPattern;
        private string m_translatedRevisionPattern;
        /// <summary>
        /// Raw comma-separated type pattern, split in GetClassNamesFromPattern.
        /// </summary>
        private string m_typePattern;
        /// <summary>
        /// Raw where XML; it is parsed again for each class because attribute mapping depends on
        /// the class.
        /// </summary>
        private string m_whereClause;
        private ILogger m_logger;
        private ISmSession m_smSession;
        private IMatrixTranslationServices m_matrixTranslationServices;
        /// <summary>
        /// Maps AND and OR element names to logic operators.
        /// </summary>
        private Hashtable m_logicOperatorsTable;
        /// <summary>
        /// Maps comparison element names to an operator and a case flag.
        /// </summary>
        private Hashtable m_operationOperatorsTable;

        /// <summary>
        /// The translation services are used at once to translate the patterns and are kept for
        /// later lookups, so they must be non-null. Both operator tables are built here, before any
        /// conversion can run.
        /// </summary>
        public MatrixOneXMLQueryConvertor(ISmSession smSession, ILogger logger, string namePattern, string ownerPattern, string revisionPattern, string typePattern, string whereClause, IMatrixTranslationServices matrixTranslationServices)
        {
            m_smSession = smSession;
            m_logger = logger;
            m_translatedNamePattern = matrixTranslationServices.GetJalvoVanPatternForName(namePattern);
            m_translatedOwnerPattern = matrixTranslationServices.GetJalvoVanPatternForOwner(ownerPattern);
            m_translatedRevisionPattern = matrixTranslationServices.GetJalvoVanPatternForRevision(revisionPattern);
            m_typePattern = typePattern;
            m_whereClause = whereClause;
            m_matrixTranslationServices = matrixTranslationServices;
            CreateLogicOperatorsTranslationTable();
            CreateOperationOperatorsTranslationTable();
        }

        private void CreateLogicOperatorsTranslationTable()
        {
            m_logicOperatorsTable = new Hashtable();
            m_logicOperatorsTable.Add("OR", new OperatorInformation(OperatorType.OPERATOR_OR, false));
            m_logicOperatorsTable.Add("AND", new OperatorInformation(OperatorType.OPERATOR_AND, false));
        }

        private void CreateOperationOperatorsTranslationTable()
        {
            m_operationOperatorsTable = new Hashtable();
            m_operationOperatorsTable.Add("EQUAL", new OperatorInformation(OperatorType.OPERATOR_EXACT, false));
            m_operationOperatorsTable.Add("NOT_EQUAL", new OperatorInformation(OperatorType.OPERATOR_NOTEXACT, false));
            m_operationOperatorsTable.Add("GREATER_THAN", new OperatorInformation(OperatorType.OPERATOR_MORETHAN, false));
            m_operationOperatorsTable.Add("LESS_THAN", new OperatorInformation(OperatorType.OPERATOR_LESSTHAN, false));
            m_operationOperatorsTable.Add("LESS_THAN_EQUAL", new OperatorInformation(OperatorType.OPERATOR_LESSOREQUAL, false));
            m_operationOperatorsTable.Add("GREATER_THAN_EQUAL", new OperatorInformation(OperatorType.OPERATOR_MOREOREQUAL, false));
            m_operationOperatorsTable.Add("MATCH_IGNORE_CASE", new OperatorInformation(OperatorType.OPERATOR_LIKE, false));
            m_operationOperatorsTable.Add("NOT_MATCH_IGNORE_CASE", new OperatorInformation(OperatorType.OPERATOR_NOTLIKE, false));
            // The MATCH_CASE pair uses the same operators as the IGNORE_CASE pair and differs only
            // in the case flag, which is copied onto the condition.
            m_operationOperatorsTable.Add("MATCH_CASE", new OperatorInformation(OperatorType.OPERATOR_LIKE, true));
            m_operationOperatorsTable.Add("NOT_MATCH_CASE", new OperatorInformation(OperatorType.OPERATOR_NOTLIKE, true));
        }

        /// <summary>
        /// Expects the where clause wrapped in one outer element whose first child is the root
        /// condition. For example &lt;where&gt;&lt;EQUAL
        /// id="NAME"&gt;A*&lt;/EQUAL&gt;&lt;/where&gt; yields the EQUAL element, and further
        /// children of the wrapper are not read. An empty string means no where clause and gives
        /// null.
        /// </summary>
        private QueryCondition CreateRootCondition(string fromClassName, string where)
        {
            QueryCondition rootCondition = null;
            if (where == "")
            {
                return null;
            }
            XmlNode whereNode;
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(where);
                whereNode = doc.FirstChild;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Error reading Where statement:\n" +
                   "XML Statement: \"" + where + "\"\n" +
                   "Exception Message: " + e.Message);
            }
            // A wrapper with no child also gives null, meaning no condition.
            if (whereNode != null)
            {
                XmlNode whereRootNode = whereNode.FirstChild;
                if (whereRootNode != null)
                {
                    // The node is passed on as XML text and parsed again, so each recursion level
                    // works on its own document.
                    rootCondition = CreateConditionFromStatement(fromClassName, whereRootNode.OuterXml);
                }
            }
            return rootCondition;
        }

        /// <summary>
        /// Builds a condition from one element by recursion. AND and OR become logic nodes over
        /// their first two children. Any other element is a comparison, and its element name
        /// selects the operator.
        /// </summary>
        private QueryCondition CreateConditionFromStatement(string fromClassName, string where)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node;
            try
            {
                doc.LoadXml(where);
                node = doc.FirstChild;
            }
            catch (Exception e)
            {
                throw new ApplicationException("Error reading Where statement:\n" +
                   "XML Statement: \"" + where + "\"\n" +
                   "Exception Message: " + e.Message);
            }
            string nodeName = node.Name;
            // Check for logical operators
            if ((nodeName == "AND") || (nodeName == "OR"))
            {
                QueryCondition workingCondition = new QueryCondition();
                XmlNodeList nodesList = node.ChildNodes;
                string leftChildNode = nodesList[0].OuterXml;
                string rightChildNode = nodesList[1].OuterXml;
                QueryCondition leftCondition = CreateConditionFromStatement(fromClassName, leftChildNode);
                QueryCondition rightCondition = CreateConditionFromStatement(fromClassName, rightChildNode);
                // A side that maps to nothing is dropped and the other side stands alone; for
                // example AND(unmapped attribute, REVISION=B) becomes just REVISION=B. If both
                // sides drop, this node drops too.
                if ((leftCondition == null) &&
                     (rightCondition == null))
                {
                    return null;
                }
                if (leftCondition == null)
                {
                    return rightCondition;
                }
                if (rightCondition == null)
                {
                    return leftCondition;
                }
                ConditionOperand leftOperand = new ConditionOperand(leftCondition);
                ConditionOperand rightOperand = new ConditionOperand(rightCondition);
                // The logic node takes its case flag from the table, which is false for both AND
                // and OR.
                OperatorInformation operatorInfo = ((OperatorInformation)m_logicOperatorsTable[nodeName]);
                workingCondition.Operator = operatorInfo.OperationType;
                workingCondition.CaseSensitive = operatorInfo.CaseSensitive;
                workingCondition.Operands = new IQueryOperand[] { leftOperand, rightOperand };
                return workingCondition;
            }
            // Must be an attribute operation operator
            string attributeName;
            string attributeValue;
            try
            {
                // The id attribute names the field, and id="ATTRIBUTE" means the real name is in
                // the name attribute. The element's first child supplies the value, so an element
                // with no text or no id throws, and that is reported as ApplicationException.
                attributeName = node.Attributes["id"].Value;
                attributeValue = node.FirstChild.Value;
                if (attributeName == "ATTRIBUTE")
                {
                    attributeName = node.Attributes["name"].Value;
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("Error creating a simple condition:\n" +
                   "XML Statement: \"" + where + "\"\n" +
                   "Exception Message: " + e.Message);
            }
            // Looked up by element name. An element that is neither a logic name nor a known
            // comparison name falls through to the exception below.
            OperatorInformation oInfo = ((OperatorInformation)m_operationOperatorsTable[nodeName]);
            if (oInfo != null)
            {
                QueryCondition workingCondition;
                // A field named "name", in any case, becomes a condition on every name attribute
                // of the class instead of on one schema attribute.
                if (attributeName.ToLower() == "name")
                {
                    workingCondition = MatrixQueryDefinitionServices.CreateNameCondition(m_matrixTranslationServices, fromClassName, oInfo.OperationType, attributeValue, oInfo.CaseSensitive);
                }
                else
                {
                    ISchemaAttribute schemaAttribute = m_matrixTranslationServices.GetSchemaAttributeForMatrixAttribute(fromClassName, attributeName);
                    // Attributes that are unmapped or binary give null, so the comparison is
                    // dropped.
                    if (schemaAttribute == null)
                    {
                        return null;
                    }
                    string translatedValue = m_matrixTranslationServices.GetJalvoVanPatternForValue(schemaAttribute, attributeValue);
                    // Values that translate to "*" match anything and are dropped; for example "%"
                    // becomes "*".
                    if (!MatrixQueryDefinitionServices.ShouldCreateCondition(translatedValue))
                    {
                        return null;
                    }
                    // The condition uses the schema SmName, not the matrix attribute name.
                    workingCondition = MatrixQueryDefinitionServices.CreateSimpleCondition(schemaAttribute.SmName, oInfo.OperationType, translatedValue, oInfo.CaseSensitive);
                }
                return workingCondition;
            }
            throw new ApplicationException("Invalid operator chosen::\n" +
                       "Operator identified: " + nodeName + "XML Statement: \"" + where);
        }

        /// <summary>
        /// This function receives the search class name pattern from E-Matrix, and finds the 
        /// matching search classes in JalvoVan.
        /// </summary>
        /// <returns></returns>
        private string[] GetClassNamesFromPattern()
        {
            // Each mapped class name is tested against each comma-separated part exactly as
            // written, so a space after a comma stays in the pattern. The first matching part
            // settles that name.
            string[] mappedNames = m_matrixTranslationServices.GetAllMatrixClassNames();
            List<string> classNames = new List<string>();
            string[] patternParts = m_typePattern.Split(new char[] { ',' });
            foreach (string mappedClassName in mappedNames)
            {
                foreach (string pattern in patternParts)
                {
                    if (IsStatementInRegularExpression(pattern, mappedClassName))
                    {
                        string jalvoVanClassName = m_matrixTranslationServices.GetJalvoVanClassName(mappedClassName);
                        if (jalvoVanClassName != null)
                        {
                            // Two matrix names can map to the same schema class; the second one is
                            // skipped.
                            if (classNames.Exists(delegate(string s) { return jalvoVanClassName == s; }))
                            {
                                break;
                            }
                            classNames.Add(jalvoVanClassName);
                        }
                        else
                        {
                            // A matched name with no schema class is logged and skipped, not
                            // treated as an error.
                            m_logger.Log(LogTypes.LOG_ERROR, "Error translating matrix class name: \"{0}\".", mappedClassName);
                        }
                        break;
                    }
                }
            }
            //Remove leaf child classes of search classes that have children
            List<string> removeList = new List<string>();
            // Names to remove are collected first and removed after this loop, because removing
            // from classNames while enumerating it would throw.
            foreach (string jalvoVanClassName in classNames)
            {
                ISmClass tempClass = m_smSession.MetaInfo.SmClassByName[jalvoVanClassName];
                if (tempClass != null)
                {
                    // For a selected class with children, every leaf among all its descendants is
                    // removed from the result. For example "Doc*" selecting Doc and its leaf child
                    // DocSpec leaves only Doc. Descendants that have children of their own are
                    // kept.
                    if (tempClass.HasChildren)
                    {
                        ISmClasses childClasses = tempClass.AllChildClasses;
                        for (int index = 0; index < childClasses.Count; index++)
                        {
                            if (!childClasses[index].HasChildren)
                            {
                                removeList.Add(childClasses[index].Name);
                            }
                        }
                    }
                }
                else
                {
                    // A class the session cannot find is logged and stays in the list.
                    m_logger.Log(LogTypes.LOG_ERROR, "Error retrieving class from name: \"{0}\".", jalvoVanClassName);
                }
            }
            foreach (string jalvoVanClassName in removeList)
            {
                classNames.Remove(jalvoVanClassName);
            }
            return classNames.ToArray();
        }

        /// <summary>
        /// This function extends the Where clause using the Name and Revision conditions
        /// </summary>
        /// <param name="whereCondition"></param>
        /// <returns></returns>
        private QueryCondition ExtendWhereForBasicAttributes(string className, QueryCondition whereCondition)
        {            
            // Collects the where condition and each restriction that applies, then ANDs them. If
            // none apply the result is null, meaning no where clause.
            List<QueryCondition> conditionsList = new List<QueryCondition>();
            if (whereCondition != null)
            {
                conditionsList.Add(whereCondition);
            }
 
            // The name pattern is compared with EXACT. A "*" pattern or a class without name
            // attributes gives null and adds nothing.
            QueryCondition nameCondition = MatrixQueryDefinitionServices.CreateNameCondition(m_matrixTranslationServices, className, OperatorType.OPERATOR_EXACT, this.m_translatedNamePattern, false);
            if (nameCondition != null)
            {
                conditionsList.Add(nameCondition);
            }

            string ownerAttributeName = m_matrixTranslationServices.GetOwnerAttributeName(className);
            // The owner condition is added only when the translator gives an owner attribute name
            // and the pattern is not "*".
            if (ownerAttributeName != null && MatrixQueryDefinitionServices.ShouldCreateCondition(this.m_translatedOwnerPattern))
            {
                QueryCondition ownerCondition = MatrixQueryDefinitionServices.CreateSimpleCondition(ownerAttributeName, OperatorType.OPERATOR_EXACT, this.m_translatedOwnerPattern, false);
                conditionsList.Add(ownerCondition);
            }

            string revisionAttributeName = m_matrixTranslationServices.GetRevisionAttributeName(className);

            // The revision condition needs a REVISION attribute on the class and a pattern other
            // than "*". Unlike names, owner and revision patterns are not passed through the %
            // replacement here.
            if (revisionAttributeName != null && MatrixQueryDefinitionServices.ShouldCreateCondition(m_translatedRevisionPattern))
            {
                QueryCondition revisionCondition = MatrixQueryDefinitionServices.CreateSimpleCondition(revisionAttributeName, OperatorType.OPERATOR_EXACT, this.m_translatedRevisionPattern, false);
                conditionsList.Add(revisionCondition);
            }

            // The list is chained right-nested; for example [where, name, revision] becomes where
            // AND (name AND revision).
            return MatrixQueryDefinitionServices.CreateRootConditionFromConditions(OperatorType.OPERATOR_AND, conditionsList.ToArray(), 0);
        }

        /// <summary>
        /// This function checkes if a regular expression statement is within another statement.
        /// </summary>
        /// <param name="expression">The regular expression statement (* and ? allowed)</param>
        /// <param name="statement"></param>
        /// <returns></returns>
        private static bool IsStatementInRegularExpression(string expression, string statement)
        {
            // Only * and ? are turned into wildcards. Other characters keep their regex meaning,
            // and the pattern must match the whole name. So "Part" does not match "SubPart", and
            // "*" matches every name. An invalid regex throws ArgumentException.
            string pattern = expression.Replace("*", ".*");
            pattern = pattern.Replace("?", ".");
            // Example: "Doc?" becomes ^(?:Doc.)$ and matches "Docs" but not "Doc". Matching is
            // case-sensitive, so "doc*" does not match "Document".
            Regex regularExpression = new Regex("^(?:" + pattern + ")$");
            if (regularExpression.IsMatch(statement))
            {
                return true;
            }
            return false;
        }

        #region IQueryConvertor Members

        /// <summary>
        /// Converts a job submitted query into JalvoVan query definition
        /// </summary>
        /// <returns>
        /// The query definition to use.
        /// </returns>
        public BasicQueryDefinition[] Convert()
        {
            // If no class matches the type pattern, an empty array is returned.
            string[] classNames = GetClassNamesFromPattern();
            List<BasicQueryDefinition> defs = new List<BasicQueryDefinition>();
            foreach (string className in classNames)
            {
                // The where XML is parsed per class because attribute lookups depend on the class.
                // A parse error or unknown operator throws and stops the whole conversion.
                QueryCondition where = CreateRootCondition(className, m_whereClause);
                NodesQueryDefinition boDef = new NodesQueryDefinition();
                string[] selectAttributes = m_matrixTranslationServices.GetBasicAttributesNames(className);
                // A class or link with no basic attributes gets no query definition at all.
                if (selectAttributes != null)
                {
                    string[] nameFields = m_matrixTranslationServices.GetNameAttributeNames(className);
                    List<string> fields = new List<string>();
                    foreach (string attField in selectAttributes)
                    {
                        fields.Add(attField);
                    }
                    // Name attributes are appended after the basic ones, skipping any already
                    // listed; for example basic [A, B] and name [B, C] give [A, B, C].
                    foreach (string nameAttributeName in nameFields)
                    {
                        // Do not fetch asked for name attribute if it already exists within basic attributes
                        if (!fields.Exists(delegate(string s) { return s == nameAttributeName; }))
                        {
                            fields.Add(nameAttributeName);
                        }
                    }
                    boDef.Select = fields.ToArray(); ;
                    if (boDef.Select != null)
                    {
                        boDef.From = className;
                        // The where tree is ANDed with the name, owner and revision restrictions
                        // before the definition is kept.
                        boDef.Where = ExtendWhereForBasicAttributes(className, where);
                        defs.Add(boDef);
                    }
                }
            }
            return defs.ToArray();
        }
        #endregion
    }
}
