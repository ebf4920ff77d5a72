/*
 * Holds the options of one find-item search. The text to find is fixed at construction. Mutable
 * settings cover matching case, whole words, visible parts only, current branch only, the
 * attribute to search and the search criteria. The class has no logic of its own; it only carries
 * these values.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class FindItemRequest
    {
        private readonly string valueToFind;
        /// <summary>
        /// Until they are set, the attribute definition is null, the four flags are false and
        /// SearchCriteria holds the enum's default (zero) value.
        /// </summary>
        private IDisplayAttributeDefinition displayAttributeDefinition;
        private SearchCriteriaEnum searchCriteria;
        private bool matchCase;
        private bool matchWholeWords;
        private bool visiblePartsOnly;
        private bool searchInCurrentBranchOnly;

        /// <summary>
        /// The value is stored as given, including null or empty.
        /// </summary>
        public FindItemRequest(string valueToFind)
        {
            this.valueToFind = valueToFind;
        }

        public string ValueToFind
        {
            get { return valueToFind; }
        }

        public bool MatchCase
        {
            get { return matchCase; }
            set { matchCase = value; }
        }

        public bool MatchWholeWords
        {
            get { return matchWholeWords; }
            set { matchWholeWords = value; }
        }

        public bool VisiblePartsOnly
        {
            get { return visiblePartsOnly; }
            set { visiblePartsOnly = value; }
        }

        public IDisplayAttributeDefinition DisplayAttributeDefinition
        {
            get { return displayAttributeDefinition; }
            set { displayAttributeDefinition = value; }
        }

        public SearchCriteriaEnum SearchCriteria
        {
            get { return searchCriteria; }
            set { searchCriteria = value; }
        }

        public bool SearchInCurrentBranchOnly
        {
            get { return searchInCurrentBranchOnly; }
            set { searchInCurrentBranchOnly = value; }
        }
    }
}
