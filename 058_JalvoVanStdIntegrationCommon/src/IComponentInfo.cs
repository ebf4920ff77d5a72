/*
 * Describes one component: its name plus the IsEditable and IsPrimery flags.
 */
namespace JalvoVan.Std.Integration.Common
{
	public interface IComponentInfo
	{
		string ComponentName{get;}
		bool IsEditable {get;}
		bool IsPrimery {get;}

    }
}
