using System.Windows.Forms;
using System.Drawing;
using TransClient.Extensions;
using System;

namespace TransClient.UI.Components
{
    public partial class RecoveryTabControls : UserControl
    {
        private const String COLUMN_FILE_NAME = "Dateiname";
        private const String COLUMN_DATE      = "Datum";
        /// <summary>
        /// Stays 0 until a row is chosen, so the first item is the one marked and reset before any
        /// selection.
        /// </summary>
        private int _lastSelectedItemIndex;

        public RecoveryTabControls()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates recoveryListView.
            InitializeRestorationListView();
        }

        /// <summary>
        /// Tool strip buttons for the recovery details page.
        /// </summary>
        public ToolStripButton[] ToolStripButtonsDetailsPage {
            // Each call returns a new array, so callers can add these buttons to another strip
            // without sharing one array.
            get { return new ToolStripButton[] { goBackBtn, recoverTenantXmlBtn }; }
        }

        /// <summary>
        /// Tool strip buttons for the main recovery page.
        /// </summary>
        public ToolStripButton[] ToolStripButtonsMain
        {
            get { return new ToolStripButton[] { showRecoverableDataBtn, importTenantXmlBtn };  }
        }

        /// <summary>
        /// Gets the tool strip buttion 'show recoverable data' 
        /// </summary>
        public ToolStripButton ShowRecoverableDataBtn { get => showRecoverableDataBtn; }

        /// <summary>
        /// Gets the tool strip buttion 'recover tenant xml'
        /// </summary>
        public ToolStripButton RecoverTenantXmlBtn { get => recoverTenantXmlBtn; }

        /// <summary>
        /// Gets the tool strip buttion 'go back'
        /// </summary>
        public ToolStripButton GoBackBtn { get => goBackBtn; }

        /// <summary>
        /// Gets the tool strip buttion 'import tenant xml file'
        /// </summary>
        public ToolStripButton ImportTenantXmlBtn { get => importTenantXmlBtn; }

        /// <summary>
        /// Gets the list view holding the backuped tenant xml files
        /// </summary>
        public ListView RecoverableFilesListView { get => recoveryListView; }

        /// <summary>
        /// Add columns to the resotration list view. The column headers are 
        /// defined by the column constants.
        /// </summary>
        private void InitializeRestorationListView()
        {
            recoveryListView.InvokeIfRequired(rlv =>  { rlv.Columns.Add(COLUMN_FILE_NAME).Width = 480; });
            recoveryListView.InvokeIfRequired(rlv => { rlv.Columns.Add(COLUMN_DATE).Width = 200; });
        }

        #region RECOVERY-FILE LIST VIEW EVENTS

        private void recoveryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveCurrentlySelectedItem();
        }

        /// <summary>
        /// Saves the position (index) of the currently selected recovery file in the list view.
        /// </summary>
        private void SaveCurrentlySelectedItem()
        {
            // The list view also raises SelectedIndexChanged when the selection is cleared;
            // skipping that keeps the last chosen index.
            if (recoveryListView.SelectedIndices.Count > 0)
            {
                recoveryListView.InvokeIfRequired(rlv => {
                    // Resets the previously marked row first so at most one row stays gray. After
                    // the list was reloaded with fewer items, the stored index may be past its end.
                    if (_lastSelectedItemIndex < rlv.Items.Count)
                        rlv.Items[_lastSelectedItemIndex].BackColor = Color.White;
                    _lastSelectedItemIndex = recoveryListView.SelectedIndices[0];
                });
            }
        }

        /// <summary>
        /// Colors the selected row in the list. This ensures the selected item is still highlighted but another 
        /// color when the focus changes.
        /// </summary>
        public void SelectLastSelectedItem()
        {
            // Needs at least _lastSelectedItemIndex + 1 items; an empty list makes the Items
            // lookup throw.
            recoveryListView.InvokeIfRequired(rlv => { rlv.Items[_lastSelectedItemIndex].BackColor = Color.LightGray; });
        }


        #endregion

    }
}
