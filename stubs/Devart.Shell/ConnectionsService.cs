// Stand-in for the shell framework's connection service: the current connection, and the
// connection contract it hands out (the database layer implements it).
using Devart.DbForge;

namespace Devart.Shell
{
    public partial interface IConnectionsService
    {
        IDataConnection CurrentConnection { get; set; }
    }

    public class ConnectionsService : IConnectionsService
    {
        public IDataConnection CurrentConnection { get; set; }
    }
}

namespace Devart.DbForge
{
    public partial interface IDataConnection
    {
        IDataConnectionSupport ConnectionSupport { get; }
        bool IsValid { get; }
    }

    public partial interface IDataConnectionSupport
    {
        bool IsOpen { get; }
        void Open();
    }
}
