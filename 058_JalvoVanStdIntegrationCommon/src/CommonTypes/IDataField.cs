using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common.CommonTypes
{
	/// <summary>
	/// Summary description for IDataField.
	/// </summary>
	public interface IDataField
	{
		/// <summary>
		/// Name, type and value are all writable after creation.
		/// </summary>
		string Name{get;set;}
		DataTypes DataType{get;set;}
		object Value{get;set;}
	}
}
