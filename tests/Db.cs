using Npgsql;
using System;
using System.Data;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Angel.IOT3.User.Tests
{
    /// The test database (IOT_CONNECTION), and the tables a test needs emptied before it starts.
    static class Db
    {
        public static readonly string Connection = Environment.GetEnvironmentVariable("IOT_CONNECTION") ?? "Host=localhost;Username=iot;Password=iot;Database=iot";

        public static void Reset(params string[] tables)
        {
            Execute("truncate " + string.Join(",", tables) + " restart identity");
        }

        public static void Execute(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Connection))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// One column of a table's rows, joined by commas.
        public static string Column(DataTable table, string column = "ID")
        {
            return string.Join(",", table.Rows.Cast<DataRow>().Select(row => row[column]));
        }
    }
}
