using System;
using System.Linq;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Delegate for Validation state change event handler
	/// </summary>
	public delegate void ValidationStateHandler();

	/// <summary>
	/// Entity that represents the property whether branch was checked from server 
	/// </summary>
	public interface IValidationState
	{
		/// <summary>
		/// Get Validation state
		/// </summary>
		/// <returns></returns>
		bool GetValidationState();
		/// <summary>
		/// Raised when the validation state changes; handlers take no arguments, so call
		/// GetValidationState to read it.
		/// </summary>
		event ValidationStateHandler onValidationStateChanged;
	}
}
