// Stand-in for the shared database layer's object search provider contract.
using System.Collections.Generic;
using Devart.DbForge.Interfaces;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
    public partial interface IDbObjectFindProvider
    {
        IConnectionSupport ConnectionSupport { get; set; }
        List<string> GetSearchObjectTypes(ObjectSearchMode mode);
        string[] GetAvailableDatabases();
        string GetTypeGroupName(string typeName);
        bool GetObjectsForDataSearch(string database, IAsyncOperation asyncCallback, out IEnumerable<string> tables, out IEnumerable<string> tablesWithoutViews);
        void Find(DbObjectFindOperation operation);
    }
}
