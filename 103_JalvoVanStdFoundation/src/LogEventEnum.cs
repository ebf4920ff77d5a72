namespace JalvoVan.Std.Foundation
{
	using System;

	/// <summary>
	/// Type of a logged event.
	/// </summary>
	public enum LogEventEnum
	{
		/// <summary>
		/// The order gives Information the value 0, Error 1 and Warning 2; reordering changes any
		/// stored numeric values.
		/// </summary>
		Information,	// Information event
		Error,			// Error event
		Warning,		// Warning event
	}
}
