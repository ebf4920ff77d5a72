/*
 * Exposes Matrix operations (init, queries, attribute, relationship and file lookups, commit and
 * abort) as public methods that forward to one ServiceAdapterOperations instance created in the
 * constructor and shared by every call. Several methods write debug log entries of their arguments
 * and results after the call returns, then pass the results back unchanged. queryNext alone
 * changes an argument, shifting the page number before forwarding.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    public class ServiceAdapter
    {
        /// <summary>
        /// One operations instance serves every call on this adapter, so anything it keeps between
        /// calls is shared by all of them.
        /// </summary>
        private ServiceAdapterOperations m_serviceAdapterOperations;

        public ServiceAdapter()
        {
            m_serviceAdapterOperations = new ServiceAdapterOperations();
        }


        public string Init()
        {
            Logger.Log(LogTypes.Debug, "Init was called AdminUser = {0}");

            return m_serviceAdapterOperations.Init();
        }

        public MatrixTypes.mxffffBusinessObject[] query(
                string user,
                string typePattern,
                string namePattern,
                string revPattern,
                string ownerPattern,
                string where,
                bool expandType,
                int limit)

        {
            MatrixTypes.mxffffBusinessObject[] results = m_serviceAdapterOperations.query(user, typePattern, namePattern,
                revPattern, ownerPattern, where, expandType, limit);

            // The result text is built only when debug logging is on, so the string concatenation
            // costs nothing otherwise.
            if (Logger.IsLoggingEnabled(LogTypes.Debug))
            {
                string ResultOids = String.Empty;

                for (int i = 0; i < results.Length; i++)
                {
                    // Each entry starts with ", ", so the text begins with a separator; two
                    // results give ", Oid = A and Name = X, Oid = B and Name = Y".
                    ResultOids += ", Oid = " + results[i].oid + " and Name = " + results[i].name;
                }

                Logger.Log(LogTypes.Debug, "user {0}, typePattern {1}, namePattern {2} revPattern {3} ownerPattern {4} where {5},  Result Objects {6}",
                    user, typePattern, namePattern, revPattern, ownerPattern, where, ResultOids);
            }
            return results;
        }

        public MatrixTypes.mxffffBasics[] getBasicsList(string user, MatrixTypes.mxffffString[] oids)
        {
            {
                MatrixTypes.mxffffBasics[] results = m_serviceAdapterOperations.getBasicsList(user, oids);

                if (Logger.IsLoggingEnabled(LogTypes.Debug))
                {
                    string ResultOids = string.Empty;

                    for (int i = 0; i < results.Length; i++)
                    {
                        // Same pattern as in query, but each object's type is recorded instead of
                        // its name.
                        ResultOids += ", Oid = " + results[i].oid + " from Type = " + results[i].type;
                    }

                    Logger.Log(LogTypes.Debug, "user {0}, Result Objects {1}", user, ResultOids);
                }
                return results;

            }

        }

        public string getSingleAttribute(string user, MatrixTypes.mxffffString oid, string attrType)
        {
            string resultAttribute = m_serviceAdapterOperations.getSingleAttribute(user, oid, attrType);

            // Unlike the other logging methods, this call is not wrapped in an IsLoggingEnabled
            // check, so it is made on every request.
            Logger.Log(LogTypes.Debug, "user {0}, attrType {1}, Oid {2} ResultAttribute {3} ", user, attrType, oid, resultAttribute);

            return resultAttribute;

        }

        public MatrixTypes.mxffffString[] getSingleAttributeList(string user, MatrixTypes.mxffffString[] oids, string attrType)
        {
            MatrixTypes.mxffffString[] resultAttribute = m_serviceAdapterOperations.getSingleAttributeList(user, oids, attrType);

            if (Logger.IsLoggingEnabled(LogTypes.Debug))
            {
                string ResultOids = String.Empty;
                for (int i = 0; i < resultAttribute.Length; i++)
                {
                    ResultOids += ", " + resultAttribute[i];
                }
                // The requested oids are joined the same way as the results, so the input list and
                // the output list both appear in one log entry.
                string Oids = String.Empty;
                for (int i = 0; i < oids.Length; i++)
                {
                    Oids += ", " + oids[i];
                }

                Logger.Log(LogTypes.Debug, "user {0}, attrType {1}, Oids {2} ResultAttributes {3} ", user, attrType, Oids, ResultOids);
            }

            return resultAttribute;
        }

        public MatrixTypes.mxffffBusinessObject lookupTNR(string user, string busType, string name, string rev)
        {
            // Type, name and revision are passed through unchanged and the single object found is
            // returned without any logging.
            return m_serviceAdapterOperations.lookupTNR(user, busType, name, rev);
        }

        public MatrixTypes.mxffffBusinessObject[] queryNext(
                                                                string user,
                                                                string typePattern,
                                                                string namePattern,
                                                                string revPattern,
                                                                string ownerPattern,
                                                                string where,
                                                                int limit,
                                                                int currentPage)
        {

            // The page after currentPage is requested: a caller that has shown page 2 passes 2 and
            // queryGetPage receives 3. Unlike query, there is no expandType argument here.
            return m_serviceAdapterOperations.queryGetPage(user, typePattern, namePattern,
                revPattern, ownerPattern, where, limit, currentPage + 1);
        }

        public MatrixTypes.mxffffRelationship[] getRelationships(string user, MatrixTypes.mxffffString[] oids, string relType, bool fromTo)
        {
            return m_serviceAdapterOperations.getRelationships(user, oids, relType, fromTo);
        }

        public MatrixTypes.mxffffFile[] GetFiles(string user, string oid)
        {
            return m_serviceAdapterOperations.GetFiles(user, oid);
        }

        public string RetrieveFile(string user, string oid, string fileName)
        {
            return m_serviceAdapterOperations.RetrieveFile(user, oid, fileName);
        }

        public MatrixTypes.mxffffNVPair[] getAllAttributes(string user, string oid)
        {
            MatrixTypes.mxffffNVPair[] results = m_serviceAdapterOperations.getAllAttributes(user, oid);

            if (Logger.IsLoggingEnabled(LogTypes.Debug))
            {
                string ResultOids = string.Empty;

                for (int i = 0; i < results.Length; i++)
                {
                    // Each attribute is listed by its name and value, giving one entry for every
                    // pair returned for the oid.
                    ResultOids += ", Name = " + results[i].name + " Value = " + results[i].value;
                }

                Logger.Log(LogTypes.Debug, "user {0}, oid {1} Result Objects {2}", user, oid, ResultOids);
            }

            return results;
        }

        public void commit()
        {
            // commit and abort forward directly to the shared operations object without logging.
            m_serviceAdapterOperations.commit();
        }

        public void abort()
        {
            m_serviceAdapterOperations.abort();
        }
    }
}
