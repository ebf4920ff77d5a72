/*
 * Runs single SQL commands against the center's PostgreSQL database through Npgsql, and holds the
 * typed data set used for the agents' command queue. DatabaseHelper rewrites each OLE DB style
 * command into Npgsql's named-parameter form, binding one CommandParameter per '?'. It opens a new
 * connection for every call from the configured connection string.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using Npgsql;

namespace JalvoVan.Std.Diagnostics.Common.Data
{
    /// <summary>A named value for a command's next '?' placeholder.</summary>
    public class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>
    /// Runs commands on the diagnostics center's PostgreSQL database. The commands are written for
    /// OLE DB: they mark their values with '?' in the order of the parameters, which are bound
    /// here by name, and use column names that PostgreSQL reserves, which are quoted here.
    /// </summary>
    public class DatabaseHelper : IDatabaseHelper
    {
        /// <summary>
        /// Whole-word and case-insensitive, so "LocalTime" or "localtime" is quoted but
        /// "LocalTimeZone" is not.
        /// </summary>
        private static readonly Regex reservedNames = new Regex(@"\b(LocalTime)\b", RegexOptions.IgnoreCase);

        private readonly IConfigurationManager configurationManager;

        public DatabaseHelper(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        public int ExecuteNonQuery(string commandText, params CommandParameter[] parameters)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(configurationManager.ConnectionString))
            using (NpgsqlCommand command = connection.CreateCommand())
            {
                StringBuilder text = new StringBuilder();
                // Index of the parameter for the next '?'. The command must hold no more '?' than
                // there are parameters, or parameters[next] throws IndexOutOfRangeException; extra
                // parameters are never bound.
                int next = 0;
                foreach (char c in commandText)
                {
                    if (c == '?')
                    {
                        // Each '?' becomes the parameter's name, e.g. "VALUES (?, ?)" with "@p0"
                        // and "@p1" becomes "VALUES (@p0, @p1)".
                        text.Append(parameters[next].Name);
                        // The value is bound under the name without its '@'; a null value is sent
                        // as DBNull.Value, ADO.NET's SQL NULL.
                        command.Parameters.AddWithValue(parameters[next].Name.TrimStart('@'), parameters[next].Value ?? DBNull.Value);
                        next++;
                    }
                    else
                        text.Append(c);
                }
                // PostgreSQL reserves LOCALTIME and folds unquoted names to lower case, so each
                // match is quoted in lower case. For example, "SELECT LocalTime FROM Log" becomes
                // SELECT "localtime" FROM Log, which names a column created unquoted as LocalTime.
                command.CommandText = reservedNames.Replace(text.ToString(), m => "\"" + m.Value.ToLowerInvariant() + "\"");
                connection.Open();
                // Returns the row count Npgsql reports; the connection closes when the using block
                // disposes it.
                return command.ExecuteNonQuery();
            }
        }
    }
}

namespace JalvoVan.Std.Diagnostics.Common.Data.DataSets
{
    /// <summary>Typed data set of the commands queued for the agents.</summary>
    public class AgentCommandsDS : DataSet
    {
        public AgentCommandsDS()
        {
            AgentCommands = new AgentCommandsDataTable();
            Tables.Add(AgentCommands);
        }

        public AgentCommandsDataTable AgentCommands { get; private set; }

        public class AgentCommandsDataTable : DataTable
        {
            public AgentCommandsDataTable() : base("AgentCommands")
            {
                Columns.Add("MachineName", typeof(string));
                Columns.Add("Command", typeof(string));
                Columns.Add("Parameters", typeof(string));
            }

            public int Count { get { return Rows.Count; } }

            public AgentCommandsRow this[int index] { get { return (AgentCommandsRow)Rows[index]; } }

            public AgentCommandsRow AddAgentCommandsRow(string machineName, string command, string parameters)
            {
                // NewRow returns an AgentCommandsRow only because of the two overrides below;
                // without them this cast fails.
                AgentCommandsRow row = (AgentCommandsRow)NewRow();
                // Values follow the column order set in the constructor: machine name, command,
                // parameters.
                row.ItemArray = new object[] { machineName, command, parameters };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() { return typeof(AgentCommandsRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AgentCommandsRow(builder); }
        }

        public class AgentCommandsRow : DataRow
        {
            internal AgentCommandsRow(DataRowBuilder builder) : base(builder) { }

            public string MachineName { get { return (string)this["MachineName"]; } }
            public string Command { get { return (string)this["Command"]; } }
            /// <summary>
            /// A DBNull Parameters cell reads as an empty string, while the other two getters cast
            /// the cell directly.
            /// </summary>
            public string Parameters { get { return this["Parameters"] as string ?? string.Empty; } }
        }
    }
}
