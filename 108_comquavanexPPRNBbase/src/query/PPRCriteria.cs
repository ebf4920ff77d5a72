/*
 * Holds the parameters of one search (a type from the constants below, a level, a search string,
 * adapter, environment, type name, case sensitivity and an operator joining conditions) plus four
 * ordered lists: conditions, contexts, sorts and filters. Each list stays null until its first
 * add, so counts and indexed getters treat null as empty and return 0 or null instead of throwing.
 * When the static xmlApplication is set, it reads and writes criteria through the accessors named
 * in contributeToXmlApplication and attaches children via addChild; otherwise the private
 * readCriteria maps a CATXMLNode by hand. cloneCriteria round-trips through XML.
 */
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.query {
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.catjsystem;
    using java.util;
    using java.lang;
    using java.io;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using System;
        public class PPRCriteria : PPRXmlBase {

        /// <summary>
        /// Search type values stored in _searchType; ToString switches on them to decide whether to
        /// print the conditions or the search string.
        /// </summary>
        public const int SIMPLE = 1;

        public const int INTERMEDIATE = 2;

        public const int EXTENDED = 3;

        public const int SIMPLE_LIST = 4;

        /// <summary>
        /// ADVANCED has no case in ToString, so for it neither the conditions nor the search string
        /// are printed.
        /// </summary>
        public const int ADVANCED = 5;

        public const int SIMPLE_IDCARD =6;


        /// <summary>
        /// One of the constants above, or -1 when never set; readCriteria from a node defaults it
        /// to SIMPLE instead when the attribute is absent.
        /// </summary>
        private int _searchType;

        /// <summary>
        /// Stays -1 until set, and -1 is also the default when the SearchLevel attribute is missing
        /// from XML.
        /// </summary>
        private int _searchLevel;

        private string _searchString;

        private string _adapter;

        /// <summary>
        /// Read and written by getEnvironment and setEnvironment and by the obsolete DomainName
        /// accessors that forward to them; the XML attribute keeps the name DomainName.
        /// </summary>
        private string _domainName;

        private string _typeName;

        private bool _caseSensitive;

        /// <summary>
        /// Only stored here; ToString prints it after "with:" when it lists the conditions.
        /// </summary>
        private string _multiOperator;

        /// <summary>
        /// These four lists are null until the first add; every accessor below treats a null list
        /// as empty.
        /// </summary>
        private java.util.Vector _conditions;

        private java.util.Vector _contexts;

        private java.util.Vector _sorts;

        private java.util.Vector _filters;

        /// <summary>
        /// Shared by every instance: when non-null, readCriteria(Reader) parses through it, and
        /// cloneCriteria dereferences it without a null check, so cloning requires it to be set.
        /// </summary>
        public static com.quavanex.catjsystem.catjsyxmlapp.CATXmlApplication xmlApplication;

        public static com.quavanex.catjsystem.catjsyxmlapp.CATXmlApplication getXmlApplication() {
            return xmlApplication;
        }

        /// element: xml element in wich we write.
        public static void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element) {
            // Registers the base attributes first, then maps each XML attribute name to the getter
            // and setter names of this class; DomainName maps to the environment accessors and
            // CaseSensitive to getCaseSensitive, which returns the flag as a string.
            PPRXmlBase.contributeToXmlApplication(element);
            element.addAttribute("SearchType", "getSearchType", "setSearchType", true);
            element.addAttribute("SearchLevel", "getSearchLevel", "setSearchLevel", false);
            element.addAttribute("CaseSensitive", "getCaseSensitive", "setCaseSensitive", false);
            element.addAttribute("Adapter", "getAdapter", "setAdapter", false);
            element.addAttribute("DomainName", "getEnvironment", "setEnvironment", true);
            element.addAttribute("TypeName", "getTypeName", "setTypeName", true);
            element.addAttribute("SearchString", "getSearchString", "setSearchString", false);
            element.addAttribute("MultiOperator", "getMultiOperator", "setMultiOperator", false);
        }

        ///<summary>
        /// Reads a PPRCriteria in an xml file using the provided reader.
        ///</summary>
        /// reader: a reader to use.
        /// 
        /// the returned PPRCriteria object.
        public static PPRCriteria readCriteria(java.io.Reader reader) {
            PPRCriteria newCrit = null;
            // Without a registered application the stream is parsed into a generic node tree and
            // mapped by hand; otherwise the application builds the object and the result is cast,
            // so the stream's root element must map to PPRCriteria.
            if ((xmlApplication == null)) {
                com.quavanex.catjsystem.CATXMLNode datas = com.quavanex.catjsystem.CATXMLNode.createNode(reader);
                newCrit = readCriteria(datas);
            } else {
                xmlApplication.setXmlLocation(null);
                newCrit = ((PPRCriteria) (xmlApplication.readXmlStream(reader)));
            }
            return newCrit;
        }

        /// <summary>
        /// Unlike the other two constructors this one hands a parent to the base class; the field
        /// defaults are identical.
        /// </summary>
        public PPRCriteria(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent) : base(parent) {
            this._searchType = -1;
            this._searchLevel = -1;
            this._searchString = null;
            this._adapter = null;
            this._domainName = null;
            this._typeName = null;
            this._caseSensitive = false;
            this._multiOperator = null;
            this._conditions = null;
            this._contexts = null;
            this._sorts = null;
            this._filters = null;
        }

        public PPRCriteria() {
            this._searchType = -1;
            this._searchLevel = -1;
            this._searchString = null;
            this._adapter = null;
            this._domainName = null;
            this._typeName = null;
            this._caseSensitive = false;
            this._multiOperator = null;
            this._conditions = null;
            this._contexts = null;
            this._sorts = null;
            this._filters = null;
        }

        /// <summary>
        /// Resets every field exactly like the no-argument constructor, then overrides only the
        /// search type; the level stays -1.
        /// </summary>
        public PPRCriteria(int searchType) {
            this._searchType = -1;
            this._searchLevel = -1;
            this._searchString = null;
            this._adapter = null;
            this._domainName = null;
            this._typeName = null;
            this._caseSensitive = false;
            this._multiOperator = null;
            this._conditions = null;
            this._contexts = null;
            this._sorts = null;
            this._filters = null;
            this._searchType = searchType;
        }

        public override object getObject() {
            return this;
        }

        /// <summary>
        /// Forwards to getEnvironment, so both names read the same _domainName field.
        /// </summary>
        [global::System.ObsoleteAttribute]
        public virtual string getDomainName() {
            return this.getEnvironment();
        }

        public virtual string getEnvironment() {
            return this._domainName;
        }

        public virtual string getMultiOperator() {
            return this._multiOperator;
        }

        public virtual string getSearchString() {
            return this._searchString;
        }

        public virtual int getSearchType() {
            return this._searchType;
        }

        public virtual string getTypeName() {
            return this._typeName;
        }

        public virtual string getAdapter() {
            return this._adapter;
        }

        public virtual void setAdapter(string @string) {
            this._adapter = @string;
            return;
        }

        [global::System.ObsoleteAttribute]
        public virtual void setDomainName(string domainName) {
            this.setEnvironment(domainName);
            return;
        }

        public virtual void setEnvironment(string environment) {
            this._domainName = environment;
            return;
        }

        public virtual void setMultiOperator(string multiOperator) {
            this._multiOperator = multiOperator;
            return;
        }

        public virtual void setSearchString(string searchString) {
            this._searchString = searchString;
            return;
        }

        public virtual void setSearchType(int searchType) {
            this._searchType = searchType;
            return;
        }

        public virtual int getSearchLevel() {
            return this._searchLevel;
        }

        public virtual void setSearchLevel(int searchLevel) {
            this._searchLevel = searchLevel;
            return;
        }

        public virtual bool isCaseSensitive() {
            return this._caseSensitive;
        }

        public virtual void setCaseSensitive(bool caseSensitive) {
            this._caseSensitive = caseSensitive;
        }

        /// <summary>
        /// String form of the flag, produced through java.lang.Boolean, as used for the
        /// CaseSensitive XML attribute.
        /// </summary>
        public virtual string getCaseSensitive() {
            return new java.lang.Boolean(this._caseSensitive).ToString();
        }

        /// <summary>
        /// Parses through java.lang.Boolean, so only "true" in any letter case gives true; null or
        /// any other text, such as "yes", gives false.
        /// </summary>
        public virtual void setCaseSensitive(string caseSensitive) {
            this._caseSensitive = new java.lang.Boolean(caseSensitive).booleanValue();
            return;
        }

        public virtual void setTypeName(string typeName) {
            this._typeName = typeName;
            return;
        }

        ///<summary>
        /// Returns the number of conditions.
        ///</summary>
        /// 
        /// 
        /// Should be used in addition with <item>getConditionAttributeAt</item>, <item>getConditionOperatorAt</item>,
        /// and <item>getConditionOperandAt</item>.
        public virtual int getNumConditions() {
            // Returns 0 when no condition was ever added, because the list is then still null.
            int iRet = 0;
            if ((this._conditions != null)) {
                iRet = this._conditions.size();
            }
            return iRet;
        }

        ///<summary>
        /// Adds a condition to the criteria.
        ///</summary>
        /// condition: the condition to add.
        public virtual void addCondition(PPRCriteriaCondition condition) {
            // Creates the list on the first add; duplicates and null are appended as given, with
            // no check.
            if ((this._conditions == null)) {
                this._conditions = new java.util.Vector();
            }
            this._conditions.addElement(condition);
            return;
        }

        ///<summary>
        /// Removes the condition at a given position.
        ///</summary>
        /// numCondition: position number (starting at 0).
        public virtual void removeConditionAt(int numCondition) {
            // An index below 0 or past the end, or a list never created, is ignored silently;
            // after a removal the later conditions shift down by one.
            if (((this._conditions != null) && (numCondition > -1)) && (numCondition < this._conditions.size())) {
                this._conditions.removeElementAt(numCondition);
            }
            return;
        }

        public virtual void removeAllConditions() {
            // Empties the list but keeps it allocated, so the count becomes 0 and later adds reuse
            // it.
            if ((this._conditions != null)) {
                this._conditions.removeAllElements();
            }
            return;
        }

        ///<summary>
        /// Returns the condition at a given position.
        ///</summary>
        /// numCondition: position number (starting at 0).
        public virtual PPRCriteriaCondition getConditionAt(int numCondition) {
            PPRCriteriaCondition pprCondition = null;
            // An out-of-range index or a missing list yields null, which the three getters below
            // pass on as null instead of throwing.
            if (((this._conditions != null) && (numCondition > -1)) && (numCondition < this._conditions.size())) {
                pprCondition = ((PPRCriteriaCondition) (this._conditions.elementAt(numCondition)));
            }
            return pprCondition;
        }

        ///<summary>
        /// Returns the attribute associated to a condition.
        ///</summary>
        /// 
        /// numCondition: position number (starting at 0).
        public virtual string getConditionAttributeAt(int numCondition) {
            PPRCriteriaCondition pprCondition = this.getConditionAt(numCondition);
            if ((pprCondition != null)) {
                return pprCondition.getAttributeName();
            }
            return null;
        }

        ///<summary>
        /// Returns the operator associated to a condition.
        ///</summary>
        /// 
        /// numCondition: position number (starting at 0).
        public virtual string getConditionOperatorAt(int numCondition) {
            PPRCriteriaCondition pprCondition = this.getConditionAt(numCondition);
            if ((pprCondition != null)) {
                return pprCondition.getOperator();
            }
            return null;
        }

        ///<summary>
        /// Returns the operand associated to a condition.
        ///</summary>
        /// 
        /// numCondition: position number (starting at 0).
        public virtual string getConditionOperandAt(int numCondition) {
            PPRCriteriaCondition pprCondition = this.getConditionAt(numCondition);
            if ((pprCondition != null)) {
                return pprCondition.getOperand();
            }
            return null;
        }

        ///<summary>
        /// Sorts the conditions
        ///</summary>
        /// ascending: true for ascending sort, false otherwise.
        public virtual void sortConditions(bool ascending) {
            // Copies the list into an array, sorts that with the condition comparator (attribute,
            // then operator, then operand, in collator order) and refills the list in the new
            // order; a missing or empty list is left alone.
            if (((this._conditions != null) && !this._conditions.isEmpty())) {
                object[] tabcond = null;
                int i;
                int var_size =this._conditions.size();
                if ((var_size >= 0)) {
                    tabcond = new object[var_size];
                } else {
                    throw new java.lang.NegativeArraySizeException();
                }
                this._conditions.copyInto(tabcond);
                CATSortServices.sort(tabcond, PPRCriteriaCondition.getConditionComparator(), ascending);
                this._conditions.removeAllElements();
                for (i = 0; (i < tabcond.Length); i++) {
                    this._conditions.addElement(tabcond[i]);
                }
            }
            return;
        }

        ///<summary>
        /// Returns the conditions that are set on a given attribute.
        ///</summary>
        /// attributeName: the attribute name.
        public virtual java.util.Vector getConditionsOn(string attributeName) {
            // Always returns a new vector, empty when nothing matches, with matches kept in list
            // order; every stored condition needs a non-null attribute name, since Equals is
            // called on it.
            java.util.Vector retVal = new java.util.Vector();
            if ((this._conditions != null)) {
                int conditions = this._conditions.size();
                PPRCriteriaCondition tmpCond = null;
                for (int i = 0; (i < conditions); i++) {
                    tmpCond = ((PPRCriteriaCondition) (this._conditions.elementAt(i)));
                    if (tmpCond.getAttributeName().Equals(attributeName)) {
                        retVal.addElement(tmpCond);
                    }
                }
            }
            return retVal;
        }

        ///<summary>
        /// Optimizes the conditions.
        ///</summary>
        /// <summary>
        /// Removes useless conditions and sorts the conditions on a same attribute name.
        /// </summary>
        public virtual void optimize() {
            // Assumes every condition has non-null attribute, operator and operand, since Equals
            // is called on each; conditions read from XML default them to empty strings. With no
            // list the count is 0 and all three passes are skipped.
            int conditions = this.getNumConditions();
            string attributeName = null, operand = null, @operator = null;

            // 1. Remove all condition operands that are AND/OR 
            // 1bis. Remove lastRevision conditions
            // 1ter Remove Lock.1 conditions
            // 1qual Remove Lock.2 conditions
            // 1quint Remove Clash conditions
            for (int i = 0; (i < conditions); i++) {
                @operator = this.getConditionOperatorAt(i);
                operand = this.getConditionOperandAt(i);
                // Matches are exact and case-sensitive, so an operand "and" or an operator "Clash"
                // is kept.
                if (operand.Equals("AND") || operand.Equals("OR") || @operator.Equals("lastRevision") || @operator.Equals("lock1") || @operator.Equals("lock2") || @operator.Equals("clash")) {
                    // Removing at i shifts the next condition into slot i, so both i and the count
                    // step back by one and that slot is examined again.
                    this._conditions.removeElementAt(i);
                    conditions += -1;
                    i += -1;
                }
            }

            // 2. Remove all condition with same Attribute, Operand, Operand
            if ((conditions > 1)) {
                // Keeps the first of each identical attribute, operator and operand triple and
                // drops later copies, stepping j back after each removal. Example: [(a = 1), (b =
                // 2), (a = 1)] becomes [(a = 1), (b = 2)].
                for (int i = 0; (i < (conditions - 1)); i++) {
                    attributeName = this.getConditionAttributeAt(i);
                    @operator = this.getConditionOperatorAt(i);
                    operand = this.getConditionOperandAt(i);
                    for (int j = i + 1; (j < conditions); j++) {
                        if (this.getConditionAttributeAt(j).Equals(attributeName) && this.getConditionOperatorAt(j).Equals(@operator) && this.getConditionOperandAt(j).Equals(operand)) {
                            this._conditions.removeElementAt(j);
                            conditions += -1;
                            j += -1;
                        }
                    }
                }
            }

            // 3. Sort conditions with same attribute name
            if ((conditions > 1)) {
                // Groups rather than sorts: for each i, pos marks the end of the run of conditions
                // sharing i's attribute, and each later match is moved to just after that run,
                // keeping first-appearance order. Example with attributes [a, b, a, c, a]: i=0
                // moves index 2 to 1 giving [a, a, b, c, a], then index 4 to 2 giving [a, a, a, b,
                // c].
                int pos = -1;
                PPRCriteriaCondition ppc =null;
                for (int i = 0; (i < (conditions - 1)); i++) {
                    attributeName = this.getConditionAttributeAt(i);
                    pos = i;
                    for (int j = i + 1; (j < conditions); j++) {
                        if (this.getConditionAttributeAt(j).Equals(attributeName)) {
                            pos += 1;
                            // When j equals pos the match already sits right after the run and
                            // nothing moves; otherwise the elements from pos to j-1 shift right by
                            // one, so the element after j is not skipped.
                            if ((j > pos)) {
                                ppc = this.getConditionAt(j);
                                this._conditions.removeElementAt(j);
                                this._conditions.insertElementAt(ppc, pos);
                            }
                        }
                    }
                }
            }
        }

        ///<summary>
        /// Returns the number of contexts.
        ///</summary>
        /// 
        /// 
        /// Should be used in addition with <item>getContextAt</item>
        public virtual int getNumContexts() {
            int iRet = 0;
            if ((this._contexts != null)) {
                iRet = this._contexts.size();
            }
            return iRet;
        }

        ///<summary>
        /// Adds a context to the criteria.
        ///</summary>
        /// context: the context to add.
        public virtual void addContext(PPRCriteriaContext context) {
            // Same lazy creation as addCondition; contexts, like sorts, can only be added and read
            // through this class, never removed.
            if ((this._contexts == null)) {
                this._contexts = new java.util.Vector();
            }
            this._contexts.addElement(context);
            return;
        }

        ///<summary>
        /// Returns the context at a given position.
        ///</summary>
        /// numContext: position number (starting at 0).
        public virtual PPRCriteriaContext getContextAt(int numContext) {
            PPRCriteriaContext pprContext = null;
            // Null for a negative or too large index or a missing list, as with conditions.
            if (((this._contexts != null) && (numContext > -1)) && (numContext < this._contexts.size())) {
                pprContext = ((PPRCriteriaContext) (this._contexts.elementAt(numContext)));
            }
            return pprContext;
        }

        ///<summary>
        /// Returns the number of sorts.
        ///</summary>
        /// 
        /// 
        /// Should be used in addition with <item>getSortAt</item>
        public virtual int getNumSorts() {
            int iRet = 0;
            if ((this._sorts != null)) {
                iRet = this._sorts.size();
            }
            return iRet;
        }

        ///<summary>
        /// Adds a sort to the criteria.
        ///</summary>
        /// sort: the sort to add.
        public virtual void addSort(PPRCriteriaSort sort) {
            if ((this._sorts == null)) {
                this._sorts = new java.util.Vector();
            }
            this._sorts.addElement(sort);
            return;
        }

        ///<summary>
        /// Returns the sort at a given position.
        ///</summary>
        /// numSort: position number (starting at 0).
        public virtual PPRCriteriaSort getSortAt(int numSort) {
            PPRCriteriaSort pprSort = null;
            if (((this._sorts != null) && (numSort > -1)) && (numSort < this._sorts.size())) {
                pprSort = ((PPRCriteriaSort) (this._sorts.elementAt(numSort)));
            }
            return pprSort;
        }

        ///<summary>
        /// Returns the number of filters.
        ///</summary>
        /// 
        /// 
        /// Should be used in addition with <item>getFilterAt</item>, ...
        public virtual int getNumFilters() {
            int iRet = 0;
            if ((this._filters != null)) {
                iRet = this._filters.size();
            }
            return iRet;
        }

        ///<summary>
        /// Adds a filter to the criteria.
        ///</summary>
        /// iFilter: the filter to add.
        public virtual void addFilter(PPRCriteriaFilter iFilter) {
            // Same lazy creation as addCondition; duplicates and null are appended unchecked.
            if ((this._filters == null)) {
                this._filters = new java.util.Vector();
            }
            this._filters.addElement(iFilter);
            return;
        }

        ///<summary>
        /// Removes the filter at a given position.
        ///</summary>
        /// iNumFilter: position number (starting at 0).
        public virtual void removeFilterAt(int iNumFilter) {
            // A bad index or a missing list is ignored; later filters shift down by one.
            if (((this._filters != null) && (iNumFilter > -1)) && (iNumFilter < this._filters.size())) {
                this._filters.removeElementAt(iNumFilter);
            }
            return;
        }

        ///<summary>
        /// Removes all filters of the criteria.
        ///</summary>
        public virtual void removeAllFilters() {
            if ((this._filters != null)) {
                this._filters.removeAllElements();
            }
            return;
        }

        ///<summary>
        /// Returns the filter at a given position.
        ///</summary>
        /// iNumFilter: position number (starting at 0).
        public virtual PPRCriteriaFilter getFilterAt(int iNumFilter) {
            PPRCriteriaFilter pprFilter = null;
            if (((this._filters != null) && (iNumFilter > -1)) && (iNumFilter < this._filters.size())) {
                pprFilter = ((PPRCriteriaFilter) (this._filters.elementAt(iNumFilter)));
            }
            return pprFilter;
        }

        ///<summary>
        /// Returns the attribute associated to a filter.
        ///</summary>
        /// 
        /// iNumFilter: position number (starting at 0).
        public virtual string getFilterAttributeAt(int iNumFilter) {
            PPRCriteriaFilter pprFilter = this.getFilterAt(iNumFilter);
            if ((pprFilter != null)) {
                return pprFilter.getAttributeName();
            }
            return null;
        }

        ///<summary>
        /// Returns the operand associated to a filter.
        ///</summary>
        /// 
        /// iNumFilter: position number (starting at 0).
        public virtual string getFilterOperandAt(int iNumFilter) {
            PPRCriteriaFilter item = this.getFilterAt(iNumFilter);
            if ((item != null)) {
                return item.getOperand();
            }
            return null;
        }

        ///<summary>
        /// Sorts the filters
        ///</summary>
        /// ascending: true for ascending sort, false otherwise.
        public virtual void sortFilters(bool ascending) {
            // Same copy, sort and refill as sortConditions, using the filter comparator instead.
            if (((this._filters != null) && !this._filters.isEmpty())) {
                object[] tabfilt = null;
                int i;
                 int var_size= this._filters.size();
                if ((var_size >= 0)) {
                    tabfilt = new object[var_size];
                } else {
                    throw new java.lang.NegativeArraySizeException();
                }
                this._filters.copyInto(tabfilt);
                CATSortServices.sort(tabfilt, PPRCriteriaFilter.getFilterComparator(), ascending);
                this._filters.removeAllElements();
                for (i = 0; (i < tabfilt.Length); i++) {
                    this._filters.addElement(tabfilt[i]);
                }
            }
            return;
        }

        ///<summary>
        /// Returns the filters that are set on a given attribute.
        ///</summary>
        /// attributeName: the attribute name.
        public virtual java.util.Vector getFiltersOn(string attributeName) {
            // Works like getConditionsOn: a new vector in list order, empty when nothing matches,
            // and each stored filter needs a non-null attribute name.
            java.util.Vector retVal = new java.util.Vector();
            if ((this._filters != null)) {
                int filters = this._filters.size();
                PPRCriteriaFilter tmpFilt = null;
                for (int i = 0; (i < filters); i++) {
                    tmpFilt = ((PPRCriteriaFilter) (this._filters.elementAt(i)));
                    if (tmpFilt.getAttributeName().Equals(attributeName)) {
                        retVal.addElement(tmpFilt);
                    }
                }
            }
            return retVal;
        }

        ///<summary>
        /// Returns a string representation of the PPRCriteria.
        ///</summary>
        /// 
        /// the returned string.
        public override string ToString() {
            // Builds "[Adapter:...;Environment:...;Type:...;CaseSensitive:...;Contexts #:n;"
            // followed by each context, then the sort count and sorts, then a type-dependent part,
            // then the filter count and filters, closed by "]".
            java.lang.StringBuffer buf = new java.lang.StringBuffer("[");
            buf.append((("Adapter:" + this._adapter) + ";"));
            buf.append((("Environment:" + this._domainName) + ";"));
            buf.append((("Type:" + this._typeName) + ";"));
            buf.append((("CaseSensitive:" + this._caseSensitive) + ";"));
            int contexts = this.getNumContexts();
            buf.append((("Contexts #:" + contexts) + ";"));
            int i;
            for (i = 0; (i < contexts); i++) {
                buf.append(this.getContextAt(i).ToString());
            }
            int sorts = this.getNumSorts();
            buf.append((("Sorts #:" + sorts) + ";"));
            for (i = 0; (i < sorts); i++) {
                buf.append(this.getSortAt(i).ToString());
            }
            int conditions = 0;
            // Both condition branches print the same text; SIMPLE prints only the search string,
            // and ADVANCED, -1 or any other value print neither. Example: INTERMEDIATE with two
            // conditions and operator AND prints "Conditions #:2 with:AND;" followed by both
            // conditions as "(name op operand)".
            switch (this._searchType) {
                case PPRCriteria.EXTENDED:
                case PPRCriteria.SIMPLE_IDCARD:
                    conditions = this.getNumConditions();
                    buf.append((((("Conditions #:" + conditions) + " with:") + this._multiOperator) + ";"));
                    for (i = 0; (i < conditions); i++) {
                        buf.append(this.getConditionAt(i).ToString());
                    }
                    break;
                case PPRCriteria.INTERMEDIATE:
                case PPRCriteria.SIMPLE_LIST:
                    conditions = this.getNumConditions();
                    buf.append((((("Conditions #:" + conditions) + " with:") + this._multiOperator) + ";"));
                    for (i = 0; (i < conditions); i++) {
                        buf.append(this.getConditionAt(i).ToString());
                    }
                    break;
                case PPRCriteria.SIMPLE:
                    buf.append((("SearchString:" + this._searchString) + ";"));
                    break;
            }
            int filters = this.getNumFilters();
            buf.append((("Filters #:" + filters) + ";"));
            for (int j = 0; (j < filters); j++) {
                buf.append(this.getFilterAt(j).ToString());
            }
            buf.append("]");
            return buf.ToString();
        }

        public override void addChild(com.quavanex.catjsystem.catjsyxmlapp.ICATXml child) {
            // Dispatches a child built by the XML application on its runtime type; any other kind
            // of child is dropped without error.
            if ((child is PPRCriteriaCondition)) {
                this.addCondition(((PPRCriteriaCondition)(child)));
            }
            else if ((child is PPRCriteriaContext)) {
                this.addContext(((PPRCriteriaContext)(child)));
            }
            else if ((child is PPRCriteriaSort)) {
                this.addSort(((PPRCriteriaSort)(child)));
            }
            else if ((child is PPRCriteriaFilter)) {
                this.addFilter(((PPRCriteriaFilter)(child)));
            }
        }

        public override java.util.Enumeration getChildren() {
            // Conditions, contexts, sorts and filters are returned in that order; returns null
            // when all four lists are empty.
            java.util.Vector v = PPRXmlBase.concat(this._conditions, this._contexts);
            v = PPRXmlBase.concat(v, this._sorts);
            v = PPRXmlBase.concat(v, this._filters);
            if ((v != null)) {
                return v.elements();
            }
            return null;
        }

        /// <summary>
        /// Serializes this criteria to text and parses it back, giving a new object with its own
        /// lists; xmlApplication must be set, and because it is, the read also goes through that
        /// application.
        /// </summary>
        public virtual PPRCriteria cloneCriteria() {
            // Use the xml api...
            string sCrit = PPRCriteria.getXmlApplication().getXml(this, false);
            return PPRCriteria.readCriteria(new java.io.StringReader(sCrit));
        }

        [global::System.ObsoleteAttribute]
        public virtual PPRCriteria cloneCliteria() {
            return this.cloneCriteria();
        }

        /// <summary>
        /// Manual mapping used when no XML application is registered. Missing attributes take
        /// defaults: SearchType SIMPLE, SearchLevel -1, CaseSensitive false, DomainName and
        /// TypeName empty strings, the rest null; a non-numeric SearchType or SearchLevel makes
        /// parseInt throw.
        /// </summary>
        private static PPRCriteria readCriteria(com.quavanex.catjsystem.CATXMLNode datas) {
            // Retrieve the SearchType...
            int searchType = java.lang.Integer.parseInt(datas.getAttr("SearchType", java.lang.Integer.toString(PPRCriteria.SIMPLE)));
            // Create the criteria...
            PPRCriteria criteria = new PPRCriteria(searchType);
            // Retrieve other attribute values...
            criteria.setSearchLevel(java.lang.Integer.parseInt(datas.getAttr("SearchLevel", java.lang.Integer.toString(-1))));
            criteria.setCaseSensitive(new java.lang.Boolean(datas.getAttr("CaseSensitive", java.lang.Boolean.FALSE.ToString())).booleanValue());
            criteria.setAdapter(datas.getAttr("Adapter", null));
            criteria.setEnvironment(datas.getAttr("DomainName", ""));
            criteria.setTypeName(datas.getAttr("TypeName", ""));
            criteria.setSearchString(datas.getAttr("SearchString", null));
            criteria.setMultiOperator(datas.getAttr("MultiOperator", null));
            // Read and create contexts, conditions and sorts...
            com.quavanex.catjsystem.CATXMLNode child = null;
            string tag = null;
            Enumeration enum2 = datas.getChildren();
            // Children are added in document order, filters included; tags other than Context,
            // Condition, Sort and Filter are skipped, and tag matching is case-sensitive.
            for(;enum2.hasMoreElements();){
                child = ((com.quavanex.catjsystem.CATXMLNode) (enum2.nextElement()));
                tag = child.getTag();
                if (tag.Equals("Context")) {
                    criteria.addContext(PPRCriteriaContext.readCriteriaContext(child));
                } else {
                    if (tag.Equals("Condition")) {
                        criteria.addCondition(PPRCriteriaCondition.readCriteriaCondition(child));
                    } else {
                        if (tag.Equals("Sort")) {
                            criteria.addSort(PPRCriteriaSort.readCriteriaSort(child));
                        } else {
                            if (tag.Equals("Filter")) {
                                criteria.addFilter(PPRCriteriaFilter.readCriteriaFilter(child));
                            }
                        }
                    }
                }
            }
            return criteria;
        }
    }
}
