// Stand-in for the shell framework's connection service: the current connection.
namespace Devart.Shell
{
    public partial interface IConnectionsService
    {
        object CurrentConnection { get; set; }
    }

    public class ConnectionsService : IConnectionsService
    {
        public object CurrentConnection { get; set; }
    }
}
