/*
 * Holds fixed GUID identifiers for modules and stores, plus a set of characters for file names.
 * Every field is static readonly, so each value is created once and shared by all callers.
 */
using System;

internal static class StorageConstants
{
	
	public static readonly System.Guid ModuleIdMySqlProvider = new Guid("B593D99D-094E-4BFE-BE32-A52744872D82");
	
	public static readonly System.Guid SessionStoreId = new Guid("59F90733-4D68-4FDF-82A7-F0FCBF5460AA");
	
	public static readonly System.Guid BackupStoreId = new Guid("3586CC08-AEB7-47F4-A38F-1700741266F6");
	
	public static readonly System.Guid ArchiveStoreId = new Guid("70757275-CE70-4acb-98ED-AD619495A3A6");
	
	public static readonly System.Guid TempStoreId = new Guid("90071D12-8D60-4d1a-A8F3-19D8E0FF4FA4");
	
	public static readonly System.Guid ModuleIdMySqlCompare = new Guid("1252D87D-4EB5-4a30-B21D-967635724347");
	
	public static readonly System.Guid ModuleIdShell = new Guid("011FC400-086D-48E2-A9C1-C015EA7FD660");
	
	public static readonly System.Guid CacheStoreId = new Guid("87A1D022-9A78-4341-A418-5832CAFB12AD");
    
    /// <summary>
    /// Holds nine characters: backslash, pipe, slash, colon, asterisk, question mark, double quote
    /// and both angle brackets; control characters are not in the set.
    /// </summary>
    public static readonly char[] InvalidFileNameChars = new char[] { '\\', '|', '/', ':', '*', '?', '\"', '<', '>' };
}
