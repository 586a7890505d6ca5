/*
 * Finds MySQL database objects whose names, definitions or table data match the user's search.
 * SearchOperation branches on the search mode. In DataAndDefinition mode it runs metadata queries
 * for each owner database through findGenerator. findGenerator matches each returned name against
 * dataSearchPattern and works out the result type by comparing the SQL template text against the
 * known templates. In Name mode, FindObjectsByName builds information_schema queries, filters
 * names by regular expression and hands the matches to base.FullTextSearch. In Definition mode,
 * SearchTableData gathers tables and views through GetTableNames and passes each one to
 * base.LookForData. All paths share the base state (operation, FindTypes, OwnerObjects,
 * ConnectionSupport) and check operation.CancelRequested between steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

using Devart.DbForge;
using Devart.DbForge.DbObjects;
using Devart.DbForge.DbObjects.MySql;
using Devart.DbForge.MySql;
using Devart.DbForge.Utils;

namespace ObjectFinder
{
	// class provides the implementation of database object finding for MySQL
	internal class MySqlObjectFindProvider : DbObjectFindProvider
	{
		/// <summary>
		/// SearchOperation reads these arrays by index (for example _tableTypes[0] is "Table" and
		/// _routineTypes[1] is "Procedure"), so reordering the entries changes which searches run.
		/// </summary>
		private static readonly string[]			_tableTypes		= { "Table", "View" };
		private static readonly string[]			_tableMembers	= { "Column", "Index", "Constraint" };
		private static readonly string[]			_routineTypes	= { "Function", "Procedure", "Trigger", "Event" };

		public MySqlObjectFindProvider(IIocContainer container)
		{
			// The select pattern ends in LIMIT 500, which caps each query built from it at 500
			// rows.
			this.selectClausePattern = "SELECT * FROM {0} {1} LIMIT 500";
			// nameConverter does all identifier and string quoting in this class, so it must be
			// resolved before any search runs.
			this.nameConverter = container.Resolve<ISchemaObjectNameConverter>();
		}

		// returns the list of available database object types
		public override List<string> GetSearchObjectTypes(ObjectSearchMode mode)
		{
			// The list depends on the mode. Name mode gives Table, View, Function, Procedure,
			// Trigger and Event. DataAndDefinition mode adds Column, Index and Constraint, plus
			// Udf when the server supports it. Every other mode gives only Table and View.
			List<string> list = new List<string>();

			list.AddRange(_tableTypes);

			if (mode == ObjectSearchMode.DataAndDefinition ||
				mode == ObjectSearchMode.Name)
			{
				list.AddRange(_routineTypes);
			}

			if (mode == ObjectSearchMode.DataAndDefinition)
			{
				list.AddRange(_tableMembers);

				// This null check on ConnectionSupport lets the list be built before a connection
				// exists; without one, Udf is simply left out.
				if (ConnectionSupport != null && ConnectionSupport.ServerInformation.IsPropertySupported("Udf"))
				{
					list.Add("Udf");
				}
			}

			return list;
		}

		// returns an enumeration of tables with views and tables without views
		public override bool GetObjectsForDataSearch(string database, IAsyncOperation asyncCallback,
			out IEnumerable<string> tables, out IEnumerable<string> tablesWithoutViews)
		{
			// this overload of GetTableNames is used twice: from here and from the overload without a callback
			tables = GetTableNames(database, true, true, asyncCallback).Select(t => t.Value);

			// The second call passes views=false, so this sequence holds base tables only.
			// GetTableNames fills its list eagerly, so both queries run here and not when the
			// sequences are enumerated. The method always returns true.
			tablesWithoutViews = GetTableNames(database, true, false, asyncCallback).Select(t => t.Value);

			return true;
		}

		public override string[] GetAvailableDatabases()
		{
			// The connection is opened before the database names are read, because
			// GetDatabaseNames queries the server.
			ConnectionSupport.Open();

			return ConnectionSupport.GetDatabaseNames(false);
		}

		public override string GetTypeGroupName(string typeName)
		{
			// Every object type is placed in one shared group.
			return "General";
		}

		// returns an sql for table's scheme
		protected override string GetSchemaTableQuery(string tableName)
		{
			// LIMIT 0 returns no rows, only the result's column metadata. That is enough to read
			// the table's schema.
			return string.Format(
				CultureInfo.InvariantCulture,
				"SELECT * FROM {0} LIMIT {1}",
				tableName, "0");
		}

		// do the database object search
		protected override void SearchOperation()
		{
			// The shared base setup runs before any MySQL-specific query is issued.
			base.SearchOperation();

			StringBuilder builder = new StringBuilder("{0} LIKE ");

			if (FindOptions.MatchCase)
				builder.Append("binary ");

			builder.Append("'")
				.Append(dataSearchPatternConverted)
				.Append("'");

			if (operation.SearchMode != ObjectSearchMode.Definition)
			{
				// Columns, indexes and constraints are looked up table by table. Each
				// findGenerator call below also requires DataAndDefinition mode.
				if (FindTypes.Contains(_tableMembers[0]) ||
					FindTypes.Contains(_tableMembers[1]) ||
					FindTypes.Contains(_tableMembers[2]))
				{
					foreach (string ownerObject in OwnerObjects)
					{
						if (operation.CancelRequested) return;
						// Passing true for both tables and views makes GetTableNames use the
						// combined information_schema query on servers that support it.
						foreach (KeyValuePair<string, string> fullObjectName in GetTableNames(ownerObject, true, true))
						{
							if (operation.CancelRequested) return;

							// The schema and table names are quoted and joined as schema.table.
							// This text replaces {0} in "SHOW INDEX FROM {0}"; on servers with
							// information_schema, the columns query uses the raw Key and Value
							// instead.
							string schema = nameConverter.Validate(fullObjectName.Key, ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree);
							string fullName = string.Format("{0}.{1}", schema, nameConverter.Validate(fullObjectName.Value, ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree));

							if (FindTypes.Contains(_tableMembers[0]) && operation.SearchMode == ObjectSearchMode.DataAndDefinition)
							{
								// findGenerator recognises the columns query only by comparing
								// text with GetColumnsSqlText(…, false, false). The arguments here
								// must therefore stay identical to the ones it uses.
								findGenerator(fullObjectName, fullName,
									MySqlMetaDataSql.GetColumnsSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation, false, false)
								);
							}

							if (operation.CancelRequested) return;

							// Indexes and constraints both come from one SHOW INDEX query.
							// findGenerator sorts the PRIMARY key into Constraint results and
							// every other key into Index or UniqueKey results.
							if (FindTypes.Contains(_tableMembers[1]) || FindTypes.Contains(_tableMembers[2])
							)
							{
								if (operation.SearchMode == ObjectSearchMode.DataAndDefinition)
									findGenerator(fullObjectName, fullName, "SHOW INDEX FROM {0}");
							}
						}
					}
				}
			}

			if (operation.SearchMode == ObjectSearchMode.DataAndDefinition)
			{
				foreach (string ownerObject in OwnerObjects)
				{
					if (operation.CancelRequested) return;
					if (FindTypes.Contains(_tableTypes[0]) || FindTypes.Contains(_tableTypes[1]))
					{
						string sql = string.Empty;
						string name = string.Empty;

						if (ConnectionSupport.ServerInformation.IsPropertySupported("SupportsInformationSchema"))
						{
							// Inside this branch at least one of Table and View is requested, so
							// equality means both are. One query then returns every name with an
							// object_type column that findGenerator uses to tell tables from
							// views.
							if (FindTypes.Contains(_tableTypes[0]) == FindTypes.Contains(_tableTypes[1]))
							{
								sql = "SELECT t.table_name, CASE t.table_type WHEN 'VIEW' THEN 'VIEW' WHEN 'BASE TABLE' THEN 'TABLE' WHEN 'SYSTEM VIEW' THEN 'TABLE' WHEN 'TEMPORARY' THEN 'TABLE' ELSE IF(t.create_options IS NULL, 'VIEW', 'TABLE') END AS object_type FROM information_schema.tables AS t WHERE LOWER(t.table_schema) = LOWER('{0}') ORDER BY t.table_name";
							}
							else if (FindTypes.Contains(_tableTypes[0]))
							{
								sql = MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation);
							}
							else
							{
								sql = MySqlMetaDataSql.GetViewsSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation);
							}

							// On information_schema servers the schema name goes inside a quoted
							// string literal, so it is quoted as a string. Older servers take it
							// as an identifier through Validate.
							name = nameConverter.DoubleStringQuote(ownerObject);
						}
						else
						{
							sql = MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation);
							name = nameConverter.Validate(ownerObject, ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree);
						}

						// Schema-level objects have no parent table, so Value is empty and
						// findGenerator files each result under Key, the owner database.
						findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty), name, sql);
					}

					if (operation.CancelRequested) return;
		
					// Foreign keys are read from key_column_usage rows that have a referenced
					// schema. This only happens when the server version number is at least 50030.
					if (FindTypes.Contains(_tableMembers[2]) &&
						ConnectionSupport.ServerInformation.ServerVersionNumber >= 50030)
					{
						findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty),
							nameConverter.DoubleStringQuote(ownerObject),
						"SELECT constraint_name, table_name FROM information_schema.key_column_usage WHERE constraint_schema = '{0}' AND referenced_table_schema IS NOT NULL");
					}

					// Procedure support gates the function, trigger and event queries as well as
					// procedures.
					if (ConnectionSupport.ServerInformation.IsPropertySupported("Procedure"))
					{
						if (FindTypes.Contains(_routineTypes[1]))
						{
							// Passing true to GetRoutinesSqlText selects procedures and false
							// selects functions. findGenerator maps the same two texts back to
							// "Procedure" and "Function".
							findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty),
								nameConverter.DoubleStringQuote(ownerObject),
								MySqlMetaDataSql.GetRoutinesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation, true));
						}

						if (operation.CancelRequested) return;

						if (FindTypes.Contains(_routineTypes[0]))
						{
							findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty),
								nameConverter.DoubleStringQuote(ownerObject),
								MySqlMetaDataSql.GetRoutinesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation, false));
						}

						if (operation.CancelRequested) return;

						if (ConnectionSupport.ServerInformation.IsPropertySupported("Trigger") &&
							FindTypes.Contains(_routineTypes[2]))
						{
							findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty),
								nameConverter.DoubleStringQuote(ownerObject),
								MySqlMetaDataSql.GetTriggersSqlText(MetaDataQueryType.Select, null));
						}

						if (operation.CancelRequested) return;

						if (ConnectionSupport.ServerInformation.IsPropertySupported("Event") &&
							FindTypes.Contains(_routineTypes[3]))
						{
							findGenerator(new KeyValuePair<string, string>(ownerObject, string.Empty),
								nameConverter.DoubleStringQuote(ownerObject),
								MySqlMetaDataSql.GetEventsSqlText(MetaDataQueryType.Select, null));
						}
					}
				}

				// UDFs are not tied to a database, so this query runs once after the owner loop,
				// with an empty owner and name.
				if (ConnectionSupport.ServerInformation.IsPropertySupported("Udf") &&
					FindTypes.Contains("Udf"))
				{
					findGenerator(new KeyValuePair<string, string>(string.Empty, string.Empty), string.Empty,
						MySqlMetaDataSql.GetUdfsSqlText(MetaDataQueryType.Select, null));
				}
			}
			else if (operation.SearchMode == ObjectSearchMode.Name)
			{
				if (FindTypes.Contains(_tableTypes[0]))
				{
					foreach (string ownerObject in OwnerObjects)
					{
						// Each owner database gets its own table query.
						FindObjectsByName(ownerObject, objectSearchPattern, dataSearchPattern, 
							_tableTypes[0]);
					}
				}

				if (ConnectionSupport.ServerInformation.IsPropertySupported("Procedure"))
				{
					// GetSchemaSearchString builds a condition over every owner. FindObjectsByName
					// appends it as a WHERE or AND clause, so one query covers all owners'
					// routines.
					string strSchemaOrDatabase = GetSchemaSearchString("routine_schema", OwnerObjects, nameConverter);

					// The View lookup sits inside the Procedure-support check, so views are
					// searched by name only on servers reporting that property.
					if (FindTypes.Contains(_tableTypes[1]))
					{
						foreach (string ownerObject in OwnerObjects)
						{
							FindObjectsByName(ownerObject, objectSearchPattern, dataSearchPattern,
								_tableTypes[1]);
						}
					}

					if (ConnectionSupport.ServerInformation.IsPropertySupported("Event")
						&& FindTypes.Contains(_routineTypes[3]))
					{
						// Events are filtered on event_Schema, so a condition is built for that
						// column.
						FindObjectsByName(GetSchemaSearchString("event_Schema", OwnerObjects, nameConverter), 
							objectSearchPattern, dataSearchPattern, 
							_routineTypes[3]);
					}

					if (FindTypes.Contains(_routineTypes[0]))
					{
						FindObjectsByName(strSchemaOrDatabase, objectSearchPattern, dataSearchPattern, 
							_routineTypes[0]);
					}

					if (FindTypes.Contains(_routineTypes[1]))
					{
						FindObjectsByName(strSchemaOrDatabase, objectSearchPattern, dataSearchPattern, 
							_routineTypes[1]);
					}

					if (FindTypes.Contains(_routineTypes[2]) &&
						ConnectionSupport.ServerInformation.IsPropertySupported("Trigger"))
					{
						// Triggers are filtered on event_object_schema. The shared variable is
						// reassigned only here, after the function and procedure calls have used
						// the routine_schema condition.
						strSchemaOrDatabase = GetSchemaSearchString("event_object_schema", OwnerObjects, nameConverter);
						FindObjectsByName(strSchemaOrDatabase, objectSearchPattern, dataSearchPattern, 
							_routineTypes[2]);
					}
	  			}

				if (FindTypes.Contains("Udf"))
				{
					foreach (string ownerObject in OwnerObjects)
					{
						// The UDF query ignores the owner, and FindObjectsByName files UDF rows
						// under the owner it is given. The same UDF list is therefore reported
						// once per owner.
						FindObjectsByName(ownerObject, objectSearchPattern, dataSearchPattern, 
							"Udf");
					}
				}
			}
			else if (operation.SearchMode == ObjectSearchMode.Definition)
			{
				if (FindTypes.Contains(_tableTypes[0]) ||
					FindTypes.Contains(_tableTypes[1]))
				{
					// In Definition mode the table and view data itself is scanned.
					SearchTableData();
				}
			}
		}

		protected override string GetSubCondition(int columnType)
		{
			// The numeric column type is turned into a MySQL type name so that BLOB variants can
			// be detected.
			string typeName = MySqlColumnType.GetTypeName(string.Empty, columnType);

			if (typeName == "BLOB" ||
				typeName == "MEDIUMBLOB" ||
				typeName == "LONGBLOB" ||
				typeName == "TINYBLOB")
			{
				// Binary BLOB data is cast to char so LIKE can compare it. When the case is
				// ignored, the column is wrapped in UPPER. For example, without MatchCase the
				// result is "CAST(UPPER({0}) AS char) LIKE '{1}'", where {0} is the column and {1}
				// the pattern.
				string col = FindOptions.MatchCase ? "{0}" : "UPPER({0})";

				return "CAST(" + col + " AS char) LIKE '{1}'";
			}
			else
				return base.GetSubCondition(columnType);
		}

		protected override bool CanFormatObjectText(IDbObject obj)
		{
			// On top of the base rules, triggers, events and views are never formatted.
			return base.CanFormatObjectText(obj) && obj.ObjectType != "Trigger" && obj.ObjectType != "Event" &&
				obj.ObjectType != "View";
		}

		private ICollection<KeyValuePair<string, string>> GetTableNames(string database, bool tables, bool views)
		{
			// This overload uses the running search operation as its cancellation source.
			return GetTableNames(database, tables, views, operation);
		}

		private ICollection<KeyValuePair<string, string>> GetTableNames(string database, bool tables, bool views, IAsyncOperation asyncCallback)
		{
			List<KeyValuePair<string, string>> tableNameList = new List<KeyValuePair<string, string>>();

			// When neither tables nor views are requested, an empty list is returned without
			// querying the server.
			if (tables == false && views == false)
				return tableNameList;

			bool supportsIS = ConnectionSupport.ServerInformation.IsPropertySupported("SupportsInformationSchema");

			string sql;

			if (supportsIS)
			{
				// Here tables == views means both are true. The combined query compares schema
				// names in lower case, so a database named "Shop" matches "shop".
				if (tables == views)
				{
					sql = string.Format(CultureInfo.InvariantCulture,
						"SELECT t.table_name, CASE t.table_type WHEN 'VIEW' THEN 'VIEW' WHEN 'BASE TABLE' THEN 'TABLE' WHEN 'SYSTEM VIEW' THEN 'TABLE' WHEN 'TEMPORARY' THEN 'TABLE' ELSE IF(t.create_options IS NULL, 'VIEW', 'TABLE') END AS object_type FROM information_schema.tables AS t WHERE LOWER(t.table_schema) = LOWER('{0}') ORDER BY t.table_name",
						nameConverter.DoubleStringQuote(database));
				}
				else
				{
					// The metadata templates receive three arguments: the quoted database, an
					// empty string and "''". string.Format ignores arguments that a template does
					// not reference.
					sql = string.Format(CultureInfo.InvariantCulture,
						tables ? MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation)
							: MySqlMetaDataSql.GetViewsSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation),
						nameConverter.DoubleStringQuote(database),
						string.Empty,
						"''");
				}
			}
			else
			{
				// Without information_schema only the tables query runs, whatever the views flag
				// says.
				sql = string.Format(CultureInfo.InvariantCulture,
					MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation),
					nameConverter.Validate(database, ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree));
			}

			// The reader is closed in the finally block, including when cancellation returns out
			// of the loop.
			QueryHelper.ExecuteReader(ConnectionSupport, sql, reader =>
			{
				try
				{

					while (reader.Read())
					{
						// The key is the requested database, not a value read from the row.
						// Information_schema results are read by the TABLE_NAME column name, while
						// older results are read from column 0 through the helper.
						tableNameList.Add(new KeyValuePair<string, string>(database, supportsIS ? reader.GetString(reader.GetOrdinal("TABLE_NAME")) : MySqlDbObjectUtils.GetStringFromReader(reader, 0, ConnectionSupport)));

						// Cancelling stops reading after the current row, and the names read so
						// far are still returned.
						if (asyncCallback.CancelRequested)
							return;
					}
				}
				finally
				{
					if (reader != null)
						reader.Close();
				}
			});

			return tableNameList;
		}

		/// <summary>
		/// Runs one unformatted SQL template, matches each returned name and reports matches. The
		/// result type comes from comparing sql against the known template texts, so callers must
		/// pass the exact template, and name must be the text that replaces {0}.
		/// </summary>
		private void findGenerator(KeyValuePair<string, string> fullObjectName, string name, string sql)
		{
			IServerInformation serverInfo = ConnectionSupport.ServerInformation;

			bool supportsIS = serverInfo.IsPropertySupported("SupportsInformationSchema");
			// The columns query is recognised by string equality with the same template that
			// SearchOperation passes in.
			bool hasColumns = sql == MySqlMetaDataSql.GetColumnsSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation, false, false);
			// MySql 4.0 does not support INFORMATION_SCHEMA
			IDataReader reader = null;

			try
			{
				try
				{

					// On information_schema servers the columns template takes the schema as {0}
					// and the table as {1}. Every other template takes only name.
					if (supportsIS && hasColumns)
					{
						reader = QueryHelper.ExecuteReader(
							operation.Command,
							string.Format(CultureInfo.InvariantCulture, sql,
							nameConverter.DoubleStringQuote(fullObjectName.Key),
							nameConverter.DoubleStringQuote(fullObjectName.Value)),
							serverInfo);
					}
					else
					{
						reader = QueryHelper.ExecuteReader(
							operation.Command,
							string.Format(CultureInfo.InvariantCulture, sql, name),
							serverInfo);
					}
				}
				catch (Exception e)
				{
					// Fatal connection errors propagate. Any other failure ends this query with no
					// results, so the search moves on to the next query.
					if (ConnectionSupport.IsFatalError(e))
						throw;

					return;
				}

				if (operation.CancelRequested)
					return;

				// SHOW INDEX returns Non_unique in column 1 and Key_name in column 2. A Non_unique
				// value of "0" marks a unique index.
				bool unique = false;
				while (reader.Read())
				{
					if (operation.CancelRequested)
						return;

					string itemName;

					if (hasColumns)
						// MySQL 4.0 does not support schemas
						itemName = supportsIS ? reader.GetString(0) : MySqlDbObjectUtils.GetStringFromReader(reader, 0, ConnectionSupport);
					else
						if (sql == "SHOW INDEX FROM {0}")
					{
						itemName = MySqlDbObjectUtils.GetStringFromReader(
							reader, 2, ConnectionSupport);

						unique = reader.GetValue(1).ToString() == "0";
					}
					else if (supportsIS &&
								(sql == MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, serverInfo) ||
								sql == MySqlMetaDataSql.GetViewsSqlText(MetaDataQueryType.Select, serverInfo) ||
								sql == "SELECT t.table_name, CASE t.table_type WHEN 'VIEW' THEN 'VIEW' WHEN 'BASE TABLE' THEN 'TABLE' WHEN 'SYSTEM VIEW' THEN 'TABLE' WHEN 'TEMPORARY' THEN 'TABLE' ELSE IF(t.create_options IS NULL, 'VIEW', 'TABLE') END AS object_type FROM information_schema.tables AS t WHERE LOWER(t.table_schema) = LOWER('{0}') ORDER BY t.table_name")
								)
					{
						// Table and view queries on information_schema servers return the name in
						// the TABLE_NAME column, which is read by name.
						itemName = reader.GetString(reader.GetOrdinal("TABLE_NAME"));
					}
					else
					{
						itemName = MySqlDbObjectUtils.GetStringFromReader(reader, 0, ConnectionSupport);
					}
						
					// The status bar shows every name as it is checked, then shows it again with
					// true once it matches.
					operation.StatusBarText(fullObjectName.Key, itemName, false);

					// The ignore-case flag is the inverse of MatchCase.
					if (base.IsMatch(itemName, dataSearchPattern, !FindOptions.MatchCase))
					{
						operation.StatusBarText(fullObjectName.Key, itemName, true);

						// The first branch whose template equals sql decides the result type, so
						// the order of the tests below matters.
						string sqlTableText = MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, serverInfo);

						if (!supportsIS && sql == sqlTableText)
						{
							if (FindTypes.Contains("Table"))
								AddResult(fullObjectName.Key, null, null, itemName, "Table", 0, "");
						}
						else if (sql == sqlTableText)
						{
							if (FindTypes.Contains("Table"))
								AddResult(fullObjectName.Key, null, null, itemName, "Table", 0, "");
						}
						else if (serverInfo.IsPropertySupported("View")
							&& sql == MySqlMetaDataSql.GetViewsSqlText(MetaDataQueryType.Select, serverInfo))
						{
							if (FindTypes.Contains("View"))
								AddResult(fullObjectName.Key, null, null, itemName, "View", 0, "");
						}
						else if (sql == "SELECT t.table_name, CASE t.table_type WHEN 'VIEW' THEN 'VIEW' WHEN 'BASE TABLE' THEN 'TABLE' WHEN 'SYSTEM VIEW' THEN 'TABLE' WHEN 'TEMPORARY' THEN 'TABLE' ELSE IF(t.create_options IS NULL, 'VIEW', 'TABLE') END AS object_type FROM information_schema.tables AS t WHERE LOWER(t.table_schema) = LOWER('{0}') ORDER BY t.table_name")
						{
							// In the combined query, the CASE expression yields 'TABLE' or 'VIEW',
							// and anything that is not TABLE is reported as a View.
							if (reader.GetString(reader.GetOrdinal("object_type")) == "TABLE")
							{
								if (FindTypes.Contains("Table"))
									AddResult(fullObjectName.Key, null, null, itemName, "Table", 0, "");
							}
							else
							{
								if (FindTypes.Contains("View"))
									AddResult(fullObjectName.Key, null, null, itemName, "View", 0, "");
							}

						}
						else if (serverInfo.IsPropertySupported("Procedure")
							&& sql == MySqlMetaDataSql.GetRoutinesSqlText(MetaDataQueryType.Select, serverInfo, true))
						{
							// The procedure, function, trigger, UDF and event branches do not
							// check FindTypes again; SearchOperation only issues these queries
							// when the type was requested.
							AddResult(fullObjectName.Key, null, null, itemName, "Procedure", 0, "");
						}
						else if (serverInfo.IsPropertySupported("Function")
							&& sql == MySqlMetaDataSql.GetRoutinesSqlText(MetaDataQueryType.Select, serverInfo, false))
						{
							AddResult(fullObjectName.Key, null, null, itemName, "Function", 0, "");
						}
						else if (serverInfo.IsPropertySupported("Trigger")
							&& sql == MySqlMetaDataSql.GetTriggersSqlText(MetaDataQueryType.Select, null))
						{
							AddResult(fullObjectName.Key, null, null, itemName, "Trigger", 0, "");
						}
						else if (sql == MySqlMetaDataSql.GetUdfsSqlText(MetaDataQueryType.Select, null))
						{
							AddResult(fullObjectName.Key, null, null, itemName, "Udf", 0, "");
						}
						else if (serverInfo.IsPropertySupported("Event")
							&& sql == MySqlMetaDataSql.GetEventsSqlText(MetaDataQueryType.Select, null))
						{
							AddResult(fullObjectName.Key, null, null, itemName, "Event", 0, "");
						}
						else if (hasColumns)
						{
							// Columns are reported with their table (Value) as the parent object.
							AddResult(fullObjectName.Key, fullObjectName.Value, null, itemName, "Column", 0, "");
						}
						else if (sql == "SHOW INDEX FROM {0}")
						{
							// this is a member of a table
							if (FindTypes.Contains("Index") && itemName != "PRIMARY")
								AddResult(fullObjectName.Key, fullObjectName.Value, "Table", itemName, unique ? "UniqueKey" : "Index", 0, "");
							// The PRIMARY key is reported as a Primary constraint only when
							// Constraint is requested. Other index names are reported only when
							// Index is requested.
							if (FindTypes.Contains("Constraint") && itemName == "PRIMARY")
								AddResult(fullObjectName.Key, fullObjectName.Value, "Table", itemName, "Primary", 0, "");
						}
						else if (sql == "SELECT constraint_name, table_name FROM information_schema.key_column_usage WHERE constraint_schema = '{0}' AND referenced_table_schema IS NOT NULL")
						{
							// For foreign keys the parent table is read from column 1, table_name,
							// of the key_column_usage row.
							AddResult(fullObjectName.Key, reader.GetString(1), "Table", itemName, "ForeignKey", 0, "");
						}

						if (operation.CancelRequested)
							return;
					}
				}
			}
			finally
			{
				// The reader is closed if it is still open, which also covers the early returns on
				// cancellation.
				if (reader != null && !reader.IsClosed)
					reader.Close();
			}
		}

		private void SearchTableData()
		{
			// Each entry is a string array of database, object name and type, for example {
			// "shop", "orders", "Table" }.
			ArrayList tableViews = new ArrayList();

			foreach (string ownerObject in OwnerObjects)
			{
				if (FindTypes.Contains(_tableTypes[0]))
				{
					CollectTablesAndViews(tableViews, ownerObject, true, false);
				}

				if (FindTypes.Contains(_tableTypes[1]))
				{
					CollectTablesAndViews(tableViews, ownerObject, false, true);
				}
			}

			for (int i = 0; i < tableViews.Count; i++)
			{
				if (operation.CancelRequested) return;

				string[] fields = (string[])tableViews[i];

				// The array's positions map to the DbObjectInfo arguments: database, object name
				// and type.
				DbObjectInfo info = new DbObjectInfo(fields[0], null, fields[1], fields[2], null, null, nameConverter);
				base.LookForData(info);
			}
		}

		private void CollectTablesAndViews(ArrayList list, string database, bool tables, bool views)
		{
			// Each call collects exactly one kind, so the type label chosen below is unambiguous.
			if (tables == views)
				throw new ArgumentException("Exactly one of tables and views must be requested.");

			string type = tables ? _tableTypes[0] : _tableTypes[1];
			bool filter = false;

			// A non-empty FindObjects acts as an allow-list. If it has no entry for this type,
			// nothing is added; otherwise only names listed as "database.name" are kept. For
			// example, a Table entry holding "shop.orders" keeps only orders from shop.
			if (FindObjects != null && FindObjects.Count > 0)
			{
				if (!FindObjects.ContainsKey(type))
					return;

				filter = true;
			}

			foreach (KeyValuePair<string, string> table in GetTableNames(database, tables, views))
			{
				if (operation.CancelRequested) return;

				if (filter)
				{
					if (!FindObjects[type].Contains(string.Format("{0}.{1}", database, table.Value)))
						continue;
				}

				list.Add(new string[] { database, table.Value, type });
			}

			return;
		}

		/// <summary>
		/// The meaning of schemaname depends on type. For Table, View and Udf it is a database
		/// name. For Trigger, Procedure, Function and Event it is a condition fragment. For Primary
		/// and Index it is a table name placed in SHOW INDEX.
		/// </summary>
		private void FindObjectsByName(string schemaname, string condition, string condData, string type)
		{
			if (operation.CancelRequested)
				return;

			IDataReader reader = null;

			string sql = null;
			string itemName = string.Empty;
			string[] names = new string[1];

			bool supportsIS = ConnectionSupport.ServerInformation.IsPropertySupported("SupportsInformationSchema");

			switch (type)
			{
				case "Table":
				{
					sql = MySqlMetaDataSql.GetTablesSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation);
					if (supportsIS)
						sql = string.Format(CultureInfo.InvariantCulture, sql, nameConverter.DoubleStringQuote(schemaname));
					else
						sql = string.Format(CultureInfo.InvariantCulture, sql, nameConverter.Validate(schemaname, ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree));
					break;
				}

				case "View":
				{
					if (supportsIS)
					{
						sql = MySqlMetaDataSql.GetViewsSqlText(MetaDataQueryType.Select, ConnectionSupport.ServerInformation);
						sql = string.Format(CultureInfo.InvariantCulture, sql, nameConverter.DoubleStringQuote(schemaname));
					}
					break;
				}
				case "Trigger":
				{
					// An empty condition leaves the query unfiltered, so triggers from every
					// schema are returned.
					sql = string.Format(CultureInfo.InvariantCulture, "SELECT event_object_schema, trigger_name FROM information_schema.triggers {0}", string.IsNullOrEmpty(schemaname) ? "" : " WHERE " + schemaname);
					break;
				}

				case "Procedure":
				{
					sql = string.Format(CultureInfo.InvariantCulture, "SELECT routine_schema, routine_name FROM information_schema.routines WHERE routine_type = 'PROCEDURE' {0}", string.IsNullOrEmpty(schemaname) ? "" : " AND " + schemaname);
					break;
				}

				case "Function":
				{
					sql = string.Format(CultureInfo.InvariantCulture, "SELECT routine_schema, routine_name FROM information_schema.routines WHERE routine_type = 'FUNCTION' {0}", string.IsNullOrEmpty(schemaname) ? "" : " AND " + schemaname);
					break;
				}

				case "Event":
				{
					sql = string.Format(CultureInfo.InvariantCulture, "SELECT event_schema, event_name FROM information_schema.events {0} ORDER BY event_name", string.IsNullOrEmpty(schemaname) ? "" : " WHERE " + schemaname);
					break;
				}

				case "Primary":
				{
					sql = string.Format(CultureInfo.InvariantCulture, "SHOW INDEX FROM {0}", schemaname);
					break;
				}

				case "Index":
				{
					sql = string.Format(CultureInfo.InvariantCulture, "SHOW INDEX FROM {0}", schemaname);
					break;
				}

				case "Udf":
				{
					sql = MySqlMetaDataSql.GetUdfsSqlText(MetaDataQueryType.Select, null);
					break;
				}

				default:
				{
					// Any type string not listed above throws.
					throw new Exception("Undefined type");
				}
			}

			List<DbObjectInfo> list = new List<DbObjectInfo>();

			try
			{
				reader = QueryHelper.ExecuteReader(operation.Command, sql, ConnectionSupport.ServerInformation);

				if (operation.CancelRequested)
					return;

				while (reader.Read())
				{
					if (operation.CancelRequested)
						return;

					if (type == "Table" || type == "View" ||
						type == "Primary" || type == "Index" ||
						type == "Column"
					)
					{
						// SHOW INDEX rows carry the key name in column 2. Table and view queries
						// carry the name in column 0.
						if (type == "Index" || type == "Primary")
						{
							names[0] = MySqlDbObjectUtils.GetStringFromReader(
								reader, 2, ConnectionSupport);
						}
						else
							names[0] = supportsIS ? reader.GetString(0) : MySqlDbObjectUtils.GetStringFromReader(
							reader, 0, ConnectionSupport);

						if (type == "Index" || type == "Primary")
						{
							// if type is Primary, hide other indexes
							// if type is Index, hide primary key
							if (names[0] == "PRIMARY")
							{
								if (type == "Index")
									continue;
							}
							else if (type == "Primary")
								continue;
						}
					}
					else
					{
						// UDF rows have no schema of their own, so they are filed under the owner
						// passed in.
						if (type == "Udf" || type == "Column")
						{
							// members of udf's don't need an explicit owner
							itemName = schemaname;
						}
						else
						{
							// Trigger, routine and event queries select the schema first and the
							// name second, so itemName takes column 0 and the object name is read
							// from column 1.
							itemName = supportsIS ? reader.GetString(0) : MySqlDbObjectUtils.GetStringFromReader(
								reader, 0, ConnectionSupport);
						}

						if (!supportsIS && type == "Column")
						{
							names[0] = MySqlDbObjectUtils.GetStringFromReader(reader, 0, ConnectionSupport);
						}
						else
							names[0] = reader.GetString((type == "Column" || type == "Udf") ? 0 : 1);
					}

					// The condition is applied as a regular expression, case-insensitive unless
					// MatchCase is set.
					if (Regex.Match(names[0], condition, FindOptions.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase).Success)
					{
						// itemName stays empty for the Table, View, Index and Primary paths, so
						// their schema falls back to schemaname. For example, a table query for
						// "shop" files its tables under "shop".
						list.Add(new DbObjectInfo(
							String.IsNullOrEmpty(itemName) ? schemaname : itemName, string.Empty, // schema
							names[0],// object name
							type,// type
							string.Empty, string.Empty, // name and type of parent object, not used
							nameConverter));
					}
				}
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}

			// The matches go to the full-text step only after the reader is closed. A cancellation
			// return inside the loop skips this step.
			base.FullTextSearch(list);
		}
	}
}
