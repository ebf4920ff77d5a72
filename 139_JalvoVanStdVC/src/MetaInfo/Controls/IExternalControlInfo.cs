/*
 * Data control metadata for an external control, naming its .NET Type and carrying a custom data
 * string.
 */
using System;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IExternalControlInfo : IDataControlInfo
    {
        Type Type { get; set; }
        string CustomData { get; set; }
    }
}
