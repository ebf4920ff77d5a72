namespace JalvoVan.Std.Web.UI.WebControls.ColorPicker
{
	/// <summary>
	/// Provides a <see cref="ColorPicker"/>OnSelectedColor delegate.
	/// </summary>
	public delegate void ColorPickerColorClickEventHandler(object sender, ColorPickerEventArgs e);
}
