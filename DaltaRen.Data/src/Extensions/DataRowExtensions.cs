using System;
using System.Data;

namespace DaltaRen.Data.Extensions
{
    /// <summary>
    /// Typed reads of data row columns.
    /// </summary>
    public static class DataRowExtensions
    {
        /// <summary>
        /// The column at index as T, or defaultValue when it holds DBNull.
        /// </summary>
        public static T GetValue<T>(this DataRow row, int index, T defaultValue = default(T))
        {
            return DBNull.Value.Equals(row[index]) ? defaultValue : (T)row[index];
        }
    }
}
