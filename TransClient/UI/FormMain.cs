using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.UI.Components;
using TransClient.Utilities;
using TransClient.Webservice;

namespace TransClient.UI
{
    /// <summary>
    /// The main window: it joins the views on the one settings instance. Transfer sends and
    /// receives the selected tenant's files, Mandanten edits the tenants, Eingang lists the
    /// received files, Wiederherstellung brings back a backup or imports a Mandanten.xml.
    /// </summary>
    public class FormMain : Form
    {
        private readonly TransSettingsProvider _settingsProvider;
        private readonly Einstellungen _settings;

        /// <summary>
        /// The settings field has to be set before InitializeComponent, which binds the grids to
        /// its tenant view. The handlers can be attached only after the controls exist.
        /// </summary>
        public FormMain(TransSettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;
            _settings = settingsProvider.Settings;
            InitializeComponent();

            TenantSelection.OnTenantSelectionChanged += TenantSelectionChanged;
            // Only added tenants trigger a refresh, and a copy of the whole settings fires it once
            // per tenant row.
            _settings.Mandanten.RowChanged += (sender, e) =>
            {
                if (e.Action == DataRowAction.Add)
                {
                    RefreshTenantGrids();
                }
            };
            Tenants.SetTextBoxDataBindings(_settings.Mandanten.DefaultView);
            Recovery.ShowRecoverableDataBtn.Click += ShowRecoverableData_Click;
            Recovery.GoBackBtn.Click += (sender, e) => ShowRecoveryPage(false);
            Recovery.RecoverTenantXmlBtn.Click += RecoverTenantXml_Click;
            Recovery.ImportTenantXmlBtn.Click += ImportTenantXml_Click;
            // Saving the tenants makes a backup; the list shows it.
            Tenants.SaveTenantXmlFileBtn.Click += (sender, e) => FillRecoveryList();
            // No backup has been opened yet, so the details grid does not exist and only the list
            // is shown.
            ShowRecoveryPage(false);
            FillRecoveryList();
            // The first refresh waits for Load, because the grid has no current row until the
            // window is shown.
            Load += (sender, e) => TenantSelectionChanged();
        }

        public TenantSelectionComponent TenantSelection { get; private set; }
        public TenantTabControls Tenants { get; private set; }
        public IncomingTabControls Incoming { get; private set; }
        public RecoveryTabControls Recovery { get; private set; }
        public RichTextBox NotificationBox { get; private set; }
        public Label SubscriptionLabel { get; private set; }
        public Button SendBtn { get; private set; }
        public Button ReceiveBtn { get; private set; }
        public Button SendReceiveBtn { get; private set; }
        public TenantSelectionComponent RecoveryDetails { get; private set; }

        /// <summary>
        /// The tenant selected in the transfer grid; the other views follow the same row.
        /// </summary>
        public Einstellungen.MandantenRow SelectedTenant =>
            (TenantSelection.TenantSelectionDgv.CurrentRow?.DataBoundItem as DataRowView)?.Row as Einstellungen.MandantenRow;

        #region Transfer

        private void TenantSelectionChanged()
        {
            var tenant = SelectedTenant;
            SubscriptionLabel.Text = tenant == null ? string.Empty : new TransConfig().Utils.GetUserSubscriptionStatus(tenant.user);
            FillIncomingFiles();
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            var tenant = SelectedTenant;
            if (tenant != null)
            {
                // The run is not awaited, so the click returns at once; its results and errors
                // arrive through the events wired in CreateUploader. Send passes true and
                // Send-and-receive passes false.
                _ = CreateUploader(tenant).Upload(tenant.Sendepfad, true);
            }
        }

        private void ReceiveBtn_Click(object sender, EventArgs e)
        {
            var tenant = SelectedTenant;
            if (tenant != null)
            {
                NotifyRunStart(tenant);
                var downloader = new FileDownloader(tenant, new TransConfig());
                WireDownloader(downloader);
                _ = downloader.Download(0);
            }
        }

        private void SendReceiveBtn_Click(object sender, EventArgs e)
        {
            var tenant = SelectedTenant;
            if (tenant != null)
            {
                _ = CreateUploader(tenant).Upload(tenant.Sendepfad, false);
            }
        }

