/*
 * Checks the grid data sources that ObjectGridDataSourceFactory builds for each kind of input:
 * object lists, objects of several classes, composite objects, class queries, link queries and
 * multi-link queries. The constructor adds three documents with their links. Pages runs a source
 * in pages of two and collects one column across both pages, and each test compares the sorted
 * order. Query, LinkInfo and MultiLinkQuery are minimal implementations of the query interfaces
 * the factory takes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvoVan.Std.Constants.BFCOMPUB;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using Xunit;

namespace Enterprise.Tests.Part139
{
    public class ObjectGridDataSourceTests
    {
        private readonly VcPlm plm = new VcPlm();
        private readonly List<ISmObject> documents = new List<ISmObject>();
        private readonly List<ISmObject> links = new List<ISmObject>();
        private readonly ObjectGridDataSourceFactory factory;

        public ObjectGridDataSourceTests()
        {
            // The number given with each name comes back as the document's PAGES. The tests that
            // sort by link QTY expect the same order, 2, 7, 10.
            foreach (var d in new[] { Tuple.Create("B", 10), Tuple.Create("c", 2), Tuple.Create("A", 7) })
            {
                ISmObject document;
                links.Add(plm.AddDocument(d.Item1, d.Item2, out document));
                documents.Add(document);
            }
            factory = new ObjectGridDataSourceFactory(plm.Session);
        }

        /// <summary>Runs the source with pages of two, sorted by the column; the pages' values of another column.</summary>
        private static List<object> Pages(IObjectGridDataSource source, string sortColumn, SortDirectionEnum direction, string column)
        {
            // With three rows, the first page holds two and the second one. With four rows, as in
            // the multi-object test, both pages hold two, and the source still reports all rows
            // fetched after the second page.
            source.PageSize = 2;
            source.SortAttributes.Add(sortColumn, direction);
            source.Execute();
            DataTable first = source.GetCurrentPage().Tables[0];
            Assert.Equal(2, first.Rows.Count);
            Assert.False(source.IsFetchedAll);
            source.MoveToNextPage();
            DataTable second = source.GetCurrentPage().Tables[0];
            Assert.True(source.IsFetchedAll);
            List<object> values = new List<object>();
            foreach (DataTable page in new[] { first, second })
                foreach (DataRow row in page.Rows)
                    values.Add(row[column]);
            return values;
        }

        [Fact]
        public void ObjectsGridShowsTheAttributesAskedForSortedAndPaged()
        {
            ISmObjects objects = plm.Session.ObjectStore.NewObjects();
            documents.ForEach(objects.Add);
            IObjectGridDataSource source = factory.CreateObjectsDataSource(null, objects);
            source.AttributesToRetrieve["Document"] = new[] { "NAME" };

            Assert.Equal(new object[] { "c", "B", "A" }, Pages(source, "NAME", SortDirectionEnum.Descending, "NAME").ToArray());
            DataTable page = source.FetchAll().Tables[0];
            // FetchAll returns only the two id columns and the one attribute asked for, in that
            // order.
            Assert.Equal(new[] { "CLASS_ID", "OBJECT_ID", "NAME" }, new[] { page.Columns[0].ColumnName, page.Columns[1].ColumnName, page.Columns[2].ColumnName });
            Assert.Equal(3, page.Columns.Count);
            Assert.Equal(new[] { "Document" }, source.TargetSuperClassNames);
        }

        [Fact]
        public void MultiObjectsGridSortsNumbersByValueOverClasses()
        {
            ISmMultiObjects multi = plm.Session.ObjectStore.NewMultiObjects();
            documents.ForEach(d => multi.AddObject("20", d));
            // The documents go under key "20" and the folder under "10", so the source sees two
            // classes.
            multi.AddObject("10", plm.Folder);
            IObjectGridDataSource source = factory.CreateMultiObjectsDataSource(multi);

            // PAGES sorts as a number: 2, 7, 10 gives c, A, B, where a text sort would put "10",
            // and so B, first. The folder row is expected ahead of all documents.
            Assert.Equal(new object[] { "F1", "c", "A", "B" }, Pages(source, "PAGES", SortDirectionEnum.Ascending, "NAME").ToArray());
            Assert.Equal(2, source.ObjectGridDataInfo.Classes.Count);
        }

        [Fact]
        public void CompositeObjectsGridShowsObjectAndLinkColumns()
        {
            ISmCompositeObjects composites = plm.Session.ObjectStore.NewCompositeObjects();
            for (int i = 0; i < documents.Count; i++)
            {
                ISmCompositeObject composite = plm.Session.ObjectStore.NewCompositeObject();
                // The roles S and L become column prefixes, so a document's name is S.NAME and its
                // link's quantity is L.QTY.
                composite.AddObjectByRole(documents[i], "S");
                composite.AddObjectByRole(links[i], "L");
                composites.Add(composite);
            }
            IObjectGridDataSource source = factory.CreateCompositeObjectsDataSource(new List<ISmCompositeObjects> { composites });

            Assert.Equal(new object[] { "c", "A", "B" }, Pages(source, "L.QTY", SortDirectionEnum.Ascending, "S.NAME").ToArray());
            Assert.Equal("Contains", source.ObjectGridDataInfo.LinkClasses[0].Name);
        }

        /// <summary>
        /// One class serves as both IClassQuery and ILinkQuery, and the class-query test leaves
        /// SmLinkClass unset.
        /// </summary>
        private class Query : IClassQuery, ILinkQuery
        {
            public ISmClass SmClass { get; set; }
            public ISmClass SmLinkClass { get; set; }
            public ISmQuery SmQuery { get; set; }
        }

        [Fact]
        public void ClassQueryGridRunsTheQueryWithTheGridsAttributes()
        {
            ISmQuery query = plm.Session.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(20, "F");
            IObjectGridDataSource source = factory.CreateClassQueryDataSource(new Query { SmClass = plm.Session.MetaInfo.SmClass(20), SmQuery = query });
            source.AttributesToRetrieve["Document"] = new[] { "PAGES" };

            Assert.Equal(new object[] { 10, 7, 2 }, Pages(source, "PAGES", SortDirectionEnum.Descending, "PAGES").ToArray());
            // With the grid's attributes set to PAGES alone, NAME is not among the fetched
            // columns.
            Assert.False(source.FetchAll().Tables[0].Columns.Contains("NAME"));
        }

        [Fact]
        public void LinkQueryGridShowsTheLinkedObjects()
        {
            ISmQuery query = plm.Session.ObjectStore.NewQuery();
            // The aliases F, L and S for classes 10, 30 and 20 give the S.NAME column that the
            // sort uses.
            query.QueryDefinition.Roles.Add(10, "F");
            query.QueryDefinition.Roles.Add(30, "L");
            query.QueryDefinition.Roles.Add(20, "S");
            IObjectGridDataSource source = factory.CreateLinkQueryDataSource(new Query { SmClass = plm.Session.MetaInfo.SmClass(20), SmLinkClass = plm.Session.MetaInfo.SmClass(30), SmQuery = query });

            Assert.Equal(new object[] { "A", "B", "c" }, Pages(source, "S.NAME", SortDirectionEnum.Ascending, "S.NAME").ToArray());
        }

        private class LinkInfo : ISimpleLinkInfo
        {
            public ISmClass SmLinkClass { get; set; }
            public ISmClass SmSecondClass { get; set; }
            public TLinkDefinition LinkDirection { get; set; }
        }

        private class MultiLinkQuery : IMultiLinkQuery
        {
            /// <summary>
            /// The select and order-by sections are null, and the aliases default to F, S and L,
            /// which match the L.QTY and S.PAGES columns the test reads.
            /// </summary>
            public ISelectSection SelectSection { get { return null; } }
            public IOrderBySection OrderBySection { get { return null; } }
            public LinkInfoCollection LinksCollection { get; } = new LinkInfoCollection();
            public string FirstClassAlias { get; set; } = "F";
            public short FirstClassId { get; set; }
            public int FirstClassObjectId { get; set; }
            public string SecondClassAlias { get; set; } = "S";
            public string LinkClassAlias { get; set; } = "L";
        }

        [Fact]
        public void MultiLinkQueryGridStartsAtTheFirstObject()
        {
            ISmObject other = plm.Insert(10, "NAME", "F2");
            // A second class-10 object gets its own link, with QTY 1, to the first document. The
            // query starts at the folder's object id, and only three rows are expected, PAGES 10,
            // 7, 2, so that extra link is not included.
            plm.Insert(30, "CLASS_ID1", 10, "OBJECT_ID1", other.ObjectId, "CLASS_ID2", 20, "OBJECT_ID2", documents[0].ObjectId, "QTY", 1);
            MultiLinkQuery query = new MultiLinkQuery { FirstClassId = 10, FirstClassObjectId = plm.Folder.ObjectId };
            query.LinksCollection.Add(new LinkInfo { SmLinkClass = plm.Session.MetaInfo.SmClass(30), SmSecondClass = plm.Session.MetaInfo.SmClass(20) });
            IObjectGridDataSource source = factory.CreateMultiLinkQueryDataSource(query);

            Assert.Equal(new object[] { 10, 7, 2 }, Pages(source, "L.QTY", SortDirectionEnum.Descending, "S.PAGES").ToArray());
        }

        [Fact]
        public void ObjectOfAnUnknownClassIsRefused()
        {
            ISmObjects objects = plm.Session.ObjectStore.NewObjects();
            objects.Add(plm.Session.ObjectStore.NewObject(99));
            // Class id 99 is refused as soon as the source is created, and the message names it.
            ArgumentException e = Assert.Throws<ArgumentException>(() => factory.CreateObjectsDataSource(null, objects));
            Assert.Contains("99", e.Message);
        }
    }
}
