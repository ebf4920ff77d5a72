/*
 * Reaches a PLM database through the Report Connector's OLE DB adapter and prints what it sees:
 * every table with its columns, then the rows of one SQL query as name=value fields, and finally a
 * row count. Run reads up to four positional arguments, and each missing one falls back to a
 * default. Value picks the typed getter for each non-null field from the field's type code.
 * Disconnect runs in a finally block only after Connect has succeeded, so a refused connection
 * returns 1 without reaching it.
 */
using System;
using JalvoVan.Std.ReportConnector.OleDbProvider;

namespace JalvoVan.Std.PlmClient.Host
{
    /// <summary>
    /// `oledb [user password database "SELECT ..."]`: plays the native OLE DB provider of the Report
    /// Connector, which creates 009's OleDbAdapter through COM (the class and assembly regasm registers),
    /// connects as a PLM user of the example's INI file, lists the tables and reads the rows of a query.
    /// </summary>
    public static class OleDbJob
    {
        /// <summary>
        /// The assembly-qualified name lets Type.GetType load the adapter's assembly by name.
        /// Because Run passes throwOnError true, an unresolvable name throws instead of yielding
        /// null.
        /// </summary>
        private const string AdapterClass = "JalvoVan.Std.ReportConnector.OleDbProvider.OleDbAdapter, JalvoVan.Std.ReportConnector.OleDbProvider";

        /// <summary>
        /// Main passes args with the word "oledb" already skipped, so args[0] is the user. The
        /// method returns 0 after the query and 1 on a refused connection, and any exception from
        /// the adapter propagates after Disconnect.
        /// </summary>
        public static int Run(string[] args)
        {
            IProviderConnectionData connection = new IProviderConnectionData();
            // The arguments are positional, so a password can only be given after a user. For
            // example, "oledb admin" keeps the default database and query.
            connection.UserName = args.Length > 0 ? args[0] : "admin";
            connection.Password = args.Length > 1 ? args[1] : "";
            connection.DataBase.DataBaseName = args.Length > 2 ? args[2] : "PLM";
            string sql = args.Length > 3 ? args[3] : "SELECT TDMX_ID, TDM_NAME, STATE FROM Part WHERE STATE = 1";

            IOleDbAdapter adapter = (IOleDbAdapter)Activator.CreateInstance(Type.GetType(AdapterClass, true));
            // The connection data goes by ref, so the refusal message prints the user and database
            // as the adapter left them. NOPROMPT asks the adapter not to show a log-on prompt.
            if (!adapter.Connect(ref connection, ePrompt.DBPROMPT_NOPROMPT))
            {
                Console.WriteLine("Connection of {0} to {1} refused", connection.UserName, connection.DataBase.DataBaseName);
                return 1;
            }
            try
            {
                ITables tables = adapter.GetTables();
                Console.WriteLine("Tables ({0}):", tables.Prefix);
                while (tables.MoveNext())
                {
                    string columns = "";
                    IAttributes attributes = tables.Current.Attributes;
                    while (attributes.MoveNext())
                        columns += (columns.Length == 0 ? "" : ", ") + attributes.Current.Name + " " + attributes.Current.Type + (attributes.Current.IsPrimary ? " primary" : "");
                    Console.WriteLine("  {0} ({1})", tables.Current.TableName, columns);
                }
                Console.WriteLine(sql);
                ISmartOleDataReader reader = adapter.RunCommand(sql);
                int rows = 0;
                // rows goes up only after MoveNext reports a row, so it ends equal to the number
                // of rows printed.
                for (; reader.MoveNext(); rows++)
                {
                    ISmartOleRecord record = reader.GetCurrentRecord();
                    string[] values = new string[record.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = record.GetName(i) + "=" + (record.IsDBNull(i) ? "" : Convert.ToString(Value(record, i)));
                    Console.WriteLine("  " + string.Join("  ", values));
                }
                Console.WriteLine("{0} row(s)", rows);
                // The return inside try still runs the finally block, so the adapter is
                // disconnected before 0 reaches the caller.
                return 0;
            }
            finally
            {
                adapter.Disconnect();
            }
        }

        /// <summary>A column's value read as the provider reads it, by its type code.</summary>
        private static object Value(ISmartOleRecord record, int i)
        {
            // The field's type code is cast to ProviderAttributeTypes. GetFieldType takes the
            // index as uint while the typed getters take an int.
            switch ((ProviderAttributeTypes)record.GetFieldType((uint)i))
            {
                case ProviderAttributeTypes.Integer: return record.GetInt32(i);
                case ProviderAttributeTypes.Double: return record.GetDouble(i);
                case ProviderAttributeTypes.Bool: return record.GetBoolean(i);
                case ProviderAttributeTypes.Date: return record.GetDateTime(i);
            }
            // Every type code without a case, text included, is read with GetString.
            return record.GetString(i);
        }
    }
}