        /// <summary>
        /// Each run gets a new uploader, so handlers do not pile up on one instance. The uploader's
        /// own downloader is wired too, so the receive step reports to the same box.
        /// </summary>
        private FileUploader CreateUploader(Einstellungen.MandantenRow tenant)
        {
            var uploader = new FileUploader(tenant, _settingsProvider, new TransConfig());
            uploader.OnNotification += Notify;
            uploader.OnException += NotifyException;
            uploader.OnUploadCompleted += RunEnded;
            WireDownloader(uploader.FileDownloader);
            NotifyRunStart(tenant);
            return uploader;
        }

        private void NotifyRunStart(Einstellungen.MandantenRow tenant)
        {
            // This is called from a click on the UI thread, so it writes directly. The run's
            // events go through InvokeIfRequired because they may come from other threads.
            NotificationBox.AppendText("\n" + tenant.Bezeichnung + ": " + DateTime.Now + "\n", Color.CornflowerBlue);
        }

        private void WireDownloader(FileDownloader downloader)
        {
            downloader.OnNotification += Notify;
            downloader.OnException += NotifyException;
            downloader.OnDownloadComplete += RunEnded;
        }

        private void Notify(string message, Color color)
        {
            NotificationBox.InvokeIfRequired(box => box.AppendText(message + "\n", color));
        }

        private void NotifyException(string message)
        {
            NotificationBox.InvokeIfRequired(box => box.AppendTextStrong(message + "\n", Color.Red));
        }

        /// <summary>
        /// Raised when the service has answered; the views are refreshed once the answer is
        /// processed, after the handler that raised this has returned.
        /// </summary>
        private void RunEnded()
        {
            BeginInvoke(new Action(() =>
            {
                TenantSelection.TenantSelectionDgv.Refresh();
                TenantSelectionChanged();
            }));
        }

        #endregion

        #region Eingang

        /// <summary>
        /// Lists the files in the selected tenant's file-type folders that are marked for display.
        /// </summary>
        public void FillIncomingFiles()
        {
            var tenant = SelectedTenant;
            Incoming.ClearIncomingFilesList();
            Incoming.CategoryFilterCb.Items.Clear();
            Incoming.CategoryFilterCb.Items.Add("Alle");
            if (tenant != null)
            {
                // The filter matches file types by the tenant's ID, which is an int, so it needs
                // no quoting.
                foreach (var fileType in _settings.Dateitypen.Select<Einstellungen.DateitypenRow>("ID = " + tenant.ID + " AND Anzeige = true"))
                {
                    Incoming.CategoryFilterCb.Items.Add(fileType.DateiTyp);
                    // A type whose folder is missing still appears in the filter list but
                    // contributes no files.
                    if (!Directory.Exists(fileType.Pfad))
                    {
                        continue;
                    }

                    // Only the folder's top level is listed; subfolders are not searched.
                    foreach (var file in new DirectoryInfo(fileType.Pfad).GetFiles())
                    {
                        Incoming.IncomingFiles.Add(new FileDownload
                        {
                            Name = file.Name,
                            Path = file.FullName,
                            LastWriteDate = file.LastWriteTime,
                            Group = fileType.DateiTyp,
                            Icon = Incoming.FileIconsList.Images[file.Extension.TrimStart('.').ToLower() + ".png"] ?? Incoming.FileIconsList.Images["_blank.png"]
                        });
                    }
                }
            }
            Incoming.ManipulateFileListView(null);
        }

        #endregion

        #region Wiederherstellung

