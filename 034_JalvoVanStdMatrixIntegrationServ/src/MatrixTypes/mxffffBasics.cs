/*
 * Abstract SOAP-encoded base type shared by the relationship and business object types named in
 * the SoapInclude attributes. Those attributes let the serializer recognize the derived types
 * wherever this base is declared. It carries an object id, a type name and an array of name-value
 * attributes.
 */
using System.Xml.Serialization;
namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="mxff.ffBasics", Namespace="http://mxff", IncludeInSchema=true)]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(mxffffRelationship))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(mxffffBusinessObject))]
    public abstract class mxffffBasics {
        /// <summary>
        /// The properties read and write these fields as they are. Null is allowed and, with
        /// IsNullable, serializes as a nil element.
        /// </summary>
        private mxffffNVPair[] attributesField;
        private string oidField;
        private string typeField;
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public mxffffNVPair[] attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string oid {
            get {
                return this.oidField;
            }
            set {
                this.oidField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
