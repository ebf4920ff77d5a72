/*
 * Exercises the OLE DB adapter end to end. It registers a uniquely named database whose content
 * callback defines a Part class with two attributes, one user and three rows, then creates the
 * adapter through Activator as a COM client would. It walks connect, table listing, a filtered
 * query and disconnect in that order. The connection data is passed by ref and reused, so the
 * failed login with a wrong password and the successful retry use the same object.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.ReportConnector.OleDbProvider;
using JalvoVan.Std.SessionManagement.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part009
{
    /// <summary>Plays the native OLE DB provider: creates the adapter as COM does and queries a PLM database of the stand-in.</summary>
    public class OleDbAdapterTests
    {
        [Fact]
        public void ProviderConnectsListsTablesAndRunsAClassQuery()
        {
            // A fresh alias per run keeps this entry distinct from any other database added to the
            // same engine list.
            string alias = "PLM" + Guid.NewGuid().ToString("N");
            ((SmEngineClass)Runtime.GetInstance().SmEngine).DatabaseList.Add(new SmDatabaseClass
            {
                Alias = alias, ReplicaIdentifier = alias,
                Content = s =>
                {
                    s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "ann", Password = "pw" });
                    SmClassClass part = s.MetaInfoObject.DefineClass(10, "Part", "TN_PART", ClassTypeEnum.SM_CLASS_NORMAL);
                    part.AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
                    part.AddAttribute("QTY", SmDataTypesEnum.SM_DATATYPE_INTEGER, 4);
                    foreach (string[] values in new[] { new[] { "Bolt", "4" }, new[] { "Nut", "8" }, new[] { "Bracket", "1" } })
                    {
                        ISmObject o = s.Store.NewObject(10);
                        o.set_Value("NAME", values[0]);
                        o.set_Value("QTY", values[1]);
                        o.InsertEx(null);
                    }
                }
            });
            IOleDbAdapter adapter = (IOleDbAdapter)Activator.CreateInstance(typeof(OleDbAdapter));
            IProviderConnectionData connection = new IProviderConnectionData { UserName = "ann", Password = "bad", DataBase = new IProviderDataBase { DataBaseName = alias } };
            Assert.False(adapter.Connect(ref connection, ePrompt.DBPROMPT_NOPROMPT));
            connection.Password = "pw";
            Assert.True(adapter.Connect(ref connection, ePrompt.DBPROMPT_NOPROMPT));

            ITables tables = adapter.GetTables();
            Assert.True(tables.MoveNext());
            Assert.Equal("Part", tables.Current.TableName);
            Assert.False(tables.MoveNext());

            // Of the three rows, Bolt and Bracket match LIKE 'B%', but Bracket has QTY 1, so only
            // Bolt with QTY 4 passes QTY > 2 and the reader yields exactly one record.
            ISmartOleDataReader reader = adapter.RunCommand("SELECT NAME, QTY FROM Part WHERE NAME LIKE 'B%' AND QTY > 2");
            Assert.True(reader.MoveNext());
            ISmartOleRecord record = reader.GetCurrentRecord();
            Assert.Equal("Bolt", record.GetString(0));
            Assert.Equal(4, record.GetInt32(1));
            Assert.Equal(3, record.GetFieldType(1));
            Assert.False(reader.MoveNext());
            adapter.Disconnect();
        }
    }
}
