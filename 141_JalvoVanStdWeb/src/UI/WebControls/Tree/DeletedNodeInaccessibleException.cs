/*
 * Exception type with only a parameterless constructor and no state.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	public class DeletedNodeInaccessibleException:Exception
	{
		public DeletedNodeInaccessibleException()
		{
		}
	}
}
