/*
 * Holds the string constants shared across the MySQL provider: GUID strings for the product and
 * providers, keys for connection and object properties, object and catalog names, option groups
 * and option keys, command and wizard identifiers, and provider display names. The class has no
 * state and no methods. Every member is a compile-time const, so its text is copied into each use
 * at build time. Several values must agree with literals written elsewhere. MySqlOptions selects
 * the option group that the app module builds, and ShowProductTourOnStart names that group's
 * persisted field.
 */
namespace Devart.DbForge.MySql
{
	using System;

	using Devart.DbForge.Utils;
	
	/// <summary>
	/// MySQL Config constants
	/// </summary>
	internal static class MySqlConfigRes
	{
		public const string MySqlDatabaseType = "MySQL";
		/// <summary>
		/// This value and mySqlProviderGuid carry the same GUID text as the GuidAttribute on
		/// AppMySqlProviderModule, so changing one without the others makes them stop matching.
		/// </summary>
		public const string MySqlProductId = "59F90733-4D68-4FDF-82A7-F0FCBF5460AA";

		public const string mySqlProviderGuid = "59F90733-4D68-4FDF-82A7-F0FCBF5460AA";
		/// <summary>
		/// These are kept as strings rather than Guid values, so any string-equality comparison
		/// against them depends on exact casing and hyphen layout.
		/// </summary>
		public const string GeneralProviderGuid = "3586CC08-AEB7-47F4-A38F-1700741266F6";
		public const string LightningProviderGuid = "27E63A0F-08B9-4444-B80E-9755319981B2";

		#region Root folders
		public const string Databases = "Databases";
		#endregion

		#region Object properties
		/// <summary>
		/// Each key's value is its constant name without the PropertyName suffix; for example,
		/// SupportsGrantPropertyName holds "SupportsGrant". ResultPropertyName is the one
		/// exception, holding "(Result)" in parentheses.
		/// </summary>
		public const string ResultPropertyName = "(Result)";
		public const string SupportsInformationSchemaPropertyName = "SupportsInformationSchema";
		public const string SupportsDefaultCollationColumnPropertyName = "SupportsDefaultCollationColumn";
		public const string SupportsRenameDatabasePropertyName = "SupportsRenameDatabase";
		public const string SupportsViewDefinerClausePropertyName = "SupportsViewDefinerClause";
		public const string SupportsViewAlgorithmPropertyName = "SupportsViewAlgorithm";
		public const string SupportsProcedureDefinerClausePropertyName = "SupportsProcedureDefinerClause";
		public const string SupportsTriggerDefinerClausePropertyName = "SupportsTriggerDefinerClause";
		public const string SupportsEventDefinerClausePropertyName = "SupportsEventDefinerClause";
		public const string SupportsColumnCommentsPropertyName = "SupportsColumnComments";
		public const string SupportsCharsetsPropertyName = "SupportsCharsets";
		public const string SupportsCollationPropertyName = "SupportsCollation";
		public const string SupportsColumnNotNullPropertyName = "SupportsColumnNotNull";
		public const string SupportsInsertMethodPropertyName = "SupportsInsertMethod";
		public const string SupportsGeometryPropertyName = "SupportsGeometry";
		public const string SupportsRowFormatCompactPropertyName = "SupportsRowFormatCompact";
		public const string SupportsTableOptionEngineNamePropertyName = "SupportsTableOptionEngineName";
		public const string SupportsTableOptionEngineNameMemoryPropertyName = "SupportsTableOptionEngineNameMemory";
		public const string SupportsTableOptionTypePropertyName = "SupportsTableOptionType";
		public const string SupportsTableOptionEnginePropertyName = "SupportsTableOptionEngine";
		public const string SupportsTableOptionInsertMethodPropertyName = "SupportsTableOptionInsertMethod";
		public const string CreateTableBitPropertyName = "CreateTableBit";
		public const string CreateTableBoolPropertyName = "CreateTableBool";
		public const string CreateTableBinaryPropertyName = "CreateTableBinary";
		public const string CreateTableNVarCharPropertyName = "CreateTableNVarChar";
		public const string CreateTableGeometryPropertyName = "CreateTableGeometry";
		public const string CreateTableTimestampPropertyName = "CreateTableTimestamp";
		public const string CreateTableCommentPropertyName = "CreateTableComment";
		public const string CreateTableUsingPropertyName = "CreateTableUsing";
		public const string CreateTableKeyblockSizePropertyName = "CreateTableKeyblockSize";
		public const string CreateTableForeignKeyPropertyName = "CreateTableForeignKey";
		public const string SupportsRoutinePrivilegesPropertyName = "SupportsRoutinePrivileges";
		public const string SupportsDatabasePrivilegesPropertyName = "SupportsDatabasePrivileges";
		public const string SupportsCreateUserPropertyName = "SupportsCreateUser";
		public const string SupportsDropUserPropertyName = "SupportsDropUser";
		public const string SupportsRenameUserPropertyName = "SupportsRenameUser";
		public const string SupportsUserAuthenticationPropertyName = "SupportsUserAuthentication";
		public const string SupportsGrantPropertyName = "SupportsGrant";
		public const string SupportsShowPrivilegesPropertyName = "SupportsShowPrivileges";
		public const string SupportsShowGlobalVariablesPropertyName = "SupportsShowGlobalVariables";
		public const string SupportsShowGlobalStatusPropertyName = "SupportsShowGlobalStatus";
		public const string ShowVariablesPropertyName = "ShowVariables";
		public const string ShowStatusPropertyName = "ShowStatus";
		public const string SupportsShowEnginesPropertyName = "SupportsShowEngines";
		public const string SupportsRenameSchemaPropertyName = "SupportsRenameSchema";
		public const string SupportsKillQueryPropertyName = "SupportsKillQuery";
		public const string SupportsGrantOptionsMaxUserConnectionsPropertyName = "SupportsGrantOptionsMaxUserConnections";
		public const string SupportsColumnAfterPropertyName = "SupportsColumnAfter";
		public const string SupportsGrantRoutineTypeColumnPropertyName = "SupportsGrantRoutineTypeColumn";
		public const string SupportsUserQuotaPropertyName = "SupportsUserQuota";
		public const string SupportsRenameViewPropertyName = "SupportsRenameView";
		public const string SupportsTableInnoDbDefaultRowFormatRedundantPropertyName = "SupportsTableInnoDbDefaultRowFormatRedundant";
		public const string SupportsIndexeHashPropertyName = "SupportsIndexeHash";
		public const string SupportsColumnStoragePropertyName = "SupportsColumnStorage";
		public const string SupportsColumnStorageReadingPropertyName = "SupportsColumnStorageReading";
		public const string SupportsBitLiteralSyntaxPropertyName = "SupportsBitLiteralSyntax";
		public const string SupportsTextBlobBinaryPropertyName = "SupportsTextBlobBinary";
		public const string SupportsSelectPrivilegePropertyName = "SupportsSelectPrivilege";
		public const string DefaultTableStoragePropertyName = "DefaultTableStorage";
		public const string LowerCaseTableNamesPropertyName = "LowerCaseTableNames";
		public const string CharsetByCollationPropertyName = "CharsetByCollation";
		public const string SystemPrivilegesPropertyName = "SystemPrivileges";
		public const string DatabasePrivilegesPropertyName = "DatabasePrivileges";
		public const string ResolveCharsetNamePropertyName = "ResolveCharsetName";
		public const string CharsetsPropertyName = "Charsets";
		public const string CollationsPropertyName = "Collations";
		public const string DefaultCharsetPropertyName = "DefaultCharset";
		public const string DefaultCollationPropertyName = "DefaultCollation";
		public const string StorageEnginesPropertyName = "StorageEngines";
		public const string IsEmbeddedPropertyName = "IsEmbedded";
		public const string CurrentUserPropertyName = "CurrentUser";
		#endregion

