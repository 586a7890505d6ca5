// Stand-in for the shared database layer's connections: a connection of the shell's connection
// service and the database-specific support behind it.
using Devart.Shell;

namespace Devart.DbForge
{
    /// <summary>A connection of the connection service; valid when it has a support to open.</summary>
    public class DataConnection : IDataConnection
    {
        public DataConnection(IDataConnectionSupport connectionSupport)
        {
            ConnectionSupport = connectionSupport;
        }

        public IDataConnectionSupport ConnectionSupport { get; }

        public bool IsValid => ConnectionSupport != null;
    }

    public static partial class DataConnectionUtils
    {
        public static IDataConnection GetCurrentConnection() => ServiceManager.Connections?.CurrentConnection;
    }

    public class DbDiagramUIConsts
    {
        public string ToolbarDbDiagram => "ToolbarDbDiagram";
        public string ToolbarDisplayNameDbDiagram => "Database Diagram";
        public string GroupDbDiagram => "DbDiagram";
        public System.Guid UIContextDbDiagram { get; } = new System.Guid("6B1D6A4E-8E0C-4C55-9A57-20E8A1B5C310");
    }
}
