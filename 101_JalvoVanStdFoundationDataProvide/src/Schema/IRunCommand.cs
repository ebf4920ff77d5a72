/*
 * Runs raw SQL text, or describes it, returning an IDataReader.
 */
using System.Data;

namespace Jalvovan.Std.Foundation.DataProvider.Schema
{
    public interface IRunCommand
    {
        IDataReader Run(string sql);
        IDataReader Describe(string sql);
    }
}
