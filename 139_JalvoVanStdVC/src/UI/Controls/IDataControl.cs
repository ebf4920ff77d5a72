/*
 * Control that holds its data as a string-keyed dictionary, alongside its list of data members.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IDataControl : IControl
    {
        IDictionary<string, object> Data { get; set; }
        IList<string> DataMembers { get; }
    }
}
