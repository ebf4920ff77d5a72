namespace JalvoVan.Std.VC.Web.UI.WebControls
{
    /// <summary>A VC control as the page sees it: rendered by ASP.NET, styled by its CSS class.</summary>
    public interface IWebControl : JalvoVan.Std.VC.UI.Controls.IControl
    {
        string CssClass { get; set; }
    }
}
