/*
 * Control metadata that exposes a list of data member strings.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IDataControlInfo : IControlInfo
    {
        IList< string> DataMembers { get;}
    }
}
