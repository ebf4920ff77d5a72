using System;
using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common.CommonTypes
{
	#region DataTypes enum
	/// <summary>
	/// Define the supported types.
	/// </summary>
	public enum DataTypes
	{
		/// <summary>
		/// Undefined.
		/// </summary>
		dtNoType = 0, 
		/// <summary>
		/// String.
		/// </summary>
		dtString=1, 
		/// <summary>
		/// Small int (Currently not supported).
		/// </summary>
		dtSmallInt=2, 
		/// <summary>
		/// Integer.
		/// </summary>
		dtInteger=3,
		/// <summary>
		/// Double.
		/// </summary>
		dtDouble=4, 
		/// <summary>
		/// Blob.
		/// </summary>
		dtBlob=5,
		/// <summary>
		/// Memo.
		/// </summary>
		dtMemo=6, 
		/// <summary>
		/// Date.
		/// </summary>
		dtDate=7,
		/// <summary>
		/// Time.
		/// </summary>
		dtTime=8, 
		/// <summary>
		/// Money (Currently not supported).
		/// </summary>
		dtMoney=9,
		/// <summary>
		/// Object identifier.
		/// </summary>
		dtObjectIdentifier=10,
		/// <summary>
		/// Timestamp.
		/// </summary>
		dtTimeStamp=13,
		/// <summary>
		/// Boolean.
		/// </summary>
		dtBoolean=15,
		/// <summary>
		/// Relative timestamp.
		/// </summary>
		dtRelTimeStamp = 16,
		/// <summary>
		/// Object.
		/// </summary>
		dtObject=17,
		/// <summary>
		/// Pointer.
		/// </summary>
		dtPointer=18,
		/// <summary>
		/// URL.
		/// </summary>
		dtURL=19,
		/// <summary>
		/// HTML.
		/// </summary>
		dtHTML=20,
		/// <summary>
		/// Huge String.
		/// </summary>
		dtHugeString=21,
	}
	#endregion
	/// <summary>
	/// Summary description for DataField.
	/// </summary>
	public class DataField : IDataField
	{
		/// <summary>
		/// Holds one named, typed value; the type is stored as given and is never checked against
		/// the value.
		/// </summary>
		string name;
		DataTypes dataType;
		object	value;
		/// <summary>
		/// The value is kept as passed, including null, with no conversion to match dataType.
		/// </summary>
		public DataField(string name, DataTypes dataType, object value)
		{
			this.name = name;
			this.value = value;
			this.dataType = dataType;
		}

		/// <summary>
		/// Value starts as null until it is assigned through the Value property.
		/// </summary>
		public DataField(string name, DataTypes dataType)
		{
			this.name = name;
			this.dataType = dataType;
		}
		#region IDataField Members

		/// <summary>
		/// Name may be changed after construction; nothing here checks for null or duplicate names.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public DataTypes DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}

		/// <summary>
		/// Setting this does not update DataType, so a caller that changes the kind of value must
		/// set both.
		/// </summary>
		public object Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
		#endregion
	}
}
