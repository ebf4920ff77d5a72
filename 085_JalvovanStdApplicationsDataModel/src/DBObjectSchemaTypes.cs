/*
 * Flags enum selecting schemas; All combines Jalvovan and Foreign, value 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    [ComVisible(true)]
    [Flags()]
    public enum DBObjectSchemaTypes
    {
        None = 0,
        Jalvovan = 1,
        Foreign = 2,
        All = None | Foreign | Jalvovan
    }
}
