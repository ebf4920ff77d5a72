/*
 * Gives access to named store sequences. A name is looked up in the wrapped collection and then
 * either checked for existence or incremented. The private constructor leaves the static Create
 * method as the only way to build an instance.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanSequences: IMapBomSequences
    {
        private readonly ISmSequences smSequences;

        private JalvoVanSequences(ISmSequences smSequences)
        {
            this.smSequences = smSequences;
        }
        #region IMapBomSequences Members

        public  object IncrementValue(string sequenceName)
        {
            ISmSequence smSequence = smSequences.get_ItemByName(sequenceName);
            // An unknown name yields null rather than an exception, so a null result means no
            // sequence of that name exists.
            if (smSequence !=  null)
             return   smSequence.IncrementGlobal();

            return null;
        }
        //Factory Method for Sequences
        public static ISequences Create(ISmSequences smSequences)
        {
            return new JalvoVanSequences(smSequences);
        }

        #endregion

        #region ISequences Members

        public bool SequenceExists(string sequenceName)
        {
            return smSequences.get_ItemByName(sequenceName) != null;
        }

        #endregion
    }
}
