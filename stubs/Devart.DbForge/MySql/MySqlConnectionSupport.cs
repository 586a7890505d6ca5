// Stand-in for the shared database layer's MySQL connection support, on MySqlConnector.
using System;
using System.Collections.Generic;
using System.Data;
using Devart.DbForge.Interfaces;
using MySqlConnector;

namespace Devart.DbForge.MySql
{
    public partial class MySqlConnectionSupport : IConnectionSupport, IDataConnectionSupport, IDisposable
    {
        static readonly string[] systemDatabases = { "information_schema", "mysql", "performance_schema", "sys" };
        readonly MySqlConnection connection;
        IServerInformation serverInformation;

        public MySqlConnectionSupport(string connectionString)
        {
            connection = new MySqlConnection(connectionString);
        }

        public IServerInformation ServerInformation
        {
            get
            {
                Open();
                return serverInformation ?? (serverInformation = new MySqlServerInformation(connection.ServerVersion));
            }
        }

        public bool IsOpen => connection.State == ConnectionState.Open;

        public void Open()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        public string[] GetDatabaseNames(bool includeSystem)
        {
            var names = new List<string>();
            Utils.QueryHelper.ExecuteReader(this, "SHOW DATABASES", reader =>
            {
                while (reader.Read())
                    if (includeSystem || Array.IndexOf(systemDatabases, reader.GetString(0).ToLowerInvariant()) < 0)
                        names.Add(reader.GetString(0));
            });
            return names.ToArray();
        }

        public bool IsFatalError(Exception e) => !(e is MySqlException) || connection.State != ConnectionState.Open;

        public IDbCommand CreateCommand()
        {
            Open();
            return connection.CreateCommand();
        }

        public void Dispose() => connection.Dispose();
    }
}
