/*
 * Creates an IRunCommand for the given usid string.
 */
using System;

namespace Jalvovan.Std.Foundation.DataProvider.Schema
{
    public interface IRunCommandFactory
    {
        IRunCommand CreateRunCommand(String usid);
    }
}
