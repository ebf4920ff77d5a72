using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Schema;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.ReportConnector.OleDbProvider;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part009
{
    /// <summary>Plays the native OLE DB provider against the adapter; the data provider behind it serves a parts/documents schema.</summary>
    public class OleDbAdapterTests
    {
        private class Attribute : IReferenceToClassAttribute
        {
            public string Name { get; set; } public int Size { get; set; } public AttributeType Type { get; set; } public bool IsPrimary { get; set; }
            public string ReferencedClassName { get; set; }
        }
        private class Named<T> : List<T>
        {
            private readonly Func<T, string> name;
            public Named(Func<T, string> name, params T[] items) : base(items) { this.name = name; }
            public T this[string key] { get { return this.First(i => name(i) == key); } set { } }
            public bool Contains(string key) { return this.Any(i => name(i) == key); }
        }
        private class Attributes : Named<IAttribute>, IAttributeList { public Attributes(params IAttribute[] a) : base(x => x.Name, a) { } }
        private class Classes : Named<IClass>, IClassList { public Classes(params IClass[] c) : base(x => x.Name, c) { } }
        private class Queries : Named<ISavedQuery>, ISavedQueryList { public Queries(params ISavedQuery[] q) : base(x => x.Name, q) { } }
        private class Class : IClass { public string Name { get; set; } public ClassType Type { get; set; } public IAttributeList Attributes { get; set; } }
        private class Query : ISavedQuery { public string Name { get; set; } public Jalvovan.Std.Foundation.DataProvider.Language.IQueryDefinition QueryDefenition { get; set; } public IAttributeList Attributes { get; set; } }

        /// <summary>The data provider of one data base: its schema and a command runner over one table.</summary>
        private class Provider : IAuthenticationFactory, ISchemaExposerFactory, ISchemaExposer, IRunCommandFactory, IRunCommand
        {
            public DataSourceData Data; public string Usid;
            public string GetProtocol(DataSourceData d) { return "jalvovan"; }
            public IAuthenticationData CreateAuthenticationData(DataSourceData d)
            {
                return new JalvoVanAuthenticationHelperFactory().CreateAuthenticationHelper().CreateJalvoVanAuthenticationData(d.DataBase.DataBaseName, d.UserName, d.Password);
            }
            public void Init(DataSourceData d) { Data = d; }
            public ISchemaExposer CreateSchemaExposer(string usid) { Usid = usid; return this; }
            public IRunCommand CreateRunCommand(string usid) { return this; }
            public string ClassesPrefix { get { return "CLASSES"; } }
            public string SavedQueriesPrefix { get { return "QUERIES"; } }
            public IClassList Classes { get; } = new Classes(
                new Class { Name = "PART", Attributes = new Attributes(new Attribute { Name = "ID", Type = AttributeType.Integer, IsPrimary = true }, new Attribute { Name = "NAME", Size = 40 }) },
                new Class { Name = "DOC", Attributes = new Attributes(new Attribute { Name = "ID", Type = AttributeType.Integer, IsPrimary = true }, new Attribute { Name = "PART_ID", Type = AttributeType.Integer, ReferencedClassName = "PART" }) });
            public ISavedQueryList SavedQueries { get; } = new Queries(new Query { Name = "Released parts", Attributes = new Attributes(new Attribute { Name = "NAME", Size = 40 }) });
            public IDataReader Run(string sql)
            {
                DataTable t = new DataTable();
                t.Columns.Add("NAME", typeof(string)); t.Columns.Add("QTY", typeof(int));
                t.Rows.Add("Bolt", 4); t.Rows.Add("Nut", 8);
                return t.CreateDataReader();
            }
            public IDataReader Describe(string sql) { return null; }
        }

        /// <summary>A PLM database of the process's engine with the user ann (password pw).</summary>
        private static string Database()
        {
            string alias = "PLM" + Guid.NewGuid().ToString("N");
            ((SmEngineClass)Runtime.GetInstance().SmEngine).DatabaseList.Add(new SmDatabaseClass
            {
                Alias = alias, Password = "dbpw", ReplicaIdentifier = alias,
                Content = s => s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "ann", Password = "pw" })
            });
            return alias;
        }

        private static List<string> Names(ITables tables) { var l = new List<string>(); while (tables.MoveNext()) l.Add(tables.Current.TableName); return l; }

        [Fact]
        public void ProviderConnectsListsTheSchemaAndReadsACommand()
        {
            Provider provider = new Provider();
            IOleDbAdapter adapter = new OleDbAdapter(provider, provider, provider);
            IProviderConnectionData connection = new IProviderConnectionData { UserName = "ann", Password = "pw", DataBase = new IProviderDataBase { DataBaseName = Database() }, MinDifferenceFromUTC = 60 };

            Assert.True(adapter.Connect(ref connection, ePrompt.DBPROMPT_NOPROMPT));
            Assert.Equal(60, provider.Data.MinDifferenceFromUTC);
            Assert.Equal("jalvovan", provider.Data.Protocol);
            Assert.True(Runtime.GetInstance().IsSessionValid(provider.Usid));

            Assert.Equal(new[] { "PART", "DOC" }, Names(adapter.GetTables()));
            Assert.Equal(new[] { "Released parts" }, Names(adapter.GetViews()));
            ITables tables = adapter.GetTables(); tables.MoveNext();
            IAttributes attributes = tables.Current.Attributes; attributes.MoveNext();
            Assert.Equal(ProviderAttributeTypes.Integer, attributes.Current.Type);
            Assert.True(attributes.Current.IsPrimary);

            IForeignKeys keys = adapter.GetForeignKeys();
            Assert.True(keys.MoveNext());
            Assert.Equal("PART", keys.Current.PrimaryTableName);
            Assert.Equal("DOC", keys.Current.ForeignTableName);
            IForeignKeyAttributes rows = keys.Current.ForiegnKeyAttributes;
            Assert.True(rows.MoveNext());
            Assert.Equal("ID", rows.Current.PrimaryAttribute.Name);
            Assert.Equal("PART_ID", rows.Current.ForeignAttribute.Name);
            Assert.False(rows.MoveNext());
            Assert.False(keys.MoveNext());

            ISmartOleDataReader reader = adapter.RunCommand("SELECT NAME, QTY FROM PART");
            Assert.True(reader.MoveNext());
            ISmartOleRecord record = reader.GetCurrentRecord();
            Assert.Equal("NAME", record.GetName(0));
            Assert.Equal(130, record.GetFieldType(0));
            Assert.Equal(3, record.GetFieldType(1));
            adapter.Disconnect();
            Assert.False(Runtime.GetInstance().IsSessionValid(provider.Usid));
        }

        [Fact]
        public void RefusedConnectionReturnsFalse()
        {
            Provider provider = new Provider();
            IProviderConnectionData connection = new IProviderConnectionData { UserName = "ann", Password = "bad", DataBase = new IProviderDataBase { DataBaseName = Database() } };

            Assert.False(new OleDbAdapter(provider, provider, provider).Connect(ref connection, ePrompt.DBPROMPT_NOPROMPT));
            Assert.Null(provider.Usid);
        }
    }
}
