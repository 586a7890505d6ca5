// Stand-in for the shared database layer's object search base: prepares the patterns, searches row data
// of one table (LookForData) and collects results; the provider subclass walks the metadata.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.DbForge.DbObjects;
using Devart.DbForge.Definitions;
using Devart.DbForge.Interfaces;
using Devart.DbForge.Utils;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge
{
    public abstract partial class DbObjectFindProvider : IDbObjectFindProvider
    {
        protected string selectClausePattern;
        protected ISchemaObjectNameConverter nameConverter;
        protected DbObjectFindOperation operation;
        protected string dataSearchPattern;
        protected string dataSearchPatternConverted;
        protected string objectSearchPattern;
        string likePattern;

        public IConnectionSupport ConnectionSupport { get; set; }
        protected List<string> FindTypes { get; private set; }
        protected IEnumerable<string> OwnerObjects { get; private set; }
        protected Dictionary<string, List<string>> FindObjects { get; private set; }
        protected FindOptions FindOptions { get; private set; }

        public abstract List<string> GetSearchObjectTypes(ObjectSearchMode mode);
        public abstract bool GetObjectsForDataSearch(string database, IAsyncOperation asyncCallback, out IEnumerable<string> tables, out IEnumerable<string> tablesWithoutViews);
        public abstract string[] GetAvailableDatabases();
        public virtual string GetTypeGroupName(string typeName) => typeName;
        protected abstract string GetSchemaTableQuery(string tableName);

        /// <summary>Runs one search on the connection; results go to the operation.</summary>
        public void Find(DbObjectFindOperation op)
        {
            lock (this)
            {
                operation = op;
                FindTypes = op.Types.ToList();
                OwnerObjects = op.Owners.ToList();
                FindObjects = op.FindObjects;
                FindOptions = new FindOptions { MatchCase = op.MatchCase };
                using (op.Command = ConnectionSupport.CreateCommand())
                    SearchOperation();
            }
        }

        protected virtual void SearchOperation()
        {
            string text = operation.SearchText ?? string.Empty;
            dataSearchPattern = text;
            objectSearchPattern = Regex.Escape(text);
            likePattern = "%" + text.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
            if (!FindOptions.MatchCase)
                likePattern = likePattern.ToUpperInvariant();
            dataSearchPatternConverted = nameConverter.DoubleStringQuote(likePattern);
        }

        /// <summary>Condition on one column: {0} column, {1} the pattern as a literal; the base uses the @pattern parameter.</summary>
        protected virtual string GetSubCondition(int columnType) =>
            FindOptions.MatchCase ? "CAST({0} AS char) LIKE BINARY @pattern" : "UPPER(CAST({0} AS char)) LIKE @pattern";

        protected virtual bool CanFormatObjectText(IDbObject obj) => obj != null;

        protected bool IsMatch(string text, string pattern, bool ignoreCase) =>
            text != null && text.IndexOf(pattern ?? string.Empty, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;

        protected void AddResult(string database, string parentName, string parentType, string name, string type, int matchCount, string foundIn)
        {
            operation.AddResult(new SearchResult(database, parentName, parentType, name, type, matchCount, foundIn));
        }

        /// <summary>Passes on the objects whose names matched.</summary>
        protected void FullTextSearch(List<DbObjectInfo> list)
        {
            foreach (DbObjectInfo info in list)
            {
                if (operation.CancelRequested) return;
                AddResult(info.Database, info.ParentName, info.ParentType, info.Name, info.ObjectType, 0, "");
            }
        }

        protected string GetSchemaSearchString(string column, IEnumerable<string> owners, ISchemaObjectNameConverter converter)
        {
            var values = owners.Select(o => "'" + converter.DoubleStringQuote(o) + "'").ToList();
            return values.Count == 0 ? string.Empty : column + " IN (" + string.Join(", ", values) + ")";
        }

        /// <summary>Counts the rows of one table or view where any column matches the search text.</summary>
        protected void LookForData(DbObjectInfo info)
        {
            string table = info.FullName;
            var conditions = new List<string>();
            using (IDataReader reader = QueryHelper.ExecuteReader(operation.Command, GetSchemaTableQuery(table), ConnectionSupport.ServerInformation))
            {
                foreach (DataRow row in reader.GetSchemaTable().Rows)
                {
                    string column = nameConverter.Validate((string)row["ColumnName"], ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree);
                    conditions.Add(string.Format(GetSubCondition(Convert.ToInt32(row["ProviderType"])), column, dataSearchPatternConverted));
                }
            }
            if (conditions.Count == 0 || operation.CancelRequested)
                return;

            IDbCommand command = operation.Command;
            command.Parameters.Clear();
            command.CommandText = string.Format(selectClausePattern, table, "WHERE " + string.Join(" OR ", conditions));
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@pattern";
            parameter.Value = likePattern;
            command.Parameters.Add(parameter);
            int count = 0;
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (operation.CancelRequested) return;
                    count++;
                }
            }
            operation.StatusBarText(info.Database, info.Name, count > 0);
            if (count > 0)
                AddResult(info.Database, null, null, info.Name, info.ObjectType, count, "Data");
        }
    }
}
