/*
 * Stores a named value together with a DataTypes tag; all three members are plain read-write
 * storage with no check that the value matches the tag.
 */
namespace JalvoVan.Std.Integration.Common
{
    public class DataField : IDataField
    {
        private string name;
        private DataTypes dataType;
        private object value;

        public DataField(string name, DataTypes dataType, object value)
        {
            this.name = name;
            this.value = value;
            this.dataType = dataType;
        }

        /// <summary>
        /// Leaves Value null, so a field built here has a name and type tag but no value until
        /// Value is assigned.
        /// </summary>
        public DataField(string name, DataTypes dataType)
        {
            this.name = name;
            this.dataType = dataType;
        }
        #region IDataField Members

        public string Name
        {
            get { return name; }
            set
            { name = value; }
        }

        public DataTypes DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        #endregion
    }
}
