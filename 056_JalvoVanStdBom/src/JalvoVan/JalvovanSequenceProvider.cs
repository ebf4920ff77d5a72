/*
 * Lists and wraps the sequences of the session's object store. Names are read by index from the
 * raw sequence collection into a list and returned as a string array, which is empty when the
 * store has none. GetSequences wraps the full collection for lookups by name.
 */
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvovanSequenceProvider : ISequencesProvider
    {
        private readonly ISmSession smSession;

        public JalvovanSequenceProvider(ISmSession smSession)
        {
            this.smSession = smSession;
        }
#region ISequencesProvider Members

        public string[] GetSequencesAsStringArray()
        {
            ArrayList sequenceList = new ArrayList();
            ISmRawSequences seqs = (ISmRawSequences)smSession.ObjectStore.Sequences;
            for (int i = 0; i < seqs.Count; i++)
            {
                ISmSequence seq = seqs[i];
                sequenceList.Add(seq.Name);
            }

            // ToArray with the string type builds a typed string array, so the cast to string[]
            // succeeds.
            return (string[])sequenceList.ToArray(typeof(string));
        }
    

        public ISequences GetSequences()
        {
            return JalvoVanSequences.Create(smSession.ObjectStore.Sequences);
        }
#endregion
    }

   
}
