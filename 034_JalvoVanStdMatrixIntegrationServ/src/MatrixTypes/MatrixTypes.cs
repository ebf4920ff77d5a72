/*
 * Plain data classes for SOAP-encoded XML serialization: each class's SoapType attribute gives the
 * encoded type name and namespace it is read and written under, and each public property only
 * stores and returns a private backing field. The business-object and relationship classes inherit
 * shared members from mxffffBasics, while the file, name-value pair and string classes stand
 * alone. String properties are marked nullable so a null value is still written as an element
 * marked as null instead of being left out. Values such as dates are carried as plain strings,
 * with no parsing or checking here.
 */
using System;
using System.Xml.Serialization;


namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes
{
    #region ffBusinessObject
    /// <summary>
    /// Describes an object by its identity and lifecycle fields; every field is a string, so the
    /// created and modified times and the state name are kept in whatever text form the producer
    /// supplies.
    /// </summary>
    [SoapType("mxff.ffBusinessObject", "http://mxff")]
    [Serializable()]
    public class mxffffBusinessObject : mxffffBasics
    {
        /// <summary>
        /// None of these fields is initialized, so each property reads null until it is assigned.
        /// </summary>
        private string createdField;
        private string lockerField;
        private string modifiedField;
        private string nameField;
        private string ownerField;
        private string policyField;
        private string revisionField;
        private string stateField;

        /// <summary>
        /// IsNullable = true makes the serializer write a null-marked element for a null value
        /// rather than omitting it, so readers always find the element.
        /// </summary>
        [SoapElement(IsNullable = true)]
        public string created
        {
            get
            {
                return this.createdField;
            }
            set
            {
                this.createdField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string locker
        {
            get
            {
                return this.lockerField;
            }
            set
            {
                this.lockerField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string modified
        {
            get
            {
                return this.modifiedField;
            }
            set
            {
                this.modifiedField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string owner
        {
            get
            {
                return this.ownerField;
            }
            set
            {
                this.ownerField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string policy
        {
            get
            {
                return this.policyField;
            }
            set
            {
                this.policyField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string revision
        {
            get
            {
                return this.revisionField;
            }
            set
            {
                this.revisionField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }
    }
    #endregion

    #region ffXXXXXX
    /// <summary>
    /// Describes a stored file: the string properties are nullable elements, while gid, mode, size
    /// and uid are value types that are always serialized and read 0 when never set.
    /// </summary>
    [SoapType("mxff.ffFile", "http://mxff")]
    [Serializable()]
    public class mxffffFile
    {
        private string aliasField;
        private string fileField;
        private string formatField;
        private int gidField;
        private string locationField;
        private int modeField;
        private double sizeField;
        private string storeField;
        private string timestampField;
        private int uidField;

        [SoapElement(IsNullable = true)]
        public string alias
        {
            get
            {
                return this.aliasField;
            }
            set
            {
                this.aliasField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string file
        {
            get
            {
                return this.fileField;
            }
            set
            {
                this.fileField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }

        /// <summary>
        /// Has no SoapElement attribute; as an int it cannot be null and is written with its value,
        /// 0 if never assigned.
        /// </summary>
        public int gid
        {
            get
            {
                return this.gidField;
            }
            set
            {
                this.gidField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        public int mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        /// <summary>
        /// A double, so sizes larger than an int can hold are carried; whole numbers stay exact up
        /// to 2^53.
        /// </summary>
        public double size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string store
        {
            get
            {
                return this.storeField;
            }
            set
            {
                this.storeField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string timestamp
        {
            get
            {
                return this.timestampField;
            }
            set
            {
                this.timestampField = value;
            }
        }

        public int uid
        {
            get
            {
                return this.uidField;
            }
            set
            {
                this.uidField = value;
            }
        }
    }

    /// <summary>
    /// A single name/value pair of strings; either part may be null and is then serialized as a
    /// null-marked element.
    /// </summary>
    [SoapType("mxff.ffNVPair", "http://mxff")]
    [Serializable()]
    public class mxffffNVPair
    {
        private string nameField;
        private string valueField;

        [SoapElement(IsNullable = true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Describes a link between two objects through the from, to and rule strings plus the members
    /// inherited from mxffffBasics; nothing here checks that from and to name existing objects.
    /// </summary>
    [SoapType("mxff.ffRelationship", "http://mxff")]
    [Serializable()]
    public class mxffffRelationship : mxffffBasics
    {
        private string fromField;
        private string ruleField;
        private string toField;

        [SoapElement(IsNullable = true)]
        public string from
        {
            get
            {
                return this.fromField;
            }
            set
            {
                this.fromField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string rule
        {
            get
            {
                return this.ruleField;
            }
            set
            {
                this.ruleField = value;
            }
        }

        [SoapElement(IsNullable = true)]
        public string to
        {
            get
            {
                return this.toField;
            }
            set
            {
                this.toField = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single string value in its own encoded type.
    /// </summary>
    [SoapType("mxff.ffString", "http://mxff")]
    [Serializable()]
    public class mxffffString
    {
        private string stringField;

        /// <summary>
        /// The @ prefix lets the C# keyword string serve as the property name, so the serialized
        /// element is named string.
        /// </summary>
        [SoapElement(IsNullable = true)]
        public string @string
        {
            get
            {
                return this.stringField;
            }
            set
            {
                this.stringField = value;
            }
        }
    }
    #endregion
}
