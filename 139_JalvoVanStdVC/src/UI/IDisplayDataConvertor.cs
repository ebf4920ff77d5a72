/*
 * Converts data to display form, either one value or a whole sequence, and turns a display
 * dictionary back into a data dictionary for a given id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Resources;

namespace JalvoVan.Std.VC.UI
{
    public interface IDisplayDataConvertor
    {
        object ToDisplayData(object data);
        IEnumerable ToDisplayData(IEnumerable data);
        IDictionary<string, object> ToData(string id, IDictionary<string, object> displayData);
    }
}
