/*
 * Edits the tenants of the shared Einstellungen dataset. A single-column grid lists the Mandanten
 * DefaultView, a group of text boxes shows fields of a row once SetTextBoxDataBindings is called,
 * and a second grid shows the file-type child rows through the "MandantenDateitypen" relation of
 * the same view. File-type rows are checked in two steps: RowLeave stores the row being left in
 * _lastEditedRow, and the following RowEnter validates it. The Validating handlers of the text
 * boxes keep the focus on bad input. The save button moves focus on purpose so that those checks
 * run before the dataset is written.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.IO;
using System.Data;

using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Utilities;

namespace TransClient.UI.Components
{
    public partial class TenantTabControls : UserControl
    {
        /// <summary>
        /// Passed in by the caller and never replaced; new, delete, query and save all read or
        /// change its Mandanten table directly.
        /// </summary>
        private Einstellungen _globalData;
        /// <summary>
        /// Written by fileTypesDgv_RowLeave and read by the next fileTypesDgv_RowEnter; null until
        /// a file-type row has been left once.
        /// </summary>
        private DataGridViewRow _lastEditedRow;

        /// <summary>
        /// Both grids get the same DefaultView as DataSource. The file-type grid navigates to child
        /// rows through its DataMember, so it shows the file types of the tenant that is current in
        /// that view.
        /// </summary>
        public TenantTabControls(Einstellungen globalData)                                   
        {
            // Must run before the styling calls, because they use the grids that the designer code
            // creates.
            InitializeComponent();
            _globalData = globalData;
            StyleTenantsDgv(globalData.Mandanten.DefaultView); // Anzuzeigender Bereich des Mandanten-Einstellungs-Tabs                                                                    
            StyleFileTypesDgv(globalData.Mandanten.DefaultView); // Anzuzeigender Bereich des Mandanten-Einstellungs-Tabs                                                                    
        }

        #region Properties

        /// <summary>
        /// The order here (new, delete, save, query) differs from the toolbar's display order,
        /// which starts with query; callers that index this array get this order. A new array is
        /// built on each access.
        /// </summary>
        public ToolStripButton[] ToolStripButtons => new[] {newTenantBtn, deleteTenantBtn, saveTenantXmlFileBtn, queryDeviceBtn };

        /// <summary>
        /// These properties hand out the designer controls themselves, so outside code can change
        /// them or subscribe to their events directly.
        /// </summary>
        public ToolStripButton QueryDeviceBtn => queryDeviceBtn;

        public ToolStripButton NewTenantBtn => newTenantBtn;

        public ToolStripButton DeleteTenantBtn => deleteTenantBtn;

        public ToolStripButton SaveTenantXmlFileBtn => saveTenantXmlFileBtn;

        public DataGridView TenantsDgv => tenantEditSelectionDgv;

        public GroupBox TenantInformationForm => tenantInformationGroupBox;

        public TextBox LabelTb => textBoxBezeichnung;

        public TextBox CompanyIdTb => textBoxBetriebsnummer;

        public TextBox WorkingUnitIdTb => textBoxAE;

        public TextBox OutgoingDirPathTb => textBoxSendePfad;

        public TextBox UsernameTb => textBoxUser;

        public TextBox PasswordTb => textBoxPW;

        public DataGridView FileTypesDgv => fileTypesDgv;

        #endregion

        #region Methods

        #region Common

        /// <summary>
        /// Public, so it can be run again with another view. Setting ColumnCount resets the grid to
        /// one column, so repeated calls do not pile up columns.
        /// </summary>
        public void StyleTenantsDgv(DataView tenantsView)
        {
            tenantEditSelectionDgv.InvokeIfRequired(tesd =>
            {
                // With auto-generation off, the view's other columns stay hidden and only the
                // single column mapped below is shown.
                tesd.AutoGenerateColumns = false;
              
                tesd.RowHeadersVisible = false;
                tesd.ColumnCount = 1;

                DataGridViewCellStyle headerStyle = new DataGridViewCellStyle
                {
                    BackColor = Color.SteelBlue,
                    ForeColor = Color.WhiteSmoke
                };

                tesd.AllowUserToOrderColumns = false;

                tesd.ColumnHeadersDefaultCellStyle = headerStyle;

                tesd.Columns[0].Name = "Mandant";
                tesd.Columns[0].HeaderText = "Mandant (Bezeichnung)";
                tesd.Columns[0].ToolTipText = "Bezeichnung/Name des Mandanten ";
                // DataPropertyName binds the column to the data; Name is only the grid-side key.
                tesd.Columns[0].DataPropertyName = "Bezeichnung";
                tesd.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tesd.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Assigned last, after the column mapping is in place.
                tesd.DataSource = tenantsView;
            });
        }

        /// <summary>
        /// Columns.Add appends, so each call adds three more columns; the grid has exactly three
        /// only because the constructor is the sole caller.
        /// </summary>
        private void StyleFileTypesDgv(DataView tenantsView)
        {
            fileTypesDgv.InvokeIfRequired(ftd =>
            {
                ftd.RowHeadersVisible = false;
                ftd.AutoGenerateColumns = false;
                ftd.AllowUserToOrderColumns = false;

                // With Fill mode, the widths split in proportion to the fill weights 20, 65 and
                // 15, which sum to 100. In a 280-pixel-wide grid the split is roughly 56, 182 and
                // 42 pixels, and the minimum widths apply when the grid is narrow.
                var typeColumn = new DataGridViewTextBoxColumn
                {
                    Name = "Dateityp",
                    DataPropertyName = "DateiTyp",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    MinimumWidth = 20,
                    FillWeight = 20,
                    ToolTipText = "Dateityp für Zuordnung der Dateien",
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Resizable = DataGridViewTriState.True
                };
               
                var pathColumn = new DataGridViewTextBoxColumn
                {
                    Name = "Pfad",
                    HeaderText = "Pfad",
                    DataPropertyName = "Pfad",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    MinimumWidth = 65,
                    FillWeight = 65,
                    ToolTipText = "Lokaler Pfad für die Ablage der Dateien",
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Resizable = DataGridViewTriState.True
                };

                var displayColumn = new DataGridViewCheckBoxColumn
                {
                    Name = "Ansicht",
                    DataPropertyName = "Anzeige",
                    ToolTipText = "Schalter für Anzeige unter Aktionen/Eingang",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    MinimumWidth = 15,
                    FillWeight = 15,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Resizable = DataGridViewTriState.True
                };

                // The add order fixes the cell indices used elsewhere: 0 is the type, 1 is the
                // path (CellDoubleClick tests ColumnIndex 1) and 2 is the checkbox. ValidateRow
                // and IsNewRow index cells this way.
                ftd.Columns.Add(typeColumn);
                ftd.Columns.Add(pathColumn);
                ftd.Columns.Add(displayColumn);

                ftd.DataSource = tenantsView;
                // Shows child rows of the current tenant through this relation name rather than
                // the tenants themselves.
                ftd.DataMember = "MandantenDateitypen";
                ftd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            });
        }

        /// <summary>
        /// Existing bindings are removed first, because binding the same Text property twice makes
        /// DataBindings.Add throw. OnPropertyChanged writes every keystroke into the current row at
        /// once. The member names, including lowercase "user" and "pw", must match columns of the
        /// view.
        /// </summary>
        public void SetTextBoxDataBindings(DataView dataDefaultView)
        {
            ClearTextBoxDataBindings();

            textBoxBezeichnung.DataBindings.Add("Text", dataDefaultView, "Bezeichnung", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxBetriebsnummer.DataBindings.Add("Text", dataDefaultView, "Betriebsnummer", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxAE.DataBindings.Add("Text", dataDefaultView, "AE", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxSendePfad.DataBindings.Add("Text", dataDefaultView, "Sendepfad", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxUser.DataBindings.Add("Text", dataDefaultView, "user", false, DataSourceUpdateMode.OnPropertyChanged);
            textBoxPW.DataBindings.Add("Text", dataDefaultView, "pw", false, DataSourceUpdateMode.OnPropertyChanged);
        }
       
        /// <summary>
        /// Covers the same six boxes that SetTextBoxDataBindings binds.
        /// </summary>
        private void ClearTextBoxDataBindings()
        {
            textBoxBezeichnung.InvokeIfRequired(tbb => {
                tbb.DataBindings.Clear();
            });

            textBoxBetriebsnummer.InvokeIfRequired(tbb => {
                tbb.DataBindings.Clear();
            });

            textBoxAE.InvokeIfRequired(tba => {
                tba.DataBindings.Clear();
            });

            textBoxSendePfad.InvokeIfRequired(tbsp => {
                tbsp.DataBindings.Clear();
            });

            textBoxUser.InvokeIfRequired(tbu => {
                tbu.DataBindings.Clear();
            });

            textBoxPW.InvokeIfRequired(tbp => {
                tbp.DataBindings.Clear();
            });
        }


        #endregion

        #region Event Handling

        #region Methods of Sending or Comparison paths
        
        /// <summary>
        /// Double click on this textbox opens a path-selection-form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSendePfad_DoubleClick(object sender, EventArgs e)
        {
           
            // Path-selection-form
            folderBrowserDialog1.SelectedPath = textBoxSendePfad.Text;
            // The dialog opens at the folder currently in the box.
            folderBrowserDialog1.Description = "Auswahl Sendepfad";

            // Bereich von folder auswahl an der Stelle wo auf gedrückt worden ist
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only OK writes back; on cancel the text is unchanged. The new text reaches the
                // bound row through the binding and is checked by textBoxSendePfad_Validating when
                // the box loses focus.
                textBoxSendePfad.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Double click on this textbox opens a path-selection-form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileTypesDgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Checks of the path-field of the cell.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                // A RowIndex of -1 means the header was clicked, and the condition above excludes
                // it. FormattedValue gives the displayed text, which becomes the dialog's start
                // folder.
                folderBrowserDialog1.SelectedPath = fileTypesDgv[e.ColumnIndex, e.RowIndex].FormattedValue.ToString();
                folderBrowserDialog1.Description = "Empfangspfad";

                //Inserting of selected path in the cell.
                fileTypesDgv.InvokeIfRequired(ftd => {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Only OK writes back to the cell, which the grid pushes into the bound
                        // file-type row.
                        ftd[e.ColumnIndex, e.RowIndex].Value = folderBrowserDialog1.SelectedPath;
                    }
                    // Runs on both OK and cancel, so a cell left in edit mode by the double-click
                    // shows the cell's current value.
                    ftd.RefreshEdit();
                });
            }
        }

        #endregion

        //Check paths always after leaving of the row.
        #region Row Changes Methods

        private void fileTypesDgv_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // RowLeave fires while the row being left is still CurrentRow, so this captures that
            // row before RowEnter switches to the next one.
            _lastEditedRow = fileTypesDgv.CurrentRow;
        }

        /// <summary>
        /// The row just left is validated here, after the next row has become current. Only rows
        /// where every cell has a value are checked, and a ValidationException, or the
        /// ArgumentException of a path that cannot be created, is shown as a message without
        /// blocking the move.
        /// </summary>
        private void fileTypesDgv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // On the first entry _lastEditedRow is null, and IsFilledRow returns false for it.
                // Only null is tested there, so cells holding DBNull.Value count as filled.
                // ValidateRow then reads such a cell as "", which can raise the empty-path
                // message.
                if (IsFilledRow(_lastEditedRow))
                {
                    ValidateRow(_lastEditedRow);
                }
            }
            catch (Exception ex) when (ex is ValidationException || ex is ArgumentException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Requires at least three cells, because ValidateRow and IsNewRow read cells 0 to 2.
        /// </summary>
        private bool IsFilledRow(DataGridViewRow row)
        {
            return row == null
                ? false
                : row.Cells.Count > 2
                  && row.Cells
                      .Cast<DataGridViewCell>()
                      .All(c => c.Value != null);
        }

        /// <summary>
        /// The text checks come before TryCreateFolder, so the disk is only touched, and the create
        /// prompt only shown, for a row with a type and a non-blank path. Cells 0 and 1 must be
        /// non-null; RowEnter makes sure of this through IsFilledRow.
        /// </summary>
        private void ValidateRow(DataGridViewRow row)
        {
            if (!IsNewRow(row))
            {
                // Trimming makes a path of only spaces count as empty.
                string path = row.Cells[1].Value.ToString().Trim();

                // The placeholder comparison includes the quote characters, so only the exact text
                // "<Typ>" with its quotes matches.
                if (row.Cells[0].Value.ToString() == "\"<Typ>\"")
                    throw new ValidationException("Typ muss angegeben werden.");

                if (path == "")
                    throw new ValidationException("Es muss ein Pfad angegeben werden.");

                TryCreateFolder(path);
            }
        }

        /// <summary>
        /// A new row exist: all cells are empty, or the datatype field is filled "Type Of Default-row" and path field is empty and checkbox false.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsNewRow(DataGridViewRow row)
        {
            // && binds tighter than ||, so the second case needs all three parts. For example,
            // cells ("<Typ>" in quotes, "", False) count as a new row and are skipped. Cells
            // ("<Typ>" in quotes, "C:\x", False) do not count as new, so ValidateRow reports the
            // missing type. Convert.ToBoolean of a null string gives false.
            return row.Cells
                           .Cast<DataGridViewCell>()
                           .All(c => c.Value == null)
                   || row.Cells[0]?.Value.ToString() == "\"<Typ>\"" && row.Cells[1]?.Value.ToString() == ""
                   && !Convert.ToBoolean(row.Cells[2].Value?.ToString());
        }

        /// <summary>
        /// Checks if the directory exist, otherwise gives the user option for creating this directory.
        /// </summary>
        /// <param name="path"></param>
        private static void TryCreateFolder(string path)
        {
            // Existing folders pass without any prompt.
            if (!Directory.Exists(path))
            {
                // A relative path such as "daten\in" is always rejected and never created; only
                // rooted paths such as "C:\daten\in" get the prompt.
                if (!Path.IsPathRooted(path))
                    throw new ArgumentException(" Pfad: " + path + " existiert nicht und kann nicht angelegt werden.");

                // Answering No returns normally, so the check passes while the folder still does
                // not exist. Only a failed creation after Yes throws.
                if (
                    MessageBox.Show(
                        @"Der angegebene Pfad: " + path +
                        @" existiert nicht. Soll er angelegt werden?", "Wichtige Frage?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    if (!new Utils().CreateDirectoryPath(path))
                        throw new ArgumentException("Pfad: " + path + " existiert nicht und kann nicht angelegt werden.");
            }
        }

        #endregion
        
        #region Validation Methods of general setting

        /// <summary>
        /// Validating of the Label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxBezeichnung_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setting e.Cancel to true keeps the focus in the box; a name of only spaces counts as
            // empty.
            if (textBoxBezeichnung.Text.Trim().Length == 0)
            {
                MessageBox.Show("Bitte geben Sie eine Bezeichnung ein.");
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Validating of CompanyIdTb
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxBetriebsnummer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The text is trimmed in place, and the trimmed value also reaches the bound row
            // through the OnPropertyChanged binding.
            textBoxBetriebsnummer.InvokeIfRequired(tbb => {
                tbb.Text = textBoxBetriebsnummer.Text.Trim();
            });

            // Exactly eight characters are required. The largest such number, 99999999, fits in
            // Int32, so the parse below fails only on non-numeric text, such as "1234567a".
            if (textBoxBetriebsnummer.Text.Length != 8)
            {
                MessageBox.Show($"Die Betriebsnummer muss aus 8 Ziffern bestehen. Es wurden {textBoxBetriebsnummer.Text.Length} eingegeben.");
                e.Cancel = true;
            }
            else
            {
                //Rausfinden ob CompanyNumber aus numeric Elemente besteht.
                try
                {
                    Convert.ToInt32(textBoxBetriebsnummer.Text);
                    e.Cancel = false;
                }
                catch
                {
                    MessageBox.Show("Die Betriebsnummer darf nur numerische Zeichen enthalten.");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Validating of WorkingUnitIdTb
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxAE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Trimmed in place like the company number, so the row receives the trimmed value.
            textBoxAE.InvokeIfRequired(tba => {
                tba.Text = textBoxAE.Text.Trim();
            });

            // A single digit such as "7" has length 1 and is rejected; "07" passes and parses as
            // 7.
            if (textBoxAE.Text.Length != 2)
            {
                MessageBox.Show($"Die Abrechnungseinheit (AE) muss aus 2 Ziffern bestehen. Es wurden { textBoxAE.Text.Length } eingegeben.\nBei einstellern ist mit einer führenden 0 aufzufüllen");
                e.Cancel = true;
            }
            else
            {
                //Rausfinden ob WorkingUnitId aus numeric Elemente besteht.
                try
                {
                    Convert.ToInt32(textBoxAE.Text);
                    e.Cancel = false;
                }
                catch
                {
                    MessageBox.Show("Die Abrechnungseinheit darf nur nummerische Zeichen enthalten");
                    e.Cancel = true;
                }
            }
        }
        
        /// <summary>
        /// Validating of SenfolderPath.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSendePfad_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blank text keeps the focus. Otherwise the folder check runs, and only its
            // ArgumentException keeps the focus. If the user declines creating a missing folder,
            // the focus may still leave.
            if (textBoxSendePfad.Text.Trim().Length == 0)
            {
                MessageBox.Show("Keinen Sendepfad angegeben");
                e.Cancel = true;
            }
            else
            {
                try
                {
                    TryCreateFolder(textBoxSendePfad.Text.Trim());
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// This handler never sets e.Cancel to true, so an empty name shows a message but does not
        /// hold the focus.
        /// </summary>
        private void textBoxUser_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (textBoxUser.Text.Trim().Length > 0)
            {
                if (new Utils().InsertUserNameIntoDataSetRow(textBoxUser.Text))
                    e.Cancel = false;
            }
            else
            {
                MessageBox.Show("Bitte Nutzername eingeben.");
            }
        }

        #endregion
        
        #region Button Handling

        private void queryDeviceBtn_Click(object sender, EventArgs e)
        {
            // The device belongs to the selected tenant; falls back to the first tenant when no
            // row is selected.
            var selected = (tenantEditSelectionDgv.CurrentRow?.DataBoundItem as DataRowView)?.Row ?? _globalData.Mandanten.Rows[0];
            // The tenant's ID column, not the grid position, identifies the tenant for the dialog,
            // which is disposed after it closes.
            int inAktuellerMandant = ((Einstellungen.MandantenRow)selected).ID;

            using (FormArtAbfrage f = new FormArtAbfrage(inAktuellerMandant, _globalData))
            {
                f.ShowDialog();
            }
        }

        //When clicking on the new button, a new tenant row will be added and selected.
        private void newTenantBtn_Click(object sender, EventArgs e)
        {
            // The new ID is the largest existing ID plus one, so IDs 1, 2 and 5 give 6, and gaps
            // are not reused. The table must not be empty here; the delete button keeps it
            // non-empty.
            Tenant mandant = new Tenant(_globalData.Mandanten.Select(r => r.ID).Max() + 1);
            AddTenant(mandant);

            // Selects the last grid row, which is the new tenant when the view shows rows in table
            // order.
            int inAktuellerMandant = GetNumberOfTenants() - 1;
            tenantEditSelectionDgv.InvokeIfRequired(tesd => {
                tesd.CurrentCell = tesd.Rows[inAktuellerMandant].Cells[0];
            });

            // Its Validating handler then requires a name before the focus can leave.
            textBoxBezeichnung.Focus();
        }

        private int GetNumberOfTenants()
        {
            return _globalData.Mandanten.Rows.Count;
        }

        private void AddTenant(Tenant t)
        {
            // The typed row from NewMandantenRow goes through t.FillDataRow, and the returned row
            // is what AddMandantenRow appends.
            _globalData.Mandanten.AddMandantenRow(t.FillDataRow(_globalData.Mandanten.NewMandantenRow()));
        }

        private void deleteTenantBtn_Click(object sender, EventArgs e)
        {
            if (GetNumberOfTenants() > 0 && tenantEditSelectionDgv.CurrentRow.Cells.Count > 0)
            {
                // Cell 0 of the tenant grid is the Bezeichnung column, so the question shows the
                // tenant's name.
                if (MessageBox.Show($"Möchten Sie den Mandanten {tenantEditSelectionDgv.CurrentRow.Cells[0].Value.ToString()} löschen?", "Wichtige Frage?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    RemoveTenant();
            
                    // Re-adding a tenant with ID 1 keeps the table non-empty, which
                    // newTenantBtn_Click (Max) and queryDeviceBtn_Click (Rows[0]) rely on.
                    if (GetNumberOfTenants() == 0)
                    {
                        var t = new Tenant(1);
                        AddTenant(t);
                    }
                    // A deletion is written at once, while new and edited tenants are written only
                    // through the save button.
                    TransSettingsProvider.Instance.SaveClientDataSetQuietly(_globalData);
                }
            }
        }

        private void RemoveTenant()
        {
            // Removes by grid index from the table's Rows, which matches the selected tenant only
            // while the view shows rows in table order.
            if (tenantEditSelectionDgv.CurrentRow != null)
                _globalData.Mandanten.Rows.RemoveAt(tenantEditSelectionDgv.CurrentRow.Index);
        }

        /// <summary>
        /// Saving all tenantconfiguration in an XML-file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveTenantXmlFileBtn_Click(object sender, EventArgs e)
        {
            //Get focus from labelBoxes for validation. A box whose check keeps the focus stops the save.
            if (!textBoxSendePfad.Focus())
                return;

            //Validation of the fileTypeData.
            try
            {
                // The grid holds only the file types of the current tenant, so the other tenants'
                // rows are not checked here.
                foreach (DataGridViewRow row in fileTypesDgv.Rows)
                {
                    // Every file-type row is checked before saving, including rows that were never
                    // left. New or placeholder rows are skipped inside ValidateRow. The first
                    // failing row is shown as a message and nothing is saved.
                    ValidateRow(row);
                }
            }
            catch (Exception ex) when (ex is ValidationException || ex is ArgumentException)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!tenantEditSelectionDgv.Focus()) // the focus must be on a control outside the already validated controls
                return;
            // Reached only when both focus moves succeeded and every file-type row passed.
            TransSettingsProvider.SaveClientDataSet(_globalData);
            // Repaints the tenant list, so edited names are shown.
            tenantEditSelectionDgv.Refresh();
        }

        #endregion

        #endregion

        #region Types

        /// <summary>
        /// Marks row-check failures, which RowEnter and the save button turn into a message box.
        /// </summary>
        private class ValidationException : Exception
        {
            /// <summary>
            /// Only the message is kept; the catch blocks show it as the message box text. The type
            /// is private, so only this control can catch it by type.
            /// </summary>
            public ValidationException(string msg) : base(msg)
            {
            }
        }

        #endregion

        #endregion
    }
}
