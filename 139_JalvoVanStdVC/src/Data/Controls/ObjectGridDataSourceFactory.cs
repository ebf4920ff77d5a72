/*
 * Builds grid data sources for the PLM session given at construction, either from objects already
 * in memory or from queries that the grid runs later. The object-based methods fill an
 * ObjectsGridDataSource row by row, and only composites give a row a link object. The query-based
 * methods fill a QueryGridDataSource with one or more queries. Each source gets the session's
 * MetaInfo, and the class ids registered in Classes and LinkClasses go with its rows. The
 * multi-link method is the only one that builds queries itself, through the session's ObjectStore.
 */
using System.Collections.Generic;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>Object grid data sources over objects and queries of the user's PLM session.</summary>
    public class ObjectGridDataSourceFactory : IObjectGridDataSourceFactory
    {
        /// <summary>
        /// Supplies MetaInfo to every data source made here, and the ObjectStore from which the
        /// multi-link queries are created.
        /// </summary>
        private readonly ISmSession m_smSession;

        /// <summary>
        /// Takes the session that SessionUtility holds when the factory is constructed and keeps
        /// that reference for the life of this instance.
        /// </summary>
        public ObjectGridDataSourceFactory() : this(SessionUtility.SmSession) { }

        public ObjectGridDataSourceFactory(ISmSession smSession)
        {
            m_smSession = smSession;
        }

        public IObjectGridDataSource CreateObjectsDataSource(ISmClass smClass, ISmObjects smObjects)
        {
            ObjectsGridDataSource dataSource = new ObjectsGridDataSource(m_smSession.MetaInfo);
            // A null class is allowed and simply registers no class id. smObjects must not be
            // null, since its Count is read without a check.
            if (smClass != null)
            {
                dataSource.Classes.Add(smClass.ClassId);
            }
            for (int i = 0; i < smObjects.Count; i++)
            {
                // Plain objects have no link, hence the null second argument.
                dataSource.Add(smObjects[i], null);
            }
            return dataSource;
        }

        public IObjectGridDataSource CreateMultiObjectsDataSource(ISmMultiObjects smMultiObjects)
        {
            ObjectsGridDataSource dataSource = new ObjectsGridDataSource(m_smSession.MetaInfo);
            // Flattens the groups in order: groups of 2 and 3 objects give 5 rows, starting with
            // the first group's first object.
            for (int i = 0; i < smMultiObjects.Count; i++)
            {
                for (int j = 0; j < smMultiObjects[i].Count; j++)
                {
                    dataSource.Add(smMultiObjects[i][j], null);
                }
            }
            return dataSource;
        }

        /// <summary>Each composite gives one row: its object (role "S") with its link (role "L").</summary>
        public IObjectGridDataSource CreateCompositeObjectsDataSource(IList<ISmCompositeObjects> smComposite)
        {
            ObjectsGridDataSource dataSource = new ObjectsGridDataSource(m_smSession.MetaInfo);
            foreach (ISmCompositeObjects composites in smComposite)
            {
                for (int i = 0; i < composites.Count; i++)
                {
                    // Items are looked up by the data source's own TargetAlias and LinkAlias, so
                    // the roles read here follow whatever those properties hold.
                    dataSource.Add(composites[i].ItemByRole(dataSource.TargetAlias), composites[i].ItemByRole(dataSource.LinkAlias));
                }
            }
            return dataSource;
        }

        public IObjectGridDataSource CreateClassQueryDataSource(IClassQuery classQuery)
        {
            QueryGridDataSource dataSource = new QueryGridDataSource(m_smSession.MetaInfo, false);
            // classQuery.SmClass must not be null, because its id is registered before the query
            // is added.
            dataSource.Classes.Add(classQuery.SmClass.ClassId);
            dataSource.Add(classQuery.SmQuery);
            return dataSource;
        }

        public IObjectGridDataSource CreateLinkQueryDataSource(ILinkQuery linkQuery)
        {
            QueryGridDataSource dataSource = new QueryGridDataSource(m_smSession.MetaInfo, true);
            dataSource.Classes.Add(linkQuery.SmClass.ClassId);
            // Unlike the class query, this registers both the target class id and the link class
            // id.
            dataSource.LinkClasses.Add(linkQuery.SmLinkClass.ClassId);
            dataSource.Add(linkQuery.SmQuery);
            return dataSource;
        }

        /// <summary>
        /// One query a link of the multi-link query, from its first object (FirstClassId/FirstClassObjectId)
        /// over the link class to its second class(es); the rows of all links together.
        /// </summary>
        public IObjectGridDataSource CreateMultiLinkQueryDataSource(IMultiLinkQuery multiLinkQuery)
        {
            QueryGridDataSource dataSource = new QueryGridDataSource(m_smSession.MetaInfo, true);
            // These aliases are the same ones given to the roles of every query built below, so
            // the source reads link and target under the names the queries define.
            dataSource.LinkAlias = multiLinkQuery.LinkClassAlias;
            dataSource.TargetAlias = multiLinkQuery.SecondClassAlias;
            for (int i = 0; i < multiLinkQuery.LinksCollection.Count; i++)
            {
                ILinkInfo link = multiLinkQuery.LinksCollection[i];
                List<ISmClass> secondClasses = new List<ISmClass>();
                // Any other kind of link yields no second class: its link class is still
                // registered, but no query is added for it.
                if (link is ISimpleLinkInfo)
                {
                    secondClasses.Add(((ISimpleLinkInfo)link).SmSecondClass);
                }
                else if (link is IComplexLinkInfo)
                {
                    ISmClasses classes = ((IComplexLinkInfo)link).SmSecondClasses;
                    for (int j = 0; j < classes.Count; j++)
                    {
                        secondClasses.Add(classes[j]);
                    }
                }
                dataSource.LinkClasses.Add(link.SmLinkClass.ClassId);
                foreach (ISmClass secondClass in secondClasses)
                {
                    dataSource.Classes.Add(secondClass.ClassId);
                    // Builds one query per second class, so a complex link listing 3 second
                    // classes adds 3 queries, all starting from the same first object.
                    ISmQuery query = m_smSession.ObjectStore.NewQuery();
                    ISmQueryDefinition definition = query.QueryDefinition;
                    definition.Roles.Add(multiLinkQuery.FirstClassId, multiLinkQuery.FirstClassAlias);
                    definition.Roles.Add(link.SmLinkClass.ClassId, multiLinkQuery.LinkClassAlias);
                    definition.Roles.Add(secondClass.ClassId, multiLinkQuery.SecondClassAlias);
                    // Filters the first-class role on OBJECT_ID equal to FirstClassObjectId, so
                    // every query starts from that single object.
                    definition.Where.Add("", "OBJECT_ID", "=", multiLinkQuery.FirstClassObjectId, false, multiLinkQuery.FirstClassAlias);
                    dataSource.Add(query);
                }
            }
            return dataSource;
        }
    }
}
