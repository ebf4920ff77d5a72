/*
 * Delegate signature for handlers that receive the url carried in SendLinkByMailEventArgs.
 */
namespace JalvoVan.Std.Web.UI.WebControls
{
  public delegate void SendLinkByMailEventHandler( object sender, SendLinkByMailEventArgs e );
}