		#region Object names
		/// <summary>
		/// Object names are lowercase, unlike the capitalized type words the app module turns into
		/// commands, so "table" here does not match the "Table" in "CmdNewTable" without a case
		/// conversion.
		/// </summary>
		public const string Table = "table";
		public const string View = "view";
		public const string Procedure = "procedure";
		public const string Function = "function";
		public const string Trigger = "trigger";
		public const string Udf = "udf";
		#endregion

		#region Catalogs
		/// <summary>
		/// Database and Event sit under catalogs rather than object names, even though the app
		/// module lists Event with the other creatable object types.
		/// </summary>
		public const string Database = "database";
		public const string Event = "event";
		#endregion

		#region ApplyChangesMode
		public const string ApplyChangesModeMerge = "Merge";
		public const string ApplyChangesModeMinimal = "Minimal";
		#endregion


		public const string Options = "Options";

		/// <summary>
		/// This literal repeats the text of ApplyChangesModeMerge instead of referring to that
		/// constant, so editing that mode's text alone leaves a default that matches neither mode.
		/// </summary>
		public const string ApplyChangesModeDefault = "Merge";

		
		public const string Table_Options = "AA5E492F-FF34-4f23-80DC-672C0180A5E6";
		public const string DeployEngine_Option = "DeployEngine";
		
		public const string Maintenance = "Maintenance";
		public const string Flush = "Flush";

		public const string Variables = "Variables";
		
		public const string Services = "Services";
		
		/// <summary>
		/// These are two distinct keys with different text, and neither equals the "CmdNewDatabase"
		/// command name that the app module builds.
		/// </summary>
		public const string NewDatabase = "NewDatabase";
		public const string NewDatabaseNew = "NewDatabaseNew";
	
		public const string EnableEvent = "EnableEvent";
		public const string DatabaseEdit = "DatabaseEdit";
		public const string EventEdit = "EventEdit";
		public const string UdfEdit = "UdfEdit";

