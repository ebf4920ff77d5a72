/*
 * A BomException subtype whose only constructor takes plain message text.
 */
namespace JalvoVan.Std.Bom.Exceptions
{
	public class UpdateLinkFailedException : BomException
	{
		#region Constructors
		public UpdateLinkFailedException(string message) : base(message)
		{}
		#endregion
	}
}
