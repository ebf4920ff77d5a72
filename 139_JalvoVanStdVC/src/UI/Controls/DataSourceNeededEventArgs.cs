/*
 * Handler signature for data source requests; it takes plain EventArgs and carries no payload.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    public delegate void DataSourceNeededEventHandler(object sender, EventArgs e);
}
