/*
 * Plain public-field holders for data-source settings: credentials, database and replica names,
 * protocol, server mode and a UTC difference.
 */
namespace Jalvovan.Std.Foundation.DataProvider
{
    public class DataSourceData
    {
        public string UserName;
        public string Password;
        public DataBase DataBase;
        public string Protocol;
        public bool ServerMode;
        public int MinDifferenceFromUTC;
    }

    public class DataBase
    {
        public string DataBaseName;
        public string ReplicaIdName;
    }
}
