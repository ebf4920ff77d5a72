/*
 * Event data that carries one url, set at construction and exposed read-only to
 * SendLinkByMailEventHandler handlers.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls
{
  public class SendLinkByMailEventArgs : EventArgs
  {

    #region Private Members

    private string url;

    #endregion Private Members

    #region Construction

    /// <summary>
    /// Stores the url exactly as given, with no check for null or an empty string.
    /// </summary>
    public SendLinkByMailEventArgs( string url )
    {
      this.url = url;
    }

    #endregion Construction

    #region Public Properties

    public string Url
    {
      get { return this.url; }
    }

    #endregion Public Properties

  }
}
