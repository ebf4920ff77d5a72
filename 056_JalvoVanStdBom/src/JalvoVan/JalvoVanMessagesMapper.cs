using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.JalvoVan
{
	/// <summary>
	/// The PLM message code of a BOM message (the NLS id "eNNNNN" of the Errors catalog): the
	/// enum's value; older callers pass PLM codes cast to BomMessage.
	/// </summary>
	public static class JalvoVanMessagesMapper
	{
		public static int GetMessageCode(BomMessage bomMessage)
		{
			return (int)bomMessage;
		}
	}
}
