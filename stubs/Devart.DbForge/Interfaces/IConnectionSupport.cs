// Stand-in for the shared database layer's connection support: one open connection with its server information.
using System;
using System.Data;

namespace Devart.DbForge.Interfaces
{
    public partial interface IConnectionSupport
    {
        IServerInformation ServerInformation { get; }
        void Open();
        string[] GetDatabaseNames(bool includeSystem);
        bool IsFatalError(Exception e);
        IDbCommand CreateCommand();
    }
}
