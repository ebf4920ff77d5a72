/*
 * Creates an IExecuter for the given usid string.
 */
namespace Jalvovan.Std.Foundation.DataProvider.Executer
{
    public interface IExecuterFactory
    {
        IExecuter CreateExecuter(string usid);
    }
}
