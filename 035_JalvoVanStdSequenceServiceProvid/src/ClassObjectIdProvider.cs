/*
 * Hands out object ids for a class by pulling a batch of ids, one call at a time, from a database
 * replica and returning them as merged ranges. Initialize sets the batch size that Allocate later
 * uses. Allocate opens a session through the three providers, fetches ids under a process-wide
 * lock, closes the session, and folds the sorted ids into a "start-end;start-end" string.
 * Deallocation and source maintenance are not supported.
 */
namespace JalvoVan.Std.Sequence.Service.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using JalvoVan.Std.Foundation.Logger;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmUtil;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Common.Requests;
    using JalvoVan.Std.Sequence.Service.Providers.Interfaces;

    public class ClassObjectIdProvider : ISequenceProvider
    {
        private int m_serverCacheSize;
        private readonly ISmEngineProvider m_smEngineProvider;
        private readonly ISmSessionProvider m_smSessionProvider;
        private readonly ISmRawSessionUtilitiesProvider m_smRawSessionUtilitiesProvider;
        /// <summary>
        /// Static, so every instance shares it, and id fetching is serialized across the whole
        /// process, not only per provider.
        /// </summary>
        private static readonly object dbLock = new object();

        /// <summary>
        /// Uses the concrete engine, session and utility providers; the other constructor accepts
        /// substitutes for them.
        /// </summary>
        public ClassObjectIdProvider()
        {
            this.m_smEngineProvider = new SmEngineProvider();
            this.m_smSessionProvider = new SmSessionProvider();
            this.m_smRawSessionUtilitiesProvider = new SmRawSessionUtilitiesProvider();
        }

        public ClassObjectIdProvider(ISmEngineProvider smEngineProvider, 
                                    ISmSessionProvider smSessionProvider,
                                    ISmRawSessionUtilitiesProvider smRawSessionUtilitiesProvider)
        {
            this.m_smEngineProvider = smEngineProvider;
            this.m_smSessionProvider = smSessionProvider;
            this.m_smRawSessionUtilitiesProvider = smRawSessionUtilitiesProvider;
        }

        public void Initialize(Dictionary<string, string> parameters)
        {
            // A missing key throws here; a value of zero or below makes every later Allocate fetch
            // nothing and return null.
            this.m_serverCacheSize = Convert.ToInt32(parameters["ServerCacheSize"]);

            if (m_serverCacheSize > 1000)
            {
                m_serverCacheSize = 1000; // No reason to have a cache bigger than this.
            }
        }

        public string Allocate(RequestParameters parameters)
        {
            string classId;
            string replicaId;
            // Any failure reading either parameter is reported as a single ApplicationException.
            try
            {
                classId = parameters["ClassId"];
                replicaId = parameters["DatabaseReplicaId"];
            }
            catch
            {
                throw new ApplicationException("Class ObjectId Provider - Parameters set error");
            }
            
            int clsId = Convert.ToInt32(classId);

            Logger.Log(LogTypes.Trace, "Class Object ID Provider session replica id: {0}", new Context("SequenceService"), replicaId);

            ISmEngine smEngine = m_smEngineProvider.GetSmEngine();
            ISmSession smSession = m_smSessionProvider.GetSession(smEngine, replicaId);

            ISmRawSessionUtil smUtilSession = m_smRawSessionUtilitiesProvider.GetSmRawSessionUtil(smSession);

            List<int> allocated = new List<int>();

            lock(dbLock)
            {
                try
                {
                    // A failure mid-loop is logged, and the ids fetched before it are still
                    // returned, so a batch can be shorter than the cache size.
                    for (int i = 0; i < m_serverCacheSize; i++)
                    {
                        allocated.Add(smUtilSession.GetNextObjectId((short)clsId));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogTypes.Error, "Error fetching next object id for classid = {0} from database. Exception: {1}", new Context("SequenceService"), clsId, ex.Message);
                }
            }

            // Runs after the lock is released, so other threads can start fetching while this
            // session is being closed.
            smSession.UserLogoff();
            smSession.Close();

            // Sorting lets consecutive ids be merged into ranges below.
            allocated.Sort();

            StringBuilder result = new StringBuilder();
            switch (allocated.Count)
            {
                case 0:
                    // Nothing was fetched, for example when the utility service came back null and
                    // the first call threw inside the try.
                    return null;
                case 1:
                    //single allocation
                    return allocated[0] + "-" + allocated[0];
                default:
                    //multiple allocation
                    int k = allocated[0];
                    int l = k;
                    bool isFirst = false;
                    int i;

                    for (i = 0; i < allocated.Count; i++)
                    {
                        for (; i < allocated.Count - 1; i++)
                        {
                            int newkey = allocated[i + 1];
                            if ((allocated[i] + 1) != newkey)
                            { //identifying the gap
                                isFirst = true;
                                break;
                            }
                        }
                        l = allocated[i];
                        result.Append(k + "-" + l + ";");
                        // After a gap, the next range starts at the id just past it; the outer
                        // loop's increment moves i to that same id.
                        if (isFirst)
                        {
                            isFirst = false;
                            k = allocated[i + 1];
                        }
                    }
                    result.Length = result.Length - 1; // remove the last ';'
                    return result.ToString();
            }
        }

        public void Deallocate(DeAllocateRequest deallocateBuffer)
        {
            throw new NotSupportedException();
        }

        public void MaintainAllocationSource()
        {
            throw new NotSupportedException();
        }
    }
}
