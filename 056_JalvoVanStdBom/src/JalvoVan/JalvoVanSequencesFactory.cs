/*
 * Hands out sequence access for the session's object store, building a new wrapper over the
 * store's whole sequence collection on each call.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanSequencesFactory :  ISequencesFactory
    {
        private ISmSession smSession;

        public JalvoVanSequencesFactory(ISmSession smSession)
        {
            this.smSession = smSession;
        }


        #region ISequencesFactory Members

        public ISequences GetSequences(string sequenceName)
        {
            return JalvoVanSequences.Create(smSession.ObjectStore.Sequences);
        }

        #endregion
    }
}
