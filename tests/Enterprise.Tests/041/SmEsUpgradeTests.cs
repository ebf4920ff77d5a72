/*
 * Builds an in-memory session in which Document and Part carry the signature mechanism 5,
 * alongside signature, admin setting and user classes, then runs the electronic-signature upgrade.
 * The session's SqlHandler plays the database: it records each SQL statement and answers user
 * lookups by matching the name literals in the text. The tests cover a batch migration, choosing
 * the signer's own block from a meaning text with several blocks, a database without the
 * mechanism, and an unknown signer. The unknown signer is logged, saved as an error setting, and
 * resolved later by the upgrade program path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESMechanismUpgrade;
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.RCF.Common;
using Xunit;

namespace Enterprise.Tests.Part041
{
    /// <summary>The electronic-signature upgrade on a session filled as the data-model designer's database holds it.</summary>
    public class SmEsUpgradeTests
    {
        /// <summary>
        /// Class ids used for Define, Insert and Objects.
        /// </summary>
        const short Document = 100, Part = 101, Signature = 200, AdminSetting = 201, Users = 202;
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts with its own session
        /// and statement list.
        /// </summary>
        readonly SmSessionClass session = new SmSessionClass();
        readonly List<string> statements = new List<string>();

        public SmEsUpgradeTests()
        {
            SmEngineClass engine = new SmEngineClass();
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "pw" });
            session.Init(engine, "DMD", "cfg");
            session.OpenDatabaseConnection("PLM", "pw", false);
            SmMetaInfoClass meta = session.MetaInfoObject;
            // Mechanism 5 is added to Document and Part below; the bare-session test shows that
            // the upgrade warns when the mechanism is absent.
            meta.DefineMechanism(5, "TDM_FDA_ES_FIELDS");
            SmClassClass doc = Define(Document, "Document", "DOCS", "TDM_ID", "TDM_ES_BY_1", "TDM_ES_DATE_1", "TDM_MEANING_OF_SIGNATURE", "TDMX_ES_DETAILS");
            // Only Document gets a primary attribute.
            doc.PrimaryAttributeNames.Add("TDM_ID");
            doc.Mechanisms.Add(5);
            Define(Part, "Part", "PARTS", "TDM_ID", "TDM_MEANING_OF_SIGNATURE", "TDMX_ES_DETAILS").Mechanisms.Add(5);
            Define(Signature, "TDMX Signature", "TDMX_SIGNATURES", csSignatureHandeling.ON_OBJECT_ID, csSignatureHandeling.SIGNER, csSignatureHandeling.SIGNER_ID, csSignatureHandeling.MEANING);
            Define(AdminSetting, "Admin Setting", "ADMIN_SETTINGS", "SECTION", "SUBJECT", "VALUE_1", "VALUE_2", "VALUE_3", "VALUE_4", "LONG_VALUE");
            Define(Users, "User", "USERS", "FIRST_NAME", "LAST_NAME");
            session.Services["SmartFlow.SmFlowStore"] = new SmFlowStoreClass(session);
            Insert(Users, "FIRST_NAME", "John", "LAST_NAME", "Doe");
            // A pre-existing "Signature" setting; the tests tell error settings apart from it by
            // SECTION.
            Insert(AdminSetting, "SECTION", "Signature", "SUBJECT", "DummySignature", "VALUE_1", "N/A");
            // The database: users found by the names in the statement, other statements kept.
            session.SqlHandler = (sql, parameters) =>
            {
                // Every statement is kept so a test can check the last one the upgrade issued.
                statements.Add(sql);
                // Statements that are not user lookups get null, meaning no records.
                if (!sql.Contains("from USERS")) return null;
                SmRecordListClass result = new SmRecordListClass();
                foreach (ISmObject u in Objects(Users))
                    if (sql.Contains("'" + u.get_Value("FIRST_NAME") + "'") && sql.Contains("'" + u.get_Value("LAST_NAME") + "'"))
                        result.CatSmRecord(u.Data);
                return result;
            };
        }

        SmClassClass Define(short id, string name, string table, params string[] attributes)
        {
            SmClassClass c = session.MetaInfoObject.DefineClass(id, name, table, ClassTypeEnum.ctENGINEERING_CLASS);
            // Each class gets CLASS_ID and OBJECT_ID before its string attributes of length 255.
            c.AddAttribute("CLASS_ID", SmDataTypesEnum.smTypeInteger, 2);
            c.AddAttribute("OBJECT_ID", SmDataTypesEnum.smTypeLargeInt, 4);
            foreach (string a in attributes) c.AddAttribute(a, SmDataTypesEnum.SM_DT_STRING, 255);
            return c;
        }

        ISmObject Insert(short classId, params string[] values)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            // Values alternate attribute name and value, so an odd count would overrun values[i +
            // 1].
            for (int i = 0; i < values.Length; i += 2) o.set_Value(values[i], values[i + 1]);
            o.InsertEx(session.ObjectStore.DefaultBehavior);
            return o;
        }

        List<ISmObject> Objects(short classId)
        {
            ISmQuery q = session.ObjectStore.NewQuery();
            q.QueryDefinition.Roles.Add(classId, "F");
            q.Run();
            // Turns the query result over one class into objects, copied into a list by index.
            ISmObjects objects = session.ObjectStore.ObjectsFromData(q.QueryResult, true);
            return Enumerable.Range(0, objects.Count).Select(i => objects[i]).ToList();
        }

        List<ISmObject> Signatures() { return Objects(Signature); }

        ISmObject SignedDocument(string id, string signer)
        {
            // The meaning text uses the "[signer date]meaning" blocks the upgrade parses.
            return Insert(Document, "TDM_ID", id, "TDM_ES_BY_1", signer, "TDM_ES_DATE_1", "2020-03-04",
                "TDM_MEANING_OF_SIGNATURE", "[" + signer + " 3/4/2020]Approved");
        }

        [Fact]
        public void DesignerMigrationGivesEverySignedObjectANewSignatureInBatches()
        {
            // 1501 signed documents; the exact count checked below shows no document is lost or
            // doubled across the upgrade's batches.
            List<ISmObject> docs = Enumerable.Range(1, 1501).Select(i => SignedDocument("D" + i, "Doe, John")).ToList();
            ISmObject part = Insert(Part, "TDM_ID", "P1", "TDM_MEANING_OF_SIGNATURE", "[Doe, John]Approved");
            int usersId = Objects(Users).Single().ObjectId;

            string warning;
            new SmEsUpgrade().Execute(session, out warning);

            Assert.Equal(string.Empty, warning);
            List<ISmObject> signatures = Signatures();
            Assert.Equal(1501, signatures.Count);
            // The signatures' object references, sorted numerically, equal the document ids in
            // insertion order, so there is one signature per document.
            Assert.Equal(docs.Select(d => d.ObjectId.ToString()), signatures.Select(s => Convert.ToString(s.get_Value(csSignatureHandeling.ON_OBJECT_ID))).OrderBy(v => int.Parse(v)));
            Assert.All(signatures, s => Assert.Equal("Approved", s.get_Value(csSignatureHandeling.MEANING)));
            Assert.All(signatures, s => Assert.Equal(usersId, Convert.ToInt32(s.get_Value(csSignatureHandeling.SIGNER_ID))));
            // The full original meaning text is copied to TDMX_ES_DETAILS.
            Assert.Equal("[Doe, John 3/4/2020]Approved", session.ObjectStore.RetrieveObject(Document, docs[0].ObjectId).get_Value("TDMX_ES_DETAILS"));
            // The upgrade ends by setting the Signature class's last-object-id counter to the
            // highest signature id.
            Assert.Equal("update TDM_LAST_OBJECT_ID set OBJECT_ID ='" + signatures.Max(s => s.ObjectId) + "' where CLASS_ID ='" + Signature + "'", statements.Last());
            // Every signature id is above the part's, so signatures are numbered after all
            // inserted objects.
            Assert.Empty(signatures.Where(s => s.ObjectId <= part.ObjectId));
            Assert.Empty(signatures.Where(s => Convert.ToInt32(s.get_Value(csSignatureHandeling.ON_OBJECT_ID)) == part.ObjectId));
        }

        [Fact]
        public void SignerTakesHisOwnBlockAndAnEmptyDateIsReported()
        {
            // The first block's signer only begins like the signer in TDM_ES_BY_1, so only the
            // exactly matching second block gives the meaning "Approved". D2 has an empty date,
            // which yields a warning and no signature.
            ISmObject doc = Insert(Document, "TDM_ID", "D1", "TDM_ES_BY_1", "Doe, John", "TDM_ES_DATE_1", "2020-03-04",
                "TDM_MEANING_OF_SIGNATURE", "[Doe, Johnny 3/1/2020]Rejected[Doe, John 3/4/2020]Approved");
            Insert(Document, "TDM_ID", "D2", "TDM_ES_BY_1", "Doe, John", "TDM_ES_DATE_1", "",
                "TDM_MEANING_OF_SIGNATURE", "[Doe, John 3/4/2020]Approved");

            string warning;
            new SmEsUpgrade().Execute(session, out warning);

            Assert.NotEqual(string.Empty, warning);
            ISmObject signature = Signatures().Single();
            Assert.Equal(doc.ObjectId, Convert.ToInt32(signature.get_Value(csSignatureHandeling.ON_OBJECT_ID)));
            Assert.Equal("Approved", signature.get_Value(csSignatureHandeling.MEANING));
        }

        [Fact]
        public void DatabaseWithoutTheSignatureMechanismGivesTheFailureWarning()
        {
            // A session with no classes and no mechanism defined.
            SmSessionClass bare = new SmSessionClass();
            SmEngineClass engine = new SmEngineClass();
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "pw" });
            bare.Init(engine, "DMD", "cfg");
            bare.OpenDatabaseConnection("PLM", "pw", false);

            string warning;
            new SmEsUpgrade().Execute(bare, out warning);

            Assert.NotEqual(string.Empty, warning);
        }

        [Fact]
        public void UnknownSignerIsLoggedKeptAsErrorObjectAndRetriedByTheUpgradeProgram()
        {
            ISmObject doc = SignedDocument("D1", "Roe, Jane");
            // Deleting the log ensures that what is read below was written by this run.
            File.Delete(SystemLogger.LogFilePath("RCF_UPGRADE"));

            string warning;
            new SmEsUpgrade().Execute(session, out warning);

            Assert.NotEqual(string.Empty, warning);
            Assert.Empty(Signatures());
            Assert.Contains("Roe, Jane", File.ReadAllText(SystemLogger.LogFilePath("RCF_UPGRADE")));
            // The error setting is the one whose SECTION is not "Signature"; VALUE_1 holds the
            // failed document's id.
            ISmRecord error = Objects(AdminSetting).Single(o => Convert.ToString(o.get_Value("SECTION")) != "Signature").Data;
            Assert.Equal("ES_UPGRADE_ERROR_OBJECTS", error.get_ValueAsString("SECTION"));
            Assert.Equal(doc.ObjectId.ToString(), error.get_ValueAsString("VALUE_1"));

            // The user is added; the upgrade program runs on the error objects the database joins with their settings.
            Insert(Users, "FIRST_NAME", "Jane", "LAST_NAME", "Roe");
            // Keeps the current handler so user lookups still go through it.
            Func<string, ISmRecordList, SmRecordList> users = session.SqlHandler;
            session.SqlHandler = (sql, parameters) =>
            {
                // Queries naming $ES_UPGRADE_ERROR_OBJECTS get the failed documents with VALUE_3
                // and VALUE_4 from their settings; every other query falls through to the previous
                // handler.
                if (!sql.Contains("$ES_UPGRADE_ERROR_OBJECTS")) return users(sql, parameters);
                SmRecordListClass result = new SmRecordListClass();
                foreach (ISmRecord s in Objects(AdminSetting).Where(o => Convert.ToString(o.get_Value("SECTION")) != "Signature").Select(o => o.Data))
                {
                    ISmObject o = session.ObjectStore.RetrieveObject(Document, int.Parse(s.get_ValueAsString("VALUE_1")));
                    o.set_Value("VALUE_3", s.get_ValueAsString("VALUE_3"));
                    o.set_Value("VALUE_4", s.get_ValueAsString("VALUE_4"));
                    result.CatSmRecord(o.Data);
                }
                return result;
            };
            // Once the user exists, the retry removes the error setting, leaving only the
            // "Signature" one, and creates the missing signature.
            new SmEsUpgrade().ExecuteFromUpgradeEXE(session);

            Assert.Single(Objects(AdminSetting));
            Assert.Equal("Roe, Jane", Signatures().Single().get_Value(csSignatureHandeling.SIGNER));
        }
    }
}
