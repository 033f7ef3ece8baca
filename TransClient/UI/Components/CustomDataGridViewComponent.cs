using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TransClient.UI.Components
{
    /// <summary>
    /// The grid of a tenant's file types; the container disposes it with the control holding it.
    /// It mends two faults of Mono's grid: the grid's own AddNew for its new-entry row enters the
    /// row twice, stores an empty row and loses the values typed into the row, and RowLeave and
    /// RowEnter are raised even when the current cell stays in its row.
    /// </summary>
    public class CustomDataGridViewComponent : DataGridView
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private DataRow _addedRow;
        private object[] _addedValues;
        private int _rowBefore = -1;
        private int _rowAfter = -1;

        public CustomDataGridViewComponent(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Mono raises this when the current cell enters the new-entry row. In place of Mono's
        /// AddNew, a row with the columns' default values is added to the list once the move is
        /// over, and the grid reads the list anew; the row is removed again if it is left unchanged.
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (!IsMono)
            {
                base.OnUserAddedRow(e);
                return;
            }

            BeginInvoke(new Action(AddRow));
        }

        private void AddRow()
        {
            // Only the user enters the row with the focus in the grid; moves made while the lists
            // change elsewhere add nothing.
            if (!ContainsFocus)
            {
                return;
            }

            var manager = (CurrencyManager)BindingContext[DataSource, DataMember];
            manager.AddNew();
            _addedRow = ((DataRowView)manager.Current).Row;
            manager.EndCurrentEdit();
            _addedValues = _addedRow.ItemArray;
            manager.Refresh();
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            var outer = (_rowBefore, _rowAfter);
            (_rowBefore, _rowAfter) = (CurrentCellAddress.Y, rowIndex);
            try
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            finally
            {
                (_rowBefore, _rowAfter) = outer;
            }
        }

        protected override void OnRowLeave(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == _rowAfter)
            {
                return;
            }

            base.OnRowLeave(e);
            if (_addedRow != null)
            {
                BeginInvoke(new Action(() => RemoveUnchangedRow(false)));
            }
        }

        protected override void OnRowEnter(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != _rowBefore)
            {
                base.OnRowEnter(e);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            RemoveUnchangedRow(true);
        }

        private void RemoveUnchangedRow(bool gridLeft)
        {
            if (_addedRow == null || !gridLeft && (CurrentRow?.DataBoundItem as DataRowView)?.Row == _addedRow)
            {
                return;
            }

            if (_addedRow.RowState != DataRowState.Detached && _addedRow.ItemArray.SequenceEqual(_addedValues))
            {
                _addedRow.Table.Rows.Remove(_addedRow);
            }
            _addedRow = null;
        }
    }
}