        /// <summary>
        /// Lists the backups Mandanten-yyMMddHHmm.xml, newest first; other names are left out.
        /// </summary>
        public void FillRecoveryList()
        {
            var backups = new Dictionary<string, DateTime>();
            if (Directory.Exists(Globals.PathBackupDirectory))
            {
                // "Mandanten-" is 10 characters, so the stamp starts at index 10 and runs 10
                // characters as yyMMddHHmm. A name whose stamp is not a valid time is left out.
                foreach (var name in Directory.GetFiles(Globals.PathBackupDirectory, "Mandanten-??????????.xml").Select(Path.GetFileName))
                {
                    if (DateTime.TryParseExact(name.Substring(10, 10), "yyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    {
                        // File names in one folder are unique, so Add meets no duplicate key.
                        backups.Add(name, date);
                    }
                }
            }
            Recovery.RecoverableFilesListView.Items.Clear();
            foreach (var name in new TransConfig().Utils.ArraySort(backups.Keys.ToArray()))
            {
                Recovery.RecoverableFilesListView.Items.Add(name).SubItems.Add(backups[name].ToString("dd.MM.yyyy HH:mm"));
            }
        }

        /// <summary>
        /// The path is joined without a separator, so PathBackupDirectory has to end with one.
        /// </summary>
        private string SelectedBackupPath =>
            Recovery.RecoverableFilesListView.SelectedItems.Count == 0 ? null : Globals.PathBackupDirectory + Recovery.RecoverableFilesListView.SelectedItems[0].Text;

        /// <summary>
        /// Shows the list of backups with its buttons, or the tenants of the selected backup with
        /// the buttons of the details page.
        /// </summary>
        private void ShowRecoveryPage(bool details)
        {
            Array.ForEach(Recovery.ToolStripButtonsMain, b => b.Visible = !details);
            Array.ForEach(Recovery.ToolStripButtonsDetailsPage, b => b.Visible = details);
            Recovery.RecoverableFilesListView.Visible = !details;
            if (RecoveryDetails != null)
            {
                RecoveryDetails.TenantSelectionDgv.Visible = details;
            }
        }

        private void ShowRecoverableData_Click(object sender, EventArgs e)
        {
            if (SelectedBackupPath == null)
            {
                return;
            }

            Recovery.SelectLastSelectedItem();
            var backup = _settingsProvider.ReadTenantDataFromFile(SelectedBackupPath);
            // The previous backup's grid is removed first, so only one details grid sits in the
            // panel.
            RecoveryDetails?.TenantSelectionDgv.Parent.Controls.Remove(RecoveryDetails.TenantSelectionDgv);
            RecoveryDetails = new TenantSelectionComponent(backup.Mandanten.DefaultView);
            Recovery.RecoverableFilesListView.Parent.Controls.Add(RecoveryDetails.TenantSelectionDgv);
            ShowRecoveryPage(true);
        }

        private void RecoverTenantXml_Click(object sender, EventArgs e)
        {
            var path = SelectedBackupPath;
            if (path != null && TransSettingsProvider.UserInteractor.ShowDialog("Die Einstellungen aus der Sicherung " + Path.GetFileName(path) + " wiederherstellen?", "Wiederherstellen") == DialogResult.Yes)
            {
                TakeAsCurrentSettings(_settingsProvider.ReadTenantDataFromFile(path));
                ShowRecoveryPage(false);
            }
        }

        private void ImportTenantXml_Click(object sender, EventArgs e)
        {
            var path = _settingsProvider.GetManuallySelectedFilePath();
            if (path != null)
            {
                var imported = _settingsProvider.ReadTenantDataFromFile(path);
                // The reviser saves the revised data and names the file, or returns "" when it
                // saved nothing.
                var revisedPath = _settingsProvider.DataReviser.Revise(imported);
                TakeAsCurrentSettings(revisedPath == string.Empty ? imported : _settingsProvider.ReadTenantDataFromFile(revisedPath));
            }
        }

        /// <summary>
        /// The views hold the one settings instance, so the new data goes into it, row by row as
        /// the views follow; saving makes a dated backup of the settings it replaces.
        /// </summary>
        private void TakeAsCurrentSettings(Einstellungen data)
        {
            // The existing instance is emptied and refilled rather than replaced, so the grids and
            // text boxes keep their bindings.
            _settings.Clear();
            foreach (DataTable table in data.Tables)
            {
                foreach (var row in table.Select())
                {
                    // ItemArray is matched by position, so both sets need their columns in the
                    // same order. A tenant ID that occurs twice stops the copy with a constraint
                    // error.
                    _settings.Tables[table.TableName].Rows.Add(row.ItemArray);
                }
            }
            // The list is filled after saving, so it shows the backup that the save makes.
            TransSettingsProvider.SaveClientDataSet(_settings);
            FillRecoveryList();
            TenantSelectionChanged();
        }

        #endregion

        /// <summary>
        /// Under Mono a tenant grid misses the rows that are added while the file-type grid is
        /// bound through the relation, so the bound lists are read anew.
        /// </summary>
        private void RefreshTenantGrids()
        {
            foreach (var grid in new[] { TenantSelection.TenantSelectionDgv, Tenants.TenantsDgv })
            {
                ((CurrencyManager)grid.BindingContext?[_settings.Mandanten.DefaultView])?.Refresh();
            }
        }

        /// <summary>
        /// Under Mono the window selects its active control anew when it is activated. When a field
        /// check shows a message box while the focus moves on, that leaves and validates the box the
        /// focus was moving to, and its own message box starts this again; selecting the innermost
        /// active control first leaves nothing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 0x0006 is WM_ACTIVATE. A non-zero WParam means the window is being activated, and
            // zero means it is being deactivated.
            const int activate = 0x0006;
            if (m.Msg == activate && m.WParam != IntPtr.Zero)
            {
                var control = ActiveControl;
                // Nested containers each keep their own active control, so the walk goes down to
                // the innermost one.
                while (control is ContainerControl container && container.ActiveControl != null)
                {
                    control = container.ActiveControl;
                }
                ActiveControl = control;
            }
            // The reselection has to happen before the base handling, which is what moves the
            // focus.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Docking lays out the last added control first. Adding the Fill control before the Top
        /// ones therefore lets the top controls take their space first, and the buttons stack
        /// Senden, Empfangen, then Senden und Empfangen from the top.
        /// </summary>
        private void InitializeComponent()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var toolStrip = new ToolStrip();
            toolStrip.Items.Add("Protokoll", null, (sender, e) => { using (var form = new FormProtokoll(Globals.PathXmlLogDirectory)) form.ShowDialog(this); });
            toolStrip.Items.Add("Info", null, (sender, e) => { using (var form = new FormInfo()) form.ShowDialog(this); });

            TenantSelection = new TenantSelectionComponent(_settings.Mandanten.DefaultView);
            TenantSelection.TenantSelectionDgv.Dock = DockStyle.Fill;
            SendBtn = new Button { Text = "Senden", Dock = DockStyle.Top, Height = 40 };
            ReceiveBtn = new Button { Text = "Empfangen", Dock = DockStyle.Top, Height = 40 };
            SendReceiveBtn = new Button { Text = "Senden und Empfangen", Dock = DockStyle.Top, Height = 40 };
            SubscriptionLabel = new Label { Dock = DockStyle.Fill };
            SendBtn.Click += SendBtn_Click;
            ReceiveBtn.Click += ReceiveBtn_Click;
            SendReceiveBtn.Click += SendReceiveBtn_Click;
            var buttonPanel = new Panel { Dock = DockStyle.Fill };
            buttonPanel.Controls.AddRange(new Control[] { SubscriptionLabel, SendReceiveBtn, ReceiveBtn, SendBtn });
            var transferGrid = new TransferActionGrid { Dock = DockStyle.Top };
            transferGrid.SetLeftPanel(TenantSelection.TenantSelectionDgv);
            transferGrid.SetRightPanel(buttonPanel);
            NotificationBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            NotificationBox.Disable(transferGrid);
            var transferPage = new TabPage("Transfer");
            transferPage.Controls.AddRange(new Control[] { NotificationBox, transferGrid });

            Tenants = new TenantTabControls(_settings) { Dock = DockStyle.Fill };
            var tenantsPage = new TabPage("Mandanten");
            tenantsPage.Controls.Add(Tenants);

            Incoming = new IncomingTabControls { Dock = DockStyle.Fill };
            var incomingPage = new TabPage("Eingang");
            incomingPage.Controls.Add(Incoming);

            Recovery = new RecoveryTabControls { Dock = DockStyle.Fill };
            var recoveryPage = new TabPage("Wiederherstellung");
            recoveryPage.Controls.Add(Recovery);

            tabs.TabPages.AddRange(new[] { transferPage, tenantsPage, incomingPage, recoveryPage });
            tabs.SelectedIndexChanged += (sender, e) => TenantSelectionChanged();
            Controls.Add(tabs);
            Controls.Add(toolStrip);
            ClientSize = new Size(1016, 620);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TransClient";
        }
    }
}
