/*
 * Runs a query definition, or describes it, giving results back as an IDataReader.
 */
using System.Data;
using Jalvovan.Std.Foundation.DataProvider.Language;

namespace Jalvovan.Std.Foundation.DataProvider.Executer
{
    public interface IExecuter
    {
        IDataReader Execute(IQueryDefinition queryDefinition);
        IDataReader Describe(IQueryDefinition queryDefinition);
    }
}
