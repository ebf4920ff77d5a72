using System;

namespace JalvoVan.Std.Bom.Exceptions
{
	/// <summary>
	/// Exception is thrown when an attempt to get a resource has failed.
	/// </summary>
	public class ResourceNotFoundException : BomException
	{
		/// <summary>
		/// Base for errors when a resource cannot be loaded.
		/// </summary>
		public ResourceNotFoundException(BomMessage messageId)
			: base(messageId)
		{
		}
	}
}
