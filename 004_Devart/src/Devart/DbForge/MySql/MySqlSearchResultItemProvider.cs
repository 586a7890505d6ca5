/*
 * Supplies MySQL-specific handling of search result columns: the databases column key gets a
 * localized caption, the schema column is kept out of binding, and every other key passes through
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.DbForge.DbObjects.MySql;
using Devart.DbForge.Definitions;

namespace Devart.DbForge.MySql
{
	public class MySqlSearchResultItemProvider : ISearchResultItemProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPropertyDisplayName(string name)
		{
			if (name.Equals("SqlSearchColumnDatabases"))
				return SqlSearchSR.Databases;
			return name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBindableProperty(string name)
		{
			// Only the exact schema column key returns false, so every other column, including
			// unknown keys, stays bindable.
			return !name.Equals("SqlSearchColumnSchema");
		}

		public string DatabasesCaptionText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return SqlSearchSR.Databases; }
		}
	}
}
