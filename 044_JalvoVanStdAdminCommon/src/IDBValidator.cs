/*
 * Declares two yes/no operations, Allow and Switch, each taking a database name.
 */
namespace JalvoVan.Std.Admin.Common
{
    public interface IDBValidator
    {
        bool Allow(string dataBaseName);
        bool Switch(string dataBaseName);
    }
}
