// Stand-in for the shared database layer's MySQL object helpers: reads a value as text whatever its
// storage (binary values are decoded as UTF-8).
using System;
using System.Data;
using System.Text;
using Devart.DbForge.Interfaces;

namespace Devart.DbForge.DbObjects.MySql
{
    public static partial class MySqlDbObjectUtils
    {
        public static string GetStringFromReader(IDataReader reader, int ordinal, IConnectionSupport connectionSupport)
        {
            object value = reader.GetValue(ordinal);
            if (value == null || value is DBNull)
                return null;
            return value is byte[] bytes ? Encoding.UTF8.GetString(bytes) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
