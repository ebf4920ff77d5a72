using System.Web.UI.WebControls;

/// <summary>
/// <see cref="StyleEventHandler"/> delegate of events.
/// </summary>
public delegate void StyleEventHandler(string txtText, Style cOldStyle, Style NewStyle);
