// Stand-in for the shared database layer's query helper: runs a query on the connection or on a command.
using System;
using System.Data;
using Devart.DbForge.Interfaces;

namespace Devart.DbForge.Utils
{
    public static partial class QueryHelper
    {
        public static void ExecuteReader(IConnectionSupport connectionSupport, string sql, Action<IDataReader> read)
        {
            connectionSupport.Open();
            using (IDbCommand command = connectionSupport.CreateCommand())
            {
                command.CommandText = sql;
                using (IDataReader reader = command.ExecuteReader())
                    read(reader);
            }
        }

        public static IDataReader ExecuteReader(IDbCommand command, string sql, IServerInformation serverInformation)
        {
            command.Parameters.Clear();
            command.CommandText = sql;
            return command.ExecuteReader();
        }
    }
}
