namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Base interface for client side support object
	/// </summary>
	public interface IClientSideSupport
	{
		/// <summary>
		/// Exposing all functions that relate to client side support
		/// </summary>
		IFunctions Functions { get; }

		/// <summary>
		/// Exposing all properties that relate to client side support
		/// </summary>
		IProperties Properties { get; }

		/// <summary>
		/// Exposing all events that relate to client side support
		/// </summary>
		IEvents Events { get;  }

		/// <summary>
		/// Indicates whether the client side support object needs to create the bsic client side build in scripts
		/// </summary>
		bool BuildGenericScripts { get; set; }

		/// <summary>
		/// Indicates whether generic client support scripts are allowd for the current control
		/// </summary>
		bool IsGenericScriptsAllowed { get; }
	}
}
