/*
 * Exposes the classes of a user session's PLM database as a schema, and answers SELECT commands by
 * running node queries against that database. The provider resolves the session from the user
 * session id, then hands it to a schema exposer or a command runner. The schema exposer wraps each
 * class, and each attribute of its node type, in schema items held in name-indexed lists. The
 * command runner parses the SQL, builds a result table from the selected attributes, turns the
 * WHERE tests into node attribute conditions, and fills one row per node that the nodes storage
 * returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Language;
using Jalvovan.Std.Foundation.DataProvider.Schema;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication.Data;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.SessionManagement.Service.Client;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// The data provider (101) over the PLM database of a user session: its classes as tables (with
	/// reference attributes that name the class they refer to), and SQL commands parsed by 106 and run
	/// as node queries of the PLM store. The PLM client holds no saved queries for it.
	/// </summary>
	public class JalvoVanDataProvider : ISchemaExposerFactory, IRunCommandFactory
	{
		private const string ApplicationName = "Report Connector";

		/// <summary>The user session's credentials name the database, so the settings are not kept.</summary>
		public void Init(DataSourceData dataSourceData)
		{
		}

		public ISchemaExposer CreateSchemaExposer(string usid)
		{
			return new JalvoVanSchemaExposer(Session(usid));
		}

		public IRunCommand CreateRunCommand(string usid)
		{
			return new JalvoVanRunCommand(Session(usid));
		}

		/// <summary>The PLM session of the user session on the database it was opened for.</summary>
		public static ISmSession Session(string usid)
		{
			// Resolves the session in three steps: the runtime context of the user session, then
			// the database named by its authentication data, then a session on that database's
			// replica under this application's name.
			IJalvoVanContext context = JalvoVanRuntime.GetInstance().GetContext(usid);
			JalvoVanAuthenticationData data = (JalvoVanAuthenticationData)((Context)context).AuthenticationData;
			ISmDatabase database = Runtime.FindDatabase(JalvoVanEngine.SmEngine, data.DataBase);
			return context.GetSmSessionByReplicationId(database.ReplicaIdentifier, ApplicationName, null);
		}
	}

	/// <summary>The classes of the PLM data model as schema classes, their attributes from the node types.</summary>
	public class JalvoVanSchemaExposer : ISchemaExposer
	{
		private readonly ISmMetaInfo metaInfo;
		private readonly JalvoVanNodeTypeFactory nodeTypeFactory;

		public JalvoVanSchemaExposer(ISmSession session)
		{
			metaInfo = session.MetaInfo;
			nodeTypeFactory = new JalvoVanNodeTypeFactory(metaInfo);
		}

		public string ClassesPrefix { get { return Constants.ClassesSchema; } }
		public string SavedQueriesPrefix { get { return Constants.SavedQueriesSchema; } }
		/// <summary>
		/// Always an empty list, because no saved queries are exposed.
		/// </summary>
		public ISavedQueryList SavedQueries { get { return new SchemaList<ISavedQuery>(q => q.Name); } }

		/// <summary>
		/// Rebuilt on every read. Node types come from the factory's per-class-id cache, so the
		/// node types repeat across reads while the lists are new each time.
		/// </summary>
		public IClassList Classes
		{
			get
			{
				SchemaList<IClass> classes = new SchemaList<IClass>(c => c.Name);
				ISmClasses all = metaInfo.SmAllClasses;
				for (int i = 0; i < all.Count; i++)
				{
					INodeType nodeType = nodeTypeFactory.GetNodeType(all[i]);
					SchemaList<IAttribute> attributes = new SchemaList<IAttribute>(a => a.Name);
					IAttributeDefinitionCollection definitions = nodeType.AttributeDefinitions;
					for (int j = 0; j < definitions.Count; j++)
						attributes.Add(new SchemaAttribute((JalvoVanAttributeDefinition)definitions[j], metaInfo));
					// A class that has an OBJECT_ID1 attribute is reported as a link class; any
					// other class is reported as a plain class.
					classes.Add(new SchemaClass(all[i].Name, all[i].AttributeExists("OBJECT_ID1") ? ClassType.Link : ClassType.Class, attributes));
				}
				return classes;
			}
		}

		private class SchemaClass : IClass
		{
			public SchemaClass(string name, ClassType type, IAttributeList attributes) { Name = name; Type = type; Attributes = attributes; }
			public string Name { get; private set; }
			public ClassType Type { get; private set; }
			public IAttributeList Attributes { get; private set; }
		}
	}

	/// <summary>An attribute definition as a schema attribute; a reference names the class it refers to.</summary>
	public class SchemaAttribute : IReferenceToClassAttribute
	{
		private readonly JalvoVanAttributeDefinition definition;
		private readonly ISmMetaInfo metaInfo;

		public SchemaAttribute(JalvoVanAttributeDefinition definition, ISmMetaInfo metaInfo)
		{
			this.definition = definition;
			this.metaInfo = metaInfo;
		}

		public string Name { get { return definition.Name; } }
		public int Size { get { return definition.SmAttribute.Size; } }
		public bool IsPrimary { get { return definition.IsPrimaryKey; } }

		public string ReferencedClassName
		{
			get
			{
				// Only a positive class id is looked up, so a zero or negative id, or an id the
				// meta info does not resolve, gives null.
				ISmClass referenced = definition.SmAttribute.ReferencedClassId > 0 ? metaInfo.get_SmClass(definition.SmAttribute.ReferencedClassId) : null;
				return referenced == null ? null : referenced.Name;
			}
		}

		public AttributeType Type
		{
			get
			{
				// Lookup and reference attributes both hold an object id, so both map to
				// ObjectIdentifier. Text, String and any other type fall through to String.
				switch (definition.Type)
				{
					case AttributeTypeEnum.Integer: return AttributeType.Integer;
					case AttributeTypeEnum.Real: return AttributeType.Double;
					case AttributeTypeEnum.Boolean: return AttributeType.Bool;
					case AttributeTypeEnum.Date: return AttributeType.Date;
					case AttributeTypeEnum.Lookup:
					case AttributeTypeEnum.Reference: return AttributeType.ObjectIdentifier;
				}
				return AttributeType.String;
			}
		}

		/// <summary>The .NET type of the attribute's values in a result.</summary>
		public System.Type ValueType
		{
			get
			{
				// Built on Type. For example, a Real attribute maps to Double and then to
				// typeof(double), and a Lookup maps to ObjectIdentifier and then to typeof(int).
				switch (Type)
				{
					case AttributeType.Integer:
					case AttributeType.ObjectIdentifier: return typeof(int);
					case AttributeType.Double: return typeof(double);
					case AttributeType.Bool: return typeof(bool);
					case AttributeType.Date: return typeof(DateTime);
				}
				return typeof(string);
			}
		}
	}

	/// <summary>Schema items in order and by name (ignoring case).</summary>
	public class SchemaList<T> : List<T>, IClassList, IAttributeList, ISavedQueryList
	{
		private readonly Func<T, string> name;

		public SchemaList(Func<T, string> name)
		{
			this.name = name;
		}

		public T this[string key]
		{
			// Returns the first item whose name matches ignoring case, or the default (null) when
			// none matches.
			get { return this.FirstOrDefault(item => string.Equals(name(item), key, StringComparison.OrdinalIgnoreCase)); }
			// The key is ignored: the value is appended, so a second item with the same name goes
			// after the first, and the getter still returns the first.
			set { Add(value); }
		}

		public bool Contains(string key)
		{
			return this[key] != null;
		}

		/// <summary>
		/// The explicit members cast to T, so giving an item of another kind throws
		/// InvalidCastException.
		/// </summary>
		IClass IClassList.this[string key] { get { return (IClass)this[key]; } set { Add((T)value); } }
		IClass IClassList.this[int index] { get { return (IClass)this[index]; } set { this[index] = (T)value; } }
		void IClassList.Add(IClass item) { Add((T)item); }
		IAttribute IAttributeList.this[string key] { get { return (IAttribute)this[key]; } set { Add((T)value); } }
		IAttribute IAttributeList.this[int index] { get { return (IAttribute)this[index]; } set { this[index] = (T)value; } }
		void IAttributeList.Add(IAttribute item) { Add((T)item); }
		ISavedQuery ISavedQueryList.this[string key] { get { return (ISavedQuery)this[key]; } set { Add((T)value); } }
		ISavedQuery ISavedQueryList.this[int index] { get { return (ISavedQuery)this[index]; } set { this[index] = (T)value; } }
		void ISavedQueryList.Add(ISavedQuery item) { Add((T)item); }
	}

	/// <summary>
	/// SQL commands as node queries: SELECT columns (or *) FROM one class [WHERE tests of its attributes
	/// joined by AND]; the nodes found are the rows. Other shapes are refused.
	/// </summary>
	public class JalvoVanRunCommand : IRunCommand
	{
		private readonly ISmSession session;
		private readonly JalvoVanNodeTypeFactory nodeTypeFactory;
		private readonly IParser parser = new SmartQLParser();

		public JalvoVanRunCommand(ISmSession session)
		{
			this.session = session;
			nodeTypeFactory = new JalvoVanNodeTypeFactory(session.MetaInfo);
		}

		public IDataReader Run(string sql)
		{
			// Run and Describe share Execute. Describe stops once the columns are built and never
			// queries the store.
			return Execute(sql, true).CreateDataReader();
		}

		public IDataReader Describe(string sql)
		{
			return Execute(sql, false).CreateDataReader();
		}

		private DataTable Execute(string sql, bool withRows)
		{
			ISelectQueryDefinition select = parser.GetQueryDefinition(sql) as ISelectQueryDefinition;
			// Anything that is not a SELECT, or whose FROM has other than exactly one simple
			// table, ends up with from null and is refused.
			ISimpleTable from = select == null || select.From.Count != 1 ? null : select.From[0] as ISimpleTable;
			if (from == null)
				throw new NotSupportedException("Only SELECT ... FROM <class> [WHERE ...] is supported: " + sql);
			// Strips double quotes, so "Part" becomes Part. An unknown class name throws
			// NodeTypeException.
			INodeType nodeType = nodeTypeFactory.GetNodeTypeByName(from.Name.Trim('"'));
			DataTable table = new DataTable(nodeType.Name);
			// Holds the store's attribute name for column i at index i. A column may carry an
			// alias, but the rows are read by attribute name.
			List<string> names = new List<string>();
			for (int i = 0; i < select.Select.Count; i++)
			{
				ISelectExpression column = select.Select[i];
				if (column.Expression is IAsterixExpression)
				{
					// An asterisk adds every attribute of the class in definition order.
					for (int j = 0; j < nodeType.AttributeDefinitions.Count; j++)
						AddColumn(table, names, nodeType, nodeType.AttributeDefinitions[j].Name, null);
				}
				else if (column.Expression is ITableExpression)
					AddColumn(table, names, nodeType, ((ITableExpression)column.Expression).Name, column.Alias);
				else
					throw new NotSupportedException("Only attributes are selected: " + sql);
			}
			if (!withRows)
				return table;

			// The query gets a condition naming the class, plus attribute conditions when the
			// statement has a WHERE clause.
			JalvoVanQueryDefinition query = new JalvoVanQueryDefinition(session.ObjectStore.NewQuery().QueryDefinition);
			((IRetrieveNodesCondition)query.AddQueryCondition(typeof(IRetrieveNodesCondition))).NodeType = nodeType;
			if (select.Where != null)
				AddConditions((INodeAttributesCondition)query.AddQueryCondition(typeof(INodeAttributesCondition)), nodeType, select.Where);
			JalvoVanNodesStorage storage = new JalvoVanNodesStorage(session.ObjectStore, new JalvoVanNodeFactory(nodeTypeFactory));
			foreach (INode node in storage.RetrieveNodes(query))
			{
				DataRow row = table.NewRow();
				for (int i = 0; i < names.Count; i++)
				{
					object value = node.Attributes[names[i]];
					// Null, DBNull and the empty string become DBNull. Any other value is
					// converted to the column's type using the invariant culture; for example,
					// "12" in an Integer column becomes 12.
					row[i] = value == null || value is DBNull || "".Equals(value) ? DBNull.Value : Convert.ChangeType(value, table.Columns[i].DataType, CultureInfo.InvariantCulture);
				}
				table.Rows.Add(row);
			}
			return table;
		}

		private static void AddColumn(DataTable table, List<string> names, INodeType nodeType, string name, string alias)
		{
			// The attribute lookup ignores case, so SELECT part_no finds PART_NO.
			JalvoVanAttributeDefinition definition = (JalvoVanAttributeDefinition)nodeType.AttributeDefinitions[name];
			if (definition == null)
				throw new ArgumentException("Class " + nodeType.Name + " has no attribute " + name);
			// The schema attribute gets no meta info because ValueType reads only the definition.
			DataColumn column = table.Columns.Add(string.IsNullOrEmpty(alias) ? definition.Name : alias, new SchemaAttribute(definition, null).ValueType);
			// A string attribute of size 40 gets MaxLength 40. Non-string columns, and strings
			// with no positive size, get -1, which means no limit.
			column.MaxLength = column.DataType == typeof(string) && definition.SmAttribute.Size > 0 ? definition.SmAttribute.Size : -1;
			// The stored name is the definition's own spelling rather than the name as typed, so
			// the row lookup by name matches the store.
			names.Add(definition.Name);
		}

		/// <summary>Tests of an attribute against a constant ("=", "&lt;&gt;", "&lt;", "LIKE" ..., IS [NOT] NULL), joined by AND.</summary>
		private static void AddConditions(INodeAttributesCondition conditions, INodeType nodeType, ICondition condition)
		{
			ILogicalCondition logical = condition as ILogicalCondition;
			IOperatorCondition test = condition as IOperatorCondition;
			ISingleOperatorCondition single = condition as ISingleOperatorCondition;
			// AND trees are walked left side first, so conditions are added in the order they are
			// written. OR and any other shape are refused.
			if (logical != null && logical.Operator == LogicalOperator.And)
			{
				AddConditions(conditions, nodeType, logical.Left);
				AddConditions(conditions, nodeType, logical.Right);
			}
			else if (test != null && test.Left is ITableExpression && test.Right is IConstExpression)
			{
				IConstExpression constant = (IConstExpression)test.Right;
				// String literals arrive with their quotes and are unquoted here; numbers and
				// other constants pass through unchanged.
				object value = constant.Type == ConstType.String ? Unquote((string)constant.Value) : constant.Value;
				// The parser's operator is carried into the store's operator enum by its numeric
				// value, so the two enums must keep the same numbering.
				string op = ConditionOperatorConvertor.ConvertToString((global::JalvoVan.Std.Data.Interfaces.ConditionOperator)(int)test.Operator);
				conditions.Add(nodeType, ((ITableExpression)test.Left).Name, op, value);
			}
			else if (single != null && single.Left is ITableExpression)
				conditions.Add(nodeType, ((ITableExpression)single.Left).Name, single.Operator == ConditionSingleOperator.IsNull ? "IS NULL" : "IS NOT NULL", null);
			else
				throw new NotSupportedException("Only attribute tests joined by AND are supported");
		}

		/// <summary>The text of a SQL string literal: 'O''Neil' gives O'Neil.</summary>
		private static string Unquote(string literal)
		{
			// Only a text of at least two characters that starts with a quote is changed: its
			// first and last characters are dropped and doubled quotes are halved. For example,
			// 'ab' gives ab, while x is returned as it is.
			return literal.Length >= 2 && literal[0] == '\'' ? literal.Substring(1, literal.Length - 2).Replace("''", "'") : literal;
		}
	}
}
