/*
 * Creates one free-threaded engine per process, initialized from SMTEAM32.INI, and hands the same
 * instance to every caller.
 */
namespace JalvoVan.Std.Sequence.Service.Providers
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Sequence.Service.Providers.Interfaces;

    public class SmEngineProvider : ISmEngineProvider
    {
        private static volatile SmFreeThreadedEngine m_smEngine;
        private static readonly object m_engineCreationLock = new object();

        public ISmEngine GetSmEngine()
        {
            // Double-checked locking: the engine is published only after Init succeeds, so no
            // thread sees an uninitialized one, and if Init throws, the field stays null and the
            // next call retries.
            if(m_smEngine == null)
            {
                lock (m_engineCreationLock)
                {
                    if (m_smEngine == null)
                    {
                        SmFreeThreadedEngine engine = new SmFreeThreadedEngineClass();
                        engine.Init("SMTEAM32.INI");
                        m_smEngine = engine;
                    }
                }
            }

            return m_smEngine;
        }
    }
}
