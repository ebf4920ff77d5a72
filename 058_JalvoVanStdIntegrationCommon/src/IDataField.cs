/*
 * Pairs a settable name and a DataTypes tag with an untyped value.
 */
namespace JalvoVan.Std.Integration.Common
{
	public interface IDataField
	{
		string Name{get;set;}
		DataTypes DataType{get;set;}
		object Value {get;set;}
    }
}
