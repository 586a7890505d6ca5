// Stand-in for the shared database layer's running object search: what to look for, its results and cancel.
using System;
using System.Collections.Generic;
using System.Data;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
    public partial class DbObjectFindOperation : IAsyncOperation
    {
        volatile bool cancelRequested;

        public DbObjectFindOperation(string searchText, ObjectSearchMode mode, IEnumerable<string> owners, IEnumerable<string> types, bool matchCase)
        {
            SearchText = searchText;
            SearchMode = mode;
            Owners = owners;
            Types = types;
            MatchCase = matchCase;
        }

        public string SearchText { get; }
        public ObjectSearchMode SearchMode { get; }
        public IEnumerable<string> Owners { get; }
        public IEnumerable<string> Types { get; }
        public bool MatchCase { get; }
        /// <summary>Optional allow-list per type of "database.name" entries.</summary>
        public Dictionary<string, List<string>> FindObjects { get; set; }
        public IDbCommand Command { get; set; }
        public string StatusText { get; private set; }
        public List<SearchResult> Results { get; } = new List<SearchResult>();
        public event EventHandler<SearchResult> ResultFound;

        public bool CancelRequested => cancelRequested;

        public void Cancel() => cancelRequested = true;

        public void StatusBarText(string owner, string item, bool matched)
        {
            StatusText = owner + "." + item;
        }

        public void AddResult(SearchResult result)
        {
            lock (Results)
                Results.Add(result);
            ResultFound?.Invoke(this, result);
        }
    }
}
