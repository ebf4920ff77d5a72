using System.Web.UI;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary> This interface has additional members whose values are sent to the client as they are.
	/// 
	/// </summary>
	public interface IRawToolbar
	{
        /// <summary>Registers a function which is called on client side when a button in the toolbar is clicked.</summary> 
        /// <example>
        /// function ButtonClickHandler()
        /// {
        ///    if (window.event.srcElement.id == "myButtonID")
        ///    {
        ///      alert("myButtonID was clicked");
        ///    }
        /// }
        /// </example>
        string ClientToolbarClick
        {
            // The value is sent to the client unchanged, so it must be valid client script naming
            // a function.
            get;
            // Nothing here validates or encodes the assigned text before it reaches the page.
            set;
        }
	}
}
