/*
 * A BomException subtype whose only constructor takes plain message text.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class RemoveLinkFailureException : BomException
	{
		#region Constructors
		public RemoveLinkFailureException(string message)
			: base(message)
		{}
		#endregion
	}
}
