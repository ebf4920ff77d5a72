namespace JalvoVan.Std.Web.UI.WebControls.Messages
{
	/// <summary>
	/// Summary description for MessageType.
	/// </summary>
	public enum MessageType : int
	{
		/// <summary>
		/// The values start at 1, so a zero-initialised MessageType matches no named member.
		/// </summary>
		Information	= 1,
		Warning		= 2,
		Error		= 3
	}
}
