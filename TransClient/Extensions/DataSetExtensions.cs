/*
 * Turns the rows of a DataTable into typed arrays, taken either from the whole Rows collection or
 * from the result of Select with an optional filter and sort.
 */
using System.Data;
using System.Linq;

namespace TransClient.Extensions
{
    public static class DataSetExtensions
    {
        /// <summary>
        /// Cast throws InvalidCastException if any row is not a T. ToArray copies the references,
        /// so rows added to or removed from the table later do not change the array.
        /// </summary>
        public static T[] Rows<T>(this DataTable source) where T : DataRow
        {
            return source.Rows.Cast<T>().ToArray();
        }

        /// <summary>
        /// The same for a typed table, whose row type needs no type argument.
        /// </summary>
        public static T[] Rows<T>(this TypedTableBase<T> source) where T : DataRow
        {
            return source.Rows.Cast<T>().ToArray();
        }

        /// <summary>
        /// Unlike Rows, Select without a row-state argument returns only current rows, so rows
        /// marked deleted but not yet accepted are left out.
        /// </summary>
        public static T[] Select<T>(this DataTable source) where T : DataRow
        {
            return source.Select().Cast<T>().ToArray();
        }

        public static T[] Select<T>(this DataTable source, string filterExpression) where T : DataRow
        {
            return source.Select(filterExpression).Cast<T>().ToArray();
        }

        public static T[] Select<T>(this DataTable source, string filterExpression, string sort) where T : DataRow
        {
            return source.Select(filterExpression, sort).Cast<T>().ToArray();
        }
    }
}
