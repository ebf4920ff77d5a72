namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Collection of interfaces regarding client side events
	/// </summary>
	public interface IEvents
	{
		/// <summary>
		/// Adds a new event name to be invoked from client side
		/// </summary>
		/// <param name="eventName">Name of the new event</param>
		/// <param name="scriptName">Name of the server side script function</param>
		void AddToCustomEvent(string eventName, string scriptName);

		/// <summary>
		/// Adds a new javascript function call to the control OnEnter event
		/// </summary>
		/// <param name="scriptName">Name of JavaScript method</param>
		/// <remarks>
		/// The control's OnEnterEvent handler must be called somewhere in the code
		/// in order to eheck if custom javascript action are to execute
		/// </remarks>
		void AddToOnEnterEvent(string scriptName);

		/// <summary>
		/// Adds a new javascript function call to the control OnExit event
		/// </summary>
		/// <param name="scriptName">Name of JavaScript method</param>
		/// <remarks>
		/// The control's OnExitEvent handler must be called somewhere in the code
		/// in order to eheck if custom javascript action are to execute
		/// </remarks>
		void AddToOnExitEvent(string scriptName);

		/// <summary>
		/// Adds a new javascript function call to the control OnClick event
		/// </summary>
		/// <param name="scriptName">Name of JavaScript method</param>
		/// <remarks>
		/// The control's OnClickEvent handler must be called somewhere in the code
		/// in order to eheck if custom javascript action are to execute
		/// </remarks>
		void AddToOnClickEvent(string scriptName);

		/// <summary>
		/// Adds a new javascript function call to the control OnChange event
		/// </summary>
		/// <param name="scriptName">Name of JavaScript method</param>
		/// <remarks>
		/// The control's OnChangeEvent handler must be called somewhere in the code
		/// in order to eheck if custom javascript action are to execute
		/// </remarks>
		void AddToOnChangeEvent(string scriptName);
	}
}