		public const string DatabaseNewMenu = "DatabaseNewMenu";
		public const string NewEvent = "NewEvent";
		public const string NewUdf = "NewUdf";

		/// <summary>
		/// This is the same text as the command the shell invokes and the bar control the app
		/// module adds; both of those call sites spell out the literal instead of using this
		/// constant.
		/// </summary>
		public const string ProductTour = "ProductTour";
		
		/// <summary>
		/// INFORMATION_SCHEMA is MySQL's metadata database name and CURRENT_USER its function for
		/// the account in use. CURRENT_USER is distinct from CurrentUserPropertyName, which holds
		/// "CurrentUser".
		/// </summary>
		public const string InformationSchema = "INFORMATION_SCHEMA";
		public const string CURRENT_USER = "CURRENT_USER";

		/// <summary>
		/// AppMySqlProviderModule.CreateOptionGroup compares ids against this value to build
		/// AppMySqlOptionGroup, and MySqlAppShell reads the tour flag from the group with this id,
		/// so both depend on the same text.
		/// </summary>
		public const string MySqlOptions = "MySqlOptions";

		public const string MySqlDdlWizard = "MySqlDdlWizard";
		public const string MySqlProjectWizard = "MySqlProjectWizard";
		public const string MySqlBackupWizard = "MySqlBackupWizard";
		public const string MySqlFormatting = "MySqlFormatting";

		/// <summary>
		/// Each option key's value equals its constant name, so the name can be read directly as
		/// the key text; the same holds for the NewLines, Group and maintenance keys below.
		/// </summary>
		public const string CurrentProvider = "CurrentProvider";
		public const string IncludeIfNotExists = "IncludeIfNotExists";
		public const string IncludeIfExists = "IncludeIfExists"; 
		public const string ExcludeDefiner = "ExcludeDefiner";
		public const string ResetTimestampToCurrentTimestamp = "ResetTimestampToCurrentTimestamp";
		public const string IncludeAdditional = "IncludeAdditional"; 
		public const string IncludeEngine = "IncludeEngine";
		public const string LockTables = "LockTables";
		public const string DisableForeignKeys = "DisableForeignKeys";
		public const string UseDelayedInsert = "UseDelayedInsert";
		public const string UseInsertMultipleRows = "UseInsertMultipleRows";
		public const string UseHexForBinary = "UseHexForBinary";
		public const string IncludeCreateDatabase = "IncludeCreateDatabase";
		public const string IncludeUseDatabase = "IncludeUseDatabase";
		
		public const string NewLinesLimitInSelect = "NewLinesLimitInSelect";
		public const string NewLinesIntoInInsertReplace = "NewLinesIntoInInsertReplace";
		public const string NewLinesValuesInInsertReplace = "NewLinesValuesInInsertReplace";
		public const string NewLinesSelectInInsertReplace = "NewLinesSelectInInsertReplace";
		public const string NewLinesSetInInsertReplace = "NewLinesSetInInsertReplace";
		public const string NewLinesOnDuplicateKeyInInsertReplace = "NewLinesOnDuplicateKeyInInsertReplace";
		public const string NewLinesLimitInUpdateDelete = "NewLinesLimitInUpdateDelete";
		public const string NewLinesUsingInUpdateDelete = "NewLinesUsingInUpdateDelete";
		public const string NewLinesWhereInHandler = "NewLinesWhereInHandler";
		
		/// <summary>
		/// This is the same text as the AppMySqlOptionGroup field and as the key MySqlAppShell
		/// passes to Options.GetValue. That call uses a literal, so renaming the field requires
		/// changing the literal as well as this constant.
		/// </summary>
		public const string ShowProductTourOnStart = "ShowProductTourOnStart";

		public const string GroupDatabasePrivileges = "GroupDatabasePrivileges";
		public const string GroupTablePrivileges = "GroupTablePrivileges";
		public const string GroupColumnPrivileges = "GroupColumnPrivileges";
		public const string GroupRoutinePrivileges = "GroupRoutinePrivileges";

		public const string TableMaintenanceWizard = "TableMaintenanceWizard";
		public const string PageTableMaintenanceCheck = "PageTableMaintenanceCheck";
		public const string PageTableMaintenanceMode = "PageTableMaintenanceMode";
		public const string PageTableMaintenanceRepair = "PageTableMaintenanceRepair";

		/// <summary>
		/// Unlike the identifier-like keys above, these names contain spaces and punctuation, so
		/// any match against them has to use the full text exactly.
		/// </summary>
		public const string dotNETProvider = "MySQLDirect .NET";
		public const string odbcProvider = "ODBC Data Provider";
		public const string odpProvider = "OLE DB Data Provider";
		public const string adoProvider = "MySQL ADO.Net Data Provider";

		/// <summary>
		/// This is a separate key from the CreateTable*PropertyName values above, all of which
		/// carry a further suffix such as Bit or Comment.
		/// </summary>
		public const string CreateTable = "CreateTable";
	}
}
