using System;
using System.IO;
using DataWriter.DbLayer;
using Npgsql;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// Where the DataWriter database is: a PostgreSQL server, database and login.
    /// </summary>
    [Serializable]
    public class PostgreSqlDbLayerConfig : DbLayerConfig
    {
        public PostgreSqlDbLayerConfig()
        {
            Host = "127.0.0.1";
            Port = 5432;
            Database = "datawriter";
            Username = "datawriter";
            Password = "datawriter";
        }

        public string Host { get; set; }
        public int Port { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public string ConnectionString
        {
            get
            {
                return new NpgsqlConnectionStringBuilder
                {
                    Host = Host,
                    Port = Port,
                    Database = Database,
                    Username = Username,
                    Password = Password
                }.ConnectionString;
            }
        }

        public NpgsqlConnection OpenConnection()
        {
            var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Drops every stored object and creates the schema again.</summary>
        public override void RecreateDatabase()
        {
            Execute("DROP TABLE IF EXISTS dw_object");
            MigrateDatabase();
        }

        /// <summary>Creates what the schema (schema.sql) needs and is missing.</summary>
        public override void MigrateDatabase(bool force = false)
        {
            using (Stream stream = typeof(PostgreSqlDbLayerConfig).Assembly.GetManifestResourceStream("DataWriter.Db.Entity.SQLCompact.schema.sql"))
            using (var reader = new StreamReader(stream))
            {
                Execute(reader.ReadToEnd());
            }
        }

        private void Execute(string sql)
        {
            using (NpgsqlConnection connection = OpenConnection())
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}@{1}:{2}/{3}", Username, Host, Port, Database);
        }
    }
}
