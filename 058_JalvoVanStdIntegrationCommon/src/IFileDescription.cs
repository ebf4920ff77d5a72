/*
 * Names a file together with its component and behavior, as settable strings.
 */
namespace JalvoVan.Std.Integration.Common
{
	public interface IFileDescription
	{
		string FileName{get;set;}
		string ComponentName{get;set;}
		string Behavior{get;set;}
	}

   
}
