/*
 * Runs query definitions against a PLM session and turns the results into data nodes. Execute
 * creates one query per definition and lets QueryDefinitionCreatorFactory fill its roles, selected
 * attributes, conditions and record limit. It runs the query through NodesStorageProvider and
 * converts the record list either to plain nodes or, for a LinksQueryDefinition, to JalvoVanLink
 * objects whose parent and child are set by the link direction. ActiveLogger forwards logging to
 * the static Logger.
 */
using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.MatrixIntegration.Queries
{
    /// <summary>
    /// Runs query definitions as PLM queries of the session: one collection of nodes for each
    /// definition (links as ILink nodes whose parent and child are the first and second objects).
    /// </summary>
    public class QueryExecuter
    {
        private readonly ISmSession m_session;
        private readonly ILogger m_logger;
        private readonly JalvoVanNodeTypeFactory m_nodeTypeFactory;
        private readonly NodesStorageProvider m_nodesStorageProvider;
        private readonly IJalvoVanNodeFactory m_nodeFactory;
        private readonly QueryDefinitionCreatorFactory m_queryDefinitionCreatorFactory;
        private readonly int m_maxResults;
        /// <summary>
        /// A static context shared by every instance, named after the class.
        /// </summary>
        private static readonly Context m_loggerContext = new Context(typeof(QueryExecuter).Name);

        /// <param name="maxResults">Most records a definition returns; -1 for all.</param>
        public QueryExecuter(ISmSession session, IQueryDefinitionFactory queryDefinitionFactory, ILogger logger,
            JalvoVanNodeTypeFactory nodeTypeFactory, OrderByItemFactory orderByItemFactory, NodesStorageProvider nodesStorageProvider,
            JalvoVanNodeFactoryCreator nodeFactoryCreator, QueryDefinitionCreatorFactory queryDefinitionCreatorFactory, int maxResults)
        {
            m_session = session;
            m_logger = logger;
            m_nodeTypeFactory = nodeTypeFactory;
            m_nodesStorageProvider = nodesStorageProvider;
            // The node factory is created once here and is reused by every Execute call.
            m_nodeFactory = nodeFactoryCreator.CreateNodeFactory(nodeTypeFactory);
            m_queryDefinitionCreatorFactory = queryDefinitionCreatorFactory;
            m_maxResults = maxResults;
        }

        public ICollection[] Execute(BasicQueryDefinition[] queryDefinitions)
        {
            // results[i] answers queryDefinitions[i]. An empty array gives an empty result.
            ICollection[] results = new ICollection[queryDefinitions.Length];
            for (int i = 0; i < queryDefinitions.Length; i++)
            {
                // A fresh query for each definition keeps one definition's roles and conditions
                // out of the next.
                ISmQuery query = m_session.ObjectStore.NewQuery();
                LinksQueryDefinition links = queryDefinitions[i] as LinksQueryDefinition;
                m_queryDefinitionCreatorFactory.Fill(query.QueryDefinition, queryDefinitions[i], m_session.MetaInfo, m_maxResults);
                m_logger.Log(LogTypes.Debug, "Running query on {0}", m_loggerContext, new object[] { queryDefinitions[i].From });
                SmRecordList data = m_nodesStorageProvider.Run(query);
                // The link check uses the definition's runtime type, taken before Fill, to choose
                // how the records become nodes.
                results[i] = links == null ? Nodes(data) : Links(data, links.LinkDirection);
            }
            return results;
        }

        private ICollection Nodes(SmRecordList data)
        {
            ArrayList nodes = new ArrayList();
            // Each object becomes one node, in the order of the records.
            ISmObjects objects = m_session.ObjectStore.ObjectsFromData(data, true);
            for (int i = 0; i < objects.Count; i++)
                nodes.Add(m_nodeFactory.CreateNodeFromSmObject(objects[i]));
            return nodes;
        }

        private ICollection Links(SmRecordList data, LinkDirectionType direction)
        {
            ArrayList links = new ArrayList();
            // Each composite row holds three objects under the roles F, L and S that Fill
            // registered.
            ISmCompositeObjects rows = m_session.ObjectStore.CompositeObjectsFromData(data, true);
            for (int i = 0; i < rows.Count; i++)
            {
                ISmObject link = rows[i].ItemByRole("L");
                JalvoVanLink node = new JalvoVanLink(link, m_nodeTypeFactory.GetNodeType(link.SmClass));
                INode first = m_nodeFactory.CreateNodeFromSmObject(rows[i].ItemByRole("F"));
                INode second = m_nodeFactory.CreateNodeFromSmObject(rows[i].ItemByRole("S"));
                // With OutgoingLink the F object is the parent and S is the child. With
                // IncomingLink the two are swapped.
                node.ParentNode = direction == LinkDirectionType.OutgoingLink ? first : second;
                node.ChildNode = direction == LinkDirectionType.OutgoingLink ? second : first;
                links.Add(node);
            }
            return links;
        }
    }

    /// <summary>Where the PLM query is run: the session's object store.</summary>
    public class NodesStorageProvider
    {
        public SmRecordList Run(ISmQuery query)
        {
            // QueryResult is read only after Run has completed.
            query.Run();
            return query.QueryResult;
        }
    }

    public class JalvoVanNodeFactoryCreator
    {
        public IJalvoVanNodeFactory CreateNodeFactory(JalvoVanNodeTypeFactory nodeTypeFactory)
        {
            // Each call returns a new factory bound to the given node type factory.
            return new JalvoVanNodeFactory(nodeTypeFactory);
        }
    }

    /// <summary>Order of the results; the adaplet's queries give none.</summary>
    public class OrderByItemFactory
    {
    }

    /// <summary>An ILogger over the process's Logger.</summary>
    public class ActiveLogger : ILogger
    {
        /// <summary>
        /// Each member passes its arguments unchanged to the static Logger.
        /// </summary>
        public void Log(LogTypes type, string message) { Logger.Log(type, message); }
        public void Log(LogTypes type, string message, Context context) { Logger.Log(type, message, context); }
        public void Log(LogTypes type, string message, object[] parameters) { Logger.Log(type, message, parameters); }
        public void Log(LogTypes type, string message, Context context, object[] parameters) { Logger.Log(type, message, context, parameters); }
        public void Log(LogTypes type, string message, ILoggable loggedDataObject) { Logger.Log(type, message, loggedDataObject); }
        public void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context) { Logger.Log(type, message, loggedDataObject, context); }
        public bool IsLoggingEnabled(LogTypes type) { return Logger.IsLoggingEnabled(type); }
        public bool IsLoggingEnabled(LogTypes type, Context context) { return Logger.IsLoggingEnabled(type, context); }
    }

    /// <summary>
    /// Fills a PLM query definition from a query definition: roles F (the class queried; for links the
    /// first class), L (the link class) and S (the second class), the selected attributes, and the
    /// conditions as a where list whose logical parts carry the AND / OR and parentheses.
    /// </summary>
    public class QueryDefinitionCreatorFactory
    {
        /// <summary>
        /// These link end attributes are selected under role L, so each link row carries the class
        /// and object ids of both ends.
        /// </summary>
        private static readonly string[] LinkEnds = { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2" };

        public void Fill(ISmQueryDefinition target, BasicQueryDefinition source, ISmMetaInfo metaInfo, int maxResults)
        {
            LinksQueryDefinition links = source as LinksQueryDefinition;
            // A limit of 0 or less, such as -1, leaves RecordLimit as it is, so this code sets no
            // limit.
            if (maxResults > 0)
                target.RecordLimit = maxResults;
            // A plain definition registers only role F with its own From, Select and Where.
            if (links == null)
            {
                AddRole(target, source, "F", metaInfo);
                return;
            }
            // For links, the first and second definitions supply the F and S classes. The link
            // definition's own From, Select and Where go under L, and the where items of all three
            // roles go into the same where list.
            AddRole(target, links.FirstClassQueryDefinition, "F", metaInfo);
            AddRole(target, links, "L", metaInfo);
            AddRole(target, links.SecondClassQueryDefinition, "S", metaInfo);
            foreach (string end in LinkEnds)
                target.Select.Add(end, "L");
            // OutgoingLink maps to lqdChildren and IncomingLink to lqdRelatedToChild.
            target.LinkQueryDirection = links.LinkDirection == LinkDirectionType.OutgoingLink ? LinkQueryDirectionEnum.lqdChildren : LinkQueryDirectionEnum.lqdRelatedToChild;
        }

        private static void AddRole(ISmQueryDefinition target, BasicQueryDefinition source, string role, ISmMetaInfo metaInfo)
        {
            // An unknown class name throws an ApplicationException that names the class.
            ISmClass smClass = metaInfo.get_SmClassByName(source.From);
            if (smClass == null)
                throw new ApplicationException("Unknown class " + source.From);
            target.Roles.Add(smClass.ClassId, role);
            if (source.Select != null)
                foreach (string name in source.Select)
                    target.Select.Add(name, role);
            if (source.Where != null)
                AddCondition(target.Where, source.Where, "", role);
        }

        /// <summary>
        /// Flattens a condition tree into a where list. The logical prefix collects opening
        /// parentheses onto the first leaf, and each AND/OR closes its own group. For example, ((a
        /// OR b) AND c) gives the leaves a with "((", b with "OR" and c with "AND", with one ")"
        /// added after b and one after c.
        /// </summary>
        private static void AddCondition(ISmQueryWhere where, QueryCondition condition, string logical, string role)
        {
            if (condition.Operator == OperatorType.OPERATOR_AND || condition.Operator == OperatorType.OPERATOR_OR)
            {
                // AND/OR expect ConditionOperands at index 0 and 1; other operand types throw
                // InvalidCastException, and extra operands are ignored.
                AddCondition(where, ((ConditionOperand)condition.Operands[0]).Condition, logical + "(", role);
                AddCondition(where, ((ConditionOperand)condition.Operands[1]).Condition, condition.Operator == OperatorType.OPERATOR_AND ? "AND" : "OR", role);
                where.Add(")", "", null, null, false, role);
                return;
            }
            // A comparison expects an AttributeOperand first and a ValueOperand second.
            string name = ((AttributeOperand)condition.Operands[0]).AttributeName;
            string value = ((ValueOperand)condition.Operands[1]).Value;
            // A value containing * or ? counts as a pattern. A null value never does.
            bool pattern = value != null && (value.IndexOf('*') >= 0 || value.IndexOf('?') >= 0);
            string op;
            switch (condition.Operator)
            {
                // EXACT with "AB*" becomes LIKE "AB%". Without wildcards it becomes "=".
                case OperatorType.OPERATOR_EXACT: op = pattern ? "LIKE" : "="; break;
                case OperatorType.OPERATOR_NOTEXACT: op = pattern ? "NOT LIKE" : "<>"; break;
                case OperatorType.OPERATOR_LIKE: op = "LIKE"; break;
                case OperatorType.OPERATOR_NOTLIKE: op = "NOT LIKE"; break;
                case OperatorType.OPERATOR_MORETHAN: op = ">"; break;
                case OperatorType.OPERATOR_LESSTHAN: op = "<"; break;
                case OperatorType.OPERATOR_MOREOREQUAL: op = ">="; break;
                // LESSOREQUAL lands here, along with any value not listed. AND and OR have already
                // returned above.
                default: op = "<="; break;
            }
            // Both LIKE forms turn the wildcards into SQL ones, so "A?C*" becomes "A_C%". A %
            // already in the value passes through unchanged.
            if (op.EndsWith("LIKE"))
                value = value.Replace('*', '%').Replace('?', '_');
            where.Add(logical, name, op, value, condition.CaseSensitive, role);
        }
    }
}
