/*
 * Tests the persistency query server against a database repository. It stores, lists, loads,
 * updates and deletes a user's saved queries and shared selections, and checks the error raised
 * when the repository cannot be reached. Each test builds an environment from installation data
 * and gives it a new connection name and the repository string. The managers come from the server
 * that CATServerManager returns for CATPPRPersistencyQuery, and queries are listed per session
 * user.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypo;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.persistency.selectunder;
using Enterprise.Tests.Part108;
using Xunit;

namespace Enterprise.Tests.Part109
{
    /// <summary>
    /// The smallest CATIUser, giving only a name, which loaded queries report back as their user
    /// name.
    /// </summary>
    public class User : CATIUser
    {
        private string _name;
        public User(string iName) { _name = iName; }
        public string getName() { return _name; }
    }

    public class PersistencyTests
    {
        /// <summary>
        /// Connection string shared with the servlet tests; every test pairs it with a new
        /// connection name.
        /// </summary>
        public const string Repository = "Host=127.0.0.1;Port=5432;Username=catjsy;Password=catjsy;Database=catjsy";

        /// <summary>
        /// A new session id each time, with the given user attached.
        /// </summary>
        private static CATSession session(CATEnvironment env, string user)
        {
            CATSession s = new CATSession(Guid.NewGuid().ToString("N"), env);
            s.setUser(new User(user));
            return s;
        }

        [Fact]
        public void ServerSavesListsLoadsAndDeletesAUsersQueries()
        {
            CATEnvironment env = PPRInstall.Env(new[] { "109", "108" });
            env.setValue("PPRPersistencyConnection", "PPRTest" + Guid.NewGuid().ToString("N"));
            env.setValue("PPRPersistencyRepository", Repository);
            PPRPersistencyQueryServer server = (PPRPersistencyQueryServer)CATServerManager.getServer(env, "CATPPRPersistencyQuery");
            PPRPersistencyQueryManager manager = server.getPersistencyQueryManager();
            // A unique user, so the list for this user holds only what this test stores.
            string user = "u" + Guid.NewGuid().ToString("N");
            CATSession s = session(env, user);

            PPRCriteria criteria = new PPRCriteria(PPRCriteria.SIMPLE);
            criteria.setAdapter("JalvoVan");
            criteria.setEnvironment("Docs");
            criteria.setTypeName("Drawing");
            criteria.setSearchString("bracket*");
            PPRPersistencyQuery brackets = new PPRPersistencyQuery(s, "JalvoVan", "Brackets", criteria, false);
            manager.store(brackets);
            manager.store(new PPRPersistencyQuery(s, "JalvoVan", "All drawings", new PPRCriteria(PPRCriteria.SIMPLE), true));
            // Same criteria but another user, so this query must not appear in the list or count
            // for s.
            manager.store(new PPRPersistencyQuery(session(env, "other" + user), "JalvoVan", "Not mine", criteria, false));

            // Two of the three stored queries belong to s, and the expected order puts "All
            // drawings" before "Brackets".
            java.util.Vector list = manager.getPersistencyQueryListFor(s);
            Assert.Equal(2, list.size());
            Assert.Equal("All drawings", ((PPRPersistencyQuery)list.elementAt(0)).getQueryName());
            Assert.Equal("Brackets", ((PPRPersistencyQuery)list.elementAt(1)).getQueryName());
            // Counted by adapter and criteria kind, which both of the user's queries share.
            Assert.Equal(2, manager.getPersistencyQueryCountFor(s, "JalvoVan", PPRCriteria.SIMPLE));

            // Loaded by the id the query had when stored; the criteria come back with their search
            // string and type name.
            PPRPersistencyQuery loaded = manager.getPersistencyQuery(s, brackets.getId());
            Assert.Equal(user, loaded.getUserName());
            Assert.Equal("bracket*", loaded.getCriteria().getSearchString());
            Assert.Equal("Drawing", loaded.getCriteria().getTypeName());

            manager.delete(brackets);
            // After delete, loading by id gives null and the list shrinks from 2 to 1.
            Assert.Null(manager.getPersistencyQuery(s, brackets.getId()));
            Assert.Equal(1, manager.getPersistencyQueryListFor(s).size());
        }

        [Fact]
        public void SavedQueryKeepsItsSortsAndFilters()
        {
            CATEnvironment env = PPRInstall.Env(new[] { "109", "108" });
            env.setValue("PPRPersistencyConnection", "PPRTest" + Guid.NewGuid().ToString("N"));
            env.setValue("PPRPersistencyRepository", Repository);
            PPRPersistencyQueryManager manager = ((PPRPersistencyQueryServer)CATServerManager.getServer(env, "CATPPRPersistencyQuery")).getPersistencyQueryManager();
            CATSession s = session(env, "u" + Guid.NewGuid().ToString("N"));

            PPRCriteria criteria = new PPRCriteria(PPRCriteria.SIMPLE);
            // One sort and one filter, each read back by index once the query has been stored and
            // loaded.
            criteria.addSort(new PPRCriteriaSort("Name", false));
            criteria.addFilter(new PPRCriteriaFilter("Owner", "jdoe"));
            PPRPersistencyQuery query = new PPRPersistencyQuery(s, "JalvoVan", "Mine", criteria, false);
            manager.store(query);

            PPRCriteria loaded = manager.getPersistencyQuery(s, query.getId()).getCriteria();
            Assert.Equal("Name", loaded.getSortAt(0).getAttributeName());
            Assert.Equal(1, loaded.getNumFilters());
            Assert.Equal("Owner", loaded.getFilterAttributeAt(0));
            Assert.Equal("jdoe", loaded.getFilterOperandAt(0));
        }

        [Fact]
        public void SharedSelectionsAndQueriesStaySharedWhenUpdated()
        {
            CATEnvironment env = PPRInstall.Env(new[] { "109", "108" });
            env.setValue("PPRPersistencyConnection", "PPRTest" + Guid.NewGuid().ToString("N"));
            env.setValue("PPRPersistencyRepository", Repository);
            PPRPersistencyQueryServer server = (PPRPersistencyQueryServer)CATServerManager.getServer(env, "CATPPRPersistencyQuery");
            CATSession s = session(env, "u" + Guid.NewGuid().ToString("N"));

            PPRPersistencySelectUnderManager selections = server.getPersistencySelectUnderManager();
            PPRPersistencySelectUnder selection = new PPRPersistencySelectUnder(s, "JalvoVan", "Wing", new PPRCriteria(PPRCriteria.SIMPLE), true);
            selections.store(selection);
            PPRPersistencySelectUnder loaded = selections.getPersistencySelectUnder(s, selection.getId());
            // ToString shows the shared flag; after renaming and update it must still read
            // shared:true, now followed by the new name.
            Assert.Contains("shared:true", loaded.ToString());
            loaded.setSelectionName("Wing assembly");
            selections.update(loaded);
            Assert.Contains("shared:true,name:Wing assembly", selections.getPersistencySelectUnder(s, selection.getId()).ToString());

            PPRPersistencyQueryManager queries = server.getPersistencyQueryManager();
            PPRPersistencyQuery query = new PPRPersistencyQuery(s, "JalvoVan", "Ribs", new PPRCriteria(PPRCriteria.SIMPLE), true);
            queries.store(query);
            PPRPersistencyQuery loadedQuery = queries.getPersistencyQuery(s, query.getId());
            // Renaming through update must not reset the shared flag the query was stored with.
            loadedQuery.setQueryName("All ribs");
            queries.update(loadedQuery);
            Assert.Contains("shared:true", queries.getPersistencyQuery(s, query.getId()).ToString());
        }

        [Fact]
        public void UnreachableDatabaseIsRefusedWithAccessError()
        {
            CATEnvironment env = PPRInstall.Env(new[] { "109", "108" });
            env.setValue("PPRPersistencyConnection", "PPRDown" + Guid.NewGuid().ToString("N"));
            // Repository settings under which no database answers, as the test's name says, with a
            // Timeout entry that bounds the wait.
            env.setValue("PPRPersistencyRepository", "Host=127.0.0.1;Port=1;Username=catjsy;Password=catjsy;Database=catjsy;Timeout=2");
            // Created and initialized directly instead of through CATServerManager, so the failure
            // shows up at store.
            PPRPersistencyQueryManager manager = new PPRPersistencyQueryManager();
            manager.init(env);
            CATSession s = session(env, "nobody");

            CATPPRAccessError e = Assert.Throws<CATPPRAccessError>(() => manager.store(new PPRPersistencyQuery(s, "JalvoVan", "q", null, false)));
            // The message, rendered for the session, names the connection that is not available.
            Assert.Contains("connection " + env.getValue("PPRPersistencyConnection") + " is not available", e.getMessage(s));
        }
    }
}
