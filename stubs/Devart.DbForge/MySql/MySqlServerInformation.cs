// Stand-in for the shared database layer's MySQL server information, read from the server version.
using System;

namespace Devart.DbForge.MySql
{
    public partial class MySqlServerInformation : IServerInformation
    {
        public MySqlServerInformation(string serverVersion)
        {
            string[] parts = serverVersion.Split('-')[0].Split('.');
            int Part(int i) => i < parts.Length && int.TryParse(parts[i], out int n) ? n : 0;
            ServerVersionNumber = Part(0) * 10000 + Part(1) * 100 + Part(2);
        }

        public int ServerVersionNumber { get; }

        public bool IsPropertySupported(string property)
        {
            switch (property)
            {
                case "SupportsInformationSchema":
                case "Procedure":
                case "Function":
                case "View":
                case "Trigger":
                    return ServerVersionNumber >= 50000;
                case "Event":
                    return ServerVersionNumber >= 50106;
                case "Udf":
                    return true;
                default:
                    return false;
            }
        }
    }
}
