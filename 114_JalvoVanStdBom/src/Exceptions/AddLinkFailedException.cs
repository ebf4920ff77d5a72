/*
 * A BomException subtype whose only constructor takes plain message text.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class AddLinkFailedException : BomException
	{
		#region Constructors
		public AddLinkFailedException(string message)
			: base(message)
		{}
		#endregion
	}
}
