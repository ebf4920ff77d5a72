/*
 * Tests a paged data source over a folder, link and document query, and the XML round trip of
 * custom filters. Insert creates any object from name/value pairs. The first test uses it for both
 * documents and the link records pointing at them.
 */
using System.Data;
using System.Xml;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part128
{
    public class PagedDataSourceTests
    {
        /// <summary>
        /// values must alternate attribute name and value; the loop steps by two and reads each
        /// pair.
        /// </summary>
        private static int Insert(SmSessionClass session, short classId, params object[] values)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < values.Length; i += 2)
                o.set_Value((string)values[i], values[i + 1]);
            o.InsertEx(null);
            return o.ObjectId;
        }

        [Fact]
        public void LinkedObjectsArePagedInSortOrder()
        {
            SmSessionClass session = new SmSessionClass();
            session.MetaInfoObject.DefineClass(10, "Folder", "TN_FOLDER", ClassTypeEnum.SM_CLASS_NORMAL).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            session.MetaInfoObject.DefineClass(20, "Document", "TN_DOCUMENT", ClassTypeEnum.SM_CLASS_NORMAL).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            SmClassClass link = session.MetaInfoObject.DefineClass(30, "Contains", "TN_CONTAINS", ClassTypeEnum.SM_CLASS_NORMAL);
            link.FromClassId = 10; link.ToClassId = 20;
            int folder = Insert(session, 10, "NAME", "F1");
            // Documents are inserted as C, A, B, each reached from folder F1 through its own link
            // record, so the sort has to reorder them.
            foreach (string name in new[] { "C", "A", "B" })
                Insert(session, 30, "CLASS_ID1", 10, "OBJECT_ID1", folder, "CLASS_ID2", 20, "OBJECT_ID2", Insert(session, 20, "NAME", name));

            ISmQuery query = session.ObjectStore.NewQuery();
            // The roles give aliases F, L and S to folder, link and document; the assertions read
            // TargetAlias + ".NAME" and "S.NAME" for the same column.
            query.QueryDefinition.Roles.Add(10, "F");
            query.QueryDefinition.Roles.Add(30, "L");
            query.QueryDefinition.Roles.Add(20, "S");
            PagedDataSource source = new PagedDataSource(query, new[] { "Document" });
            // With three documents and a page size of 2, the first page holds A and B and the
            // second only C.
            source.PageSize = 2;
            source.AttributesToRetrieve["Document"] = new[] { "NAME" };
            source.SortAttributes.Add("NAME", SortDirectionEnum.Ascending);
            source.Execute();

            DataTable page = source.GetCurrentPage().Tables[0];
            Assert.Equal(new object[] { "A", "B" }, new[] { page.Rows[0][source.TargetAlias + ".NAME"], page.Rows[1]["S.NAME"] });
            Assert.True(page.Columns.Contains(source.LinkAlias + ".OBJECT_ID"));
            // Only two of three rows are fetched after the first page.
            Assert.False(source.IsFetchedAll);
            source.MoveToNextPage();
            page = source.GetCurrentPage().Tables[0];
            // After the move the count is 1, matching the single row C on the second page.
            Assert.Equal(1, source.FetchedResultCount);
            Assert.Equal("C", page.Rows[0]["S.NAME"]);
            Assert.True(source.IsFetchedAll);
            Assert.Equal(2, source.FetchedPageCount);
            // Once everything is fetched the current page is empty, yet FetchAll still returns all
            // three rows.
            Assert.Equal(0, source.GetCurrentPage().Tables[0].Rows.Count);
            Assert.Equal(3, source.FetchAll().Tables[0].Rows.Count);
        }

        [Fact]
        public void CustomFiltersAreSavedAndLoadedAsXml()
        {
            // Two filters are saved to XML and loaded into a list that already holds one.
            CustomFilters filters = new CustomFilters();
            filters.Add(new SmRawCustomFilterClass { Name = "Released", Condition = "STATE = 3" });
            filters.Add(new SmRawCustomFilterClass { Name = "Mine", Condition = "OWNER = 7" });
            XmlNode xml = filters.GetXml();

            CustomFilters loaded = new CustomFilters();
            loaded.Add(new SmRawCustomFilterClass { Name = "Old", Condition = "1 = 1" });
            loaded.LoadFromXml(xml);
            // Loading replaces the Old filter, leaving the two saved filters in their saved order.
            Assert.Equal(2, loaded.Count);
            Assert.Equal("Mine", loaded[1].Name);
            Assert.Equal("STATE = 3", loaded[0].Condition);
        }
    }
}
