/*
 * Shows tenants from a DataView in a read-only grid and raises an event when the user moves to
 * another row. Both constructors run InitializeComponent, which creates the grid and wires its
 * CurrentCellChanged handler, and then StyleTenantsDataGrid, which defines four fixed columns and
 * attaches the view. The handler ignores changes that leave no usable current row before raising
 * OnTenantSelectionChanged. Subscribers then read the chosen tenant through TenantSelectionDgv.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TransClient.Extensions;

namespace TransClient.UI.Components
{
    public partial class TenantSelectionComponent : Component
    {
        /// <summary>
        /// This event handler is triggered when the user selected a tenant in the selection component.
        /// The event can be used to update the data grid views.
        /// </summary>
        public delegate void TenantSelectionChanged();

        /// <summary>
        /// The event explained above.
        /// </summary>
        public event TenantSelectionChanged OnTenantSelectionChanged;

        /// <summary>
        /// Initialized a new instance.
        /// </summary>
        /// <param name="tenantsView">the view data</param>
        public TenantSelectionComponent(DataView tenantsView)
        {
            // InitializeComponent must come first because it creates tenantSelectionDgv, which the
            // styling step dereferences.
            InitializeComponent();
            StyleTenantsDataGrid(tenantsView);
        }

        /// <summary>
        /// Added for VS Designer
        /// </summary>
        /// <param name="container"></param>
        /// <param name="tenantsView"></param>
        public TenantSelectionComponent(IContainer container, DataView tenantsView)
        {
            // Adding this component to the container lets the container dispose it together with
            // its other components.
            container.Add(this);
            InitializeComponent();
            StyleTenantsDataGrid(tenantsView);
        }

        public DataGridView TenantSelectionDgv { get => tenantSelectionDgv;  }

        /// <summary>
        /// Style tenants data grid
        /// </summary>
        private void StyleTenantsDataGrid(DataView tenantsView)
        {            
            tenantSelectionDgv.InvokeIfRequired(tsd => {
                // Turning off column generation keeps the grid to the four columns defined below
                // instead of one column per field of the view.
                tsd.AutoGenerateColumns = false;
                tsd.ReadOnly = true;
                tsd.RowHeadersVisible = false;
                // Setting ColumnCount to 4 creates the columns indexed 0 to 3, so it has to run
                // before any Columns[n] access below.
                tsd.ColumnCount = 4;
                tsd.AllowUserToOrderColumns = false;

                tsd.Columns[0].Name = "ID";
                tsd.Columns[0].DataPropertyName = "ID";
                tsd.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                // The ID column stays bound but hidden, so the current row still carries the
                // tenant ID for subscribers without showing it.
                tsd.Columns[0].Visible = false;

                tsd.Columns[1].Name = "Mandant";
                tsd.Columns[1].HeaderText = "Mandant (Bezeichnung)";
                tsd.Columns[1].ToolTipText = "Bezeichnung/Name des Mandanten ";
                tsd.Columns[1].DataPropertyName = "Bezeichnung";
                tsd.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                tsd.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                tsd.Columns[2].Name = "letztesSenden";
                tsd.Columns[2].HeaderText = "zuletzt gesendet";
                tsd.Columns[2].DataPropertyName = "letztesSenden";
                tsd.Columns[2].ToolTipText = "Datum des letzten Sendens von Daten";
                tsd.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                tsd.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                tsd.Columns[2].Width = 100;

                tsd.Columns[3].Name = "letzterEmpfang";
                tsd.Columns[3].HeaderText = "zuletzt empfangen";
                tsd.Columns[3].DataPropertyName = "letzterEmpfang";
                tsd.Columns[3].ToolTipText = "Datum des letzten Emfangs von Daten";
                tsd.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                tsd.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

                // The data source is attached only after every column has its DataPropertyName, so
                // the bindings already exist when the rows load.
                tsd.DataSource = tenantsView;
                tsd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            });
        }

        private void tenantDgv_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // CurrentCellChanged also fires when the current cell becomes null, so these checks
            // raise the event only when a real row is current.
            if (TenantSelectionDgv.CurrentRow != null
                && TenantSelectionDgv.SelectedCells.Count > 0
                && TenantSelectionDgv.CurrentRow.Index > -1)
            {
                // The null-conditional call skips raising the event when nothing has subscribed.
                OnTenantSelectionChanged?.Invoke();
            }
        }

    }
}
