/*
 * Holds the shared factories that strategies need and a table of strategies keyed by object kind.
 * XMLManager fills the table, and strategies look each other up through it while reading and
 * writing.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Strategy
{
    public class StrategyFactory : IStrategyFactory
    {
        private INodeTypeFactory nodeTypeFactory;
        private ISequencesFactory sequencesFactory;
        private IValidateAttributeMapping validateAttribute;
        private IMappingFactory mappingFactory;
        /// <summary>
        /// Keys are StratagyObjectsType values boxed into the Hashtable, so lookups compare them by
        /// value.
        /// </summary>
        private Hashtable strategies = new Hashtable();

        public INodeTypeFactory NodeTypeFactory
        {
            get
            {
                return nodeTypeFactory;
            }
            set
            {
                nodeTypeFactory = value;
            }
        }

        public IValidateAttributeMapping ValidateAttribute
        {
            get
            {
                return validateAttribute;
            }
            set
            {
                validateAttribute = value;
            }
        }

        public IMappingFactory MappingFactory
        {
            get
            {
                return mappingFactory;
            }
            set
            {
                mappingFactory = value;
            }
        }

        public ISequencesFactory SequencesFactory
        {
            get
            {
                return sequencesFactory;
            }
            set
            {
                sequencesFactory = value;
            }
        }

        /// <summary>
        /// Gives null for a kind that was never registered or whose entry is not an IStrategy, so a
        /// Clone call on the result would throw; setting a kind again replaces the earlier entry.
        /// </summary>
        public IStrategy this[StratagyObjectsType objectType]
        {
            get
            {
                return strategies[objectType] as IStrategy;
            }
            set
            {
                strategies[objectType] = value;
            }
        }
    }
}
