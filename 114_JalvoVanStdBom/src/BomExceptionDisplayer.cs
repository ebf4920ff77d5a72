/*
 * Shows a BomException to the user through the injected message displayer, either by message id or
 * by plain text.
 */
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class BomExceptionDisplayer : IBomExceptionDisplayer
	{
		#region Constructor

		public BomExceptionDisplayer(IBomMessageDisplayer bomMessageDisplayer)
		{
			this.bomMessageDisplayer = bomMessageDisplayer;
		}
		#endregion

		#region IBomExceptionDisplayer Members
		public void Display(BomException exception)
		{
			// Exceptions built from a message id carry an empty Message, so whenever an id is set
			// the id and its arguments must be sent instead.
			if(exception.MessageId != BomMessage.DefaultMessage)
				bomMessageDisplayer.DisplayError(exception.MessageId, exception.Arguments);
			else
				bomMessageDisplayer.DisplayError(exception.Message);			
		}
		#endregion

		#region Private Members
		private IBomMessageDisplayer bomMessageDisplayer;
		#endregion
	}
}
