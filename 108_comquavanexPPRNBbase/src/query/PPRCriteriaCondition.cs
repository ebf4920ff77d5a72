/*
 * Represents one search condition as an attribute name, an operator and an operand, all strings,
 * and supplies a comparator that orders conditions for sorting. The XML application reads and
 * writes the three values through the getters and setters registered in
 * contributeToXmlApplication, while readCriteriaCondition builds one directly from a CATXMLNode
 * when no application is used.
 */
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.query {
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.catjsystem;
    using java.text;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using java.lang;
    using java.util;

    public class PPRCriteriaCondition : PPRXmlBase {

        private string _attributeName;

        private string _operator;

        private string _operand;

        /// parent: ICATXml parent element.
        public PPRCriteriaCondition(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent) : base(parent) {
        }

        /// attributeName: attribute name to set.
        /// operator: operator to set.
        /// operand: operand to set.
        public PPRCriteriaCondition(string attributeName, string @operator, string operand) {
            // This constructor passes no parent to the base class; the values are stored as given,
            // nulls included.
            this._attributeName = attributeName;
            this._operator = @operator;
            this._operand = operand;
        }

        public virtual string getAttributeName() {
            return this._attributeName;
        }

        public virtual string getOperator() {
            return this._operator;
        }

        public virtual string getOperand() {
            return this._operand;
        }

        public virtual void setAttributeName(string attributeName) {
            this._attributeName = attributeName;
            return;
        }

        public virtual void setOperator(string @operator) {
            this._operator = @operator;
            return;
        }

        public virtual void setOperand(string operand) {
            this._operand = operand;
            return;
        }

        ///<summary>
        /// Returns the criteria condition comparator.
        ///</summary>
        public static com.quavanex.catjsystem.CATIComparator getConditionComparator() {
            // Returns a new comparator on each call, and each one holds its own Collator.
            return new PPRCriteriaConditionComparator();
        }

        ///<summary>
        /// Sets the xml elements and attributes which may be provided in the xml file.
        ///</summary>
        /// 
        /// element: xml element in wich we write.
        public static void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element) {
            PPRXmlBase.contributeToXmlApplication(element);
            // These three attribute names are the same ones readCriteriaCondition reads from a
            // node.
            element.addAttribute("AttributeName", "getAttributeName", "setAttributeName", true);
            element.addAttribute("Operator", "getOperator", "setOperator", true);
            element.addAttribute("Operand", "getOperand", "setOperand", true);
            return;
        }

        public override object getObject() {
            return this;
        }

        ///<summary>
        /// Returns a string representation of the PPRCriteriaCondition.
        ///</summary>
        /// 
        /// the returned string.
        public override string ToString() {
            // Produces "(attribute operator operand)" with single spaces, e.g. attribute Name,
            // operator = and operand x give "(Name = x)"; a null field shows as nothing, since C#
            // concatenation turns null into an empty string.
            java.lang.StringBuffer buf = new java.lang.StringBuffer("(");
            buf.append((((((("" + this._attributeName) + " ") + this._operator) + " ") + this._operand)));
            buf.append(")");
            return buf.ToString();
        }

        public static PPRCriteriaCondition readCriteriaCondition(com.quavanex.catjsystem.CATXMLNode datas) {
            // Missing attributes become empty strings rather than null, which lets optimize and
            // getConditionsOn call Equals on them.
            string attr = datas.getAttr("AttributeName", "");
            string @operator = datas.getAttr("Operator", "");
            string val = datas.getAttr("Operand", "");
            return new PPRCriteriaCondition(attr, @operator, val);
        }
        

        private class PPRCriteriaConditionComparator : com.quavanex.catjsystem.CATIComparator {

            private java.text.Collator _collator;

            public PPRCriteriaConditionComparator() {
                this._collator = null;
                // Collator.getInstance uses the default locale, so ordering follows that locale's
                // rules rather than raw character codes.
                this._collator = java.text.Collator.getInstance();
            }

            public virtual int compare(object arg0, object arg1) {
                PPRCriteriaCondition pprCondition0 = ((PPRCriteriaCondition) (arg0));
                PPRCriteriaCondition pprCondition1 = ((PPRCriteriaCondition) (arg1));
                // Compares attribute names first, then operators, then operands, stopping at the
                // first difference; a negative result puts arg0 first. Both arguments must be
                // PPRCriteriaCondition, or the casts throw.
                int retVal = this._collator.compare(pprCondition0.getAttributeName(), pprCondition1.getAttributeName());
                if ((retVal == 0)) {
                    retVal = this._collator.compare(pprCondition0.getOperator(), pprCondition1.getOperator());
                    if ((retVal == 0)) {
                        retVal = this._collator.compare(pprCondition0.getOperand(), pprCondition1.getOperand());
                    }
                }
                return retVal;
            }
        }
    }
}
