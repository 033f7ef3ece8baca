using System;
using System.Data;

namespace TransClient.Domain
{
    /// <summary>
    /// Base of the typed tables of Einstellungen and TransferDataSet: the columns are given by
    /// name and type, and NewRow hands out the table's own row type.
    /// </summary>
    public abstract class TypedDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> _createRow;

        protected TypedDataTable(string tableName, Func<DataRowBuilder, TRow> createRow, params (string Name, Type Type)[] columns)
        {
            TableName = tableName;
            _createRow = createRow;
            foreach (var column in columns)
            {
                Columns.Add(column.Name, column.Type);
            }
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return _createRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>
        /// Adds a row made of the values in column order.
        /// </summary>
        protected TRow AddRowOfValues(params object[] values)
        {
            var row = (TRow)NewRow();
            row.ItemArray = values;
            Rows.Add(row);
            return row;
        }
    }

    /// <summary>
    /// Base of the typed rows. A string column without a value reads as an empty string; any other
    /// column without a value throws StrongTypingException, as the Is...Null methods tell first.
    /// </summary>
    public abstract class TypedDataRow : DataRow
    {
        protected TypedDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected string GetText(string column)
        {
            return IsNull(column) ? string.Empty : (string)this[column];
        }

        protected T GetValue<T>(string column)
        {
            if (IsNull(column))
            {
                throw new StrongTypingException("Die Spalte " + column + " der Tabelle " + Table.TableName + " ist leer.", null);
            }

            return (T)this[column];
        }

        protected void SetValue(string column, object value)
        {
            this[column] = value ?? DBNull.Value;
        }
    }
}
