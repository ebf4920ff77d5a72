using System;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Collection of interfaces regarding client side propertirs
	/// </summary>
	public interface IProperties
	{
		/// <summary>
		/// Gets the name of the client side method that returns the control's list items collection 
		/// </summary>
		/// <returns>Name of client side method that returns the control's list items collection</returns>
		string GetListItemCollectionGetterFunctionName ();

		/// <summary>
		/// Gets the name of the client side method that sets the control's value
		/// </summary>
		/// <param name="newValue">String defining the new value</param>
		/// <returns>Name of client side method that sets the control's value</returns>
		string GetValueSetterFunctionName (string newValue);
		
		/// <summary>
		/// Gets the name of the client side method that returns the control's value (selected item)
		/// </summary>
		/// <returns>Name of client side method that returns the control's value (selected item)</returns>
		string GetValueGetterFunctionName ();
		
		/// <summary>
		/// Gets the name of the client side method that sets the control's new text
		/// </summary>
		/// <param name="newText">String defining the new text</param>
		/// <returns>Name of client side method that sets the control's text</returns>
		string GetTextSetterFunctionName (string newText);

		/// <summary>
		/// Gets the name of the client side method that returns the control's text
		/// </summary>
		/// <returns>Name of client side method that returns the control's text</returns>
		string GetTextGetterFunctionName ();

		/// <summary>
		/// Gets the name of the client side method that sets the control's background
		/// </summary>
		/// <param name="newBackground">String defining the new control background color</param>
		/// <returns>Name of client side method that sets the control's background</returns>
		/// <remarks>Use the inherited CssClass property to support more advanced features</remarks>
		string GetBackgroundSetterFunctionName (string newBackground);

		/// <summary>
		/// Gets the name of the client side method that returns the control's background
		/// </summary>
		/// <returns>Name of client side method that returns the control's background</returns>
		/// <remarks>Use the inherited CssClass property to support more advanced features</remarks>
		string GetBackgroundGetterFunctionName ();

		/// <summary>
		/// Gets the name of the client side method that sets the control's text font family
		/// </summary>
		/// <param name="newFontFamily">String defining the new font family for control's text</param>
		/// <returns>Name of client side method that sets the control's text font family</returns>
		/// <remarks>Use the inherited CssClass property to support more advanced features</remarks>
		string GetFontFamilySetterFunctionName (string newFontFamily);
		
		/// <summary>
		/// Gets the name of the client side method that returns the control's text font family
		/// </summary>
		/// <returns>Name of client side method that returns the control's text font family</returns>
		/// <remarks>Use the inherited CssClass property to support more advanced features</remarks>
		string GetFontFamilyGetterFunctionName ();

		/// <summary>
		/// Gets the name of the client side method that returns true or false on the condition whether the control is disabled.
		/// </summary>
		/// <returns>Name of client side method that returns true or false on the condition whether the control is disabled</returns>
		string GetIsDisabledFunctionName();

		/// <summary>
		/// Gets the name of the client side method that sets the control to be disabled or enabled.
		/// </summary>
		/// <param name="isDisabled">Indicates whether the control will be disabled or not</param>
		/// <returns>Name of client side method that sets the control to be disabled (or enabled)</returns>
		string GetDisabledSetterFunctionName (string isDisabled);

		/// <summary>
		/// Gets the name of the client side method that returns true or false on the condition whether the control is visible.
		/// </summary>
		/// <returns>The name of the client side method that indicates whether the control is visible</returns>
		string GetIsVisibleFunctionName();

		/// <summary>
		/// Gets the name of the client side method that sets the control to be visible or hidden.
		/// </summary>
		/// <param name="isVisible">Indicates whether the control will be visible or not</param>
		/// <returns>Name of client side method that sets the control to be visible (or hidden)</returns>
		string GetVisibilitySetterFunctionName (string isVisible);

		/// <summary>
		/// Gets the name of the client side method that returns true or false on the condition whether the control's selecor is visible.
		/// </summary>
		/// <returns>The name of the client side method that indicates whether the control selector is visible</returns>
		string GetIsSelectorVisibleFunctionName();

		/// <summary>
		/// Gets the name of the client side method that sets the control's selector to be visible or hidden.
		/// </summary>
		/// <param name="isVisible">Indicates whether the control's selector will be visible or not</param>
		/// <returns>Name of client side method that sets the control's selector to be visible (or hidden)</returns>
		string GetSelectorVisibilitySetterFunctionName(string isVisible);
	}
}
