// Stand-in for the SQL Anywhere ADO.NET provider: SAConnection, SACommand and SADataReader with
// only the members that the program calls, handing each statement on to the local PostgreSQL
// through Npgsql. The database is the one the DBF file is named after; UID and PWD are the login.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Npgsql;

namespace iAnywhere.Data.SQLAnywhere
{
    public class SAConnection
    {
        internal readonly NpgsqlConnection Connection;

        public SAConnection(string connectionString)
        {
            var settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = (string)settings["DBF"];
            Connection = new NpgsqlConnection(new NpgsqlConnectionStringBuilder
            {
                Host = "localhost",
                Database = Path.GetFileNameWithoutExtension(file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1)),
                Username = (string)settings["UID"],
                Password = (string)settings["PWD"]
            }.ConnectionString);
        }

        public void Open() { Connection.Open(); }

        public void Close() { Connection.Close(); }
    }

    public class SACommand
    {
        readonly NpgsqlCommand command;
        readonly string text;

        public SACommand(string commandText, SAConnection connection)
        {
            command = new NpgsqlCommand(null, connection.Connection);
            // PostgreSQL has no SELECT TOP n: it takes LIMIT n at the end.
            text = Regex.Replace(commandText, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public NpgsqlParameterCollection Parameters { get { return command.Parameters; } }

        public object ExecuteScalar() { return Prepared().ExecuteScalar(); }

        public int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }

        public SADataReader ExecuteReader() { return new SADataReader(Prepared().ExecuteReader()); }

        // Each ? stands for the parameter added in its position.
        NpgsqlCommand Prepared()
        {
            int position = 0;
            command.CommandText = Regex.Replace(text, @"\?", m => "@" + command.Parameters[position++].ParameterName);
            return command;
        }
    }

    public class SADataReader
    {
        readonly NpgsqlDataReader reader;

        internal SADataReader(NpgsqlDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public System.DateTime GetDateTime(int i) { return reader.GetDateTime(i); }

        // Flags are stored as 0 or 1.
        public bool GetBoolean(int i) { return reader.GetInt16(i) != 0; }

        public bool IsDBNull(int i) { return reader.IsDBNull(i); }

        public string GetString(int i) { return reader.GetString(i); }

        public void Close() { reader.Close(); }
    }
}
