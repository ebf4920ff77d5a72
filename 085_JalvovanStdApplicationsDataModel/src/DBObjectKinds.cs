/*
 * Flags enum selecting object kinds; All combines DBFunction and DBUserType, value 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    [Flags]
    [ComVisible(true)]
    public enum DBObjectKinds
    {
        None = 0,
        DBFunction = 1,
        DBUserType = 2,
        All = None | DBUserType | DBFunction
    }
}
