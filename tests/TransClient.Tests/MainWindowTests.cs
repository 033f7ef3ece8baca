/*
 * Drives the main window and the file-event dialog through their controls and checks what reaches
 * the shared settings and the disk. Most tests write an Einstellungen set as Mandanten.xml through
 * Start, which builds a provider that reads it and makes it the current instance, and then open
 * FormMain on one tab page with Open. They act as a user would, by moving current cells, typing
 * into editing controls and clicking buttons, while WithDialog handles the modal dialogs a click
 * opens. Results are read from the grids, the provider's Settings, Mandanten.xml and the newest
 * save backup; Dispose puts the earlier provider back and removes the test's temporary folder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.UI;
using TransClient.Utilities;
using Xunit;

namespace TransClient.Tests
{
    /// <summary>The jobs of the main window's views, joined on the one settings instance, and the file-event dialog.</summary>
    public class MainWindowTests : ProgramStateTest, IDisposable
    {
        /// <summary>
        /// Current reads and writes FakeProvider's static _instance, so a test can replace the
        /// shared provider and Dispose can put the earlier one back.
        /// </summary>
        private sealed class Provider : FakeProvider { public static TransSettingsProvider Current { get => _instance; set => _instance = value; } }

        /// <summary>
        /// Joined by plain concatenation, as in Backup, so the settings and backup directory values
        /// have to end with a path separator to name a file inside them.
        /// </summary>
        private static readonly string SettingsFile = Globals.PathSettingsDirectory + "Mandanten.xml";
        /// <summary>
        /// Taken when xUnit builds the class for a test, before the test sets Current, and restored
        /// in Dispose, so a replaced provider does not carry over into the next test.
        /// </summary>
        private readonly TransSettingsProvider savedInstance = Provider.Current;
        /// <summary>
        /// A fresh folder for each test instance, named by a GUID in the N format (32 hex digits,
        /// no hyphens); tests put type folders and files here, and Dispose deletes it with
        /// everything in it.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// A save leaves a backup stamped with its minute in yyMMddHHmm form, and the minute can
        /// change while a test runs, so this minute and the next are both covered: built at
        /// 10:59:58 and saved at 11:00:01, the backup carries the stamp of the second entry.
        /// </summary>
        private readonly DateTime[] saveMinutes = { DateTime.Now, DateTime.Now.AddMinutes(1) };

        /// <summary>
        /// Restores the provider before deleting the folder; the bare Dispose() call at the end
        /// cannot reach this explicit interface implementation, so it runs the inherited Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            Provider.Current = savedInstance;
            Directory.Delete(dir, true);
            Dispose();
        }

        /// <summary>Writes Mandanten.xml and lets a new provider read it, as at program start; it becomes Instance.</summary>
        private Provider Start(Einstellungen ds)
        {
            EnsureProgramFolders();
            // Every file the test may create or overwrite goes to Keep before anything is written:
            // Mandanten.xml and the backups for both possible save minutes.
            Keep(SettingsFile);
            foreach (var t in saveMinutes) Keep(Backup(t.ToString("yyMMddHHmm")));
            ds.WriteXml(SettingsFile);
            // Cleared before the provider is built, because the new provider reads Mandanten.xml
            // then and the file just written has to be visible to it.
            FakeProvider.HideFiles = false;
            var provider = new Provider();
            // Current matters for code that takes no provider argument: FormFileEvent is built
            // without one, yet the file-event test finds its rows in this provider's Settings.
            Provider.Current = provider;
            return provider;
        }

        /// <summary>
        /// For example, stamp 1205201745 gives Mandanten-1205201745.xml, which the recovery list
        /// shows as day, month, four-digit year, hour and minute.
        /// </summary>
        private static string Backup(string stamp) => Globals.PathBackupDirectory + "Mandanten-" + stamp + ".xml";

        /// <summary>
        /// Of the two save-minute backups, those that exist are ordered by last write time and the
        /// newest is taken; when the save wrote neither, Last throws and the calling test fails.
        /// </summary>
        private string LatestSaveBackup() =>
            saveMinutes.Select(t => Backup(t.ToString("yyMMddHHmm"))).Where(File.Exists).OrderBy(File.GetLastWriteTime).Last();

        /// <summary>
        /// Single throws unless the form holds exactly one TabControl and exactly one page with
        /// that text; DoEvents works off the window messages queued by Show and the tab change
        /// before the test reads controls. The caller owns the form and disposes it.
        /// </summary>
        private static FormMain Open(TransSettingsProvider provider, string page)
        {
            var form = new FormMain(provider);
            form.Show();
            var tabs = form.Controls.OfType<TabControl>().Single();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == page);
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A row bound to a FileDownload gives its Name; any other row is read as a DataRowView's
        /// Bezeichnung column, so a grid bound to anything else throws InvalidCastException.
        /// </summary>
        private static string[] Names(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem is FileDownload f ? f.Name : (string)((DataRowView)r.DataBoundItem)["Bezeichnung"]).ToArray();

        /// <summary>
        /// A new set read from the file, so the asserts compare what was written to disk and not
        /// the provider's in-memory Settings.
        /// </summary>
        private static Einstellungen Saved(string path)
        {
            var ds = new Einstellungen();
            ds.ReadXml(path);
            return ds;
        }

        /// <summary>
        /// Bezeichnung of each Mandanten row in table order, such as Hof 1 and Hof 2.
        /// </summary>
        private static string[] Tenants(Einstellungen ds) => ds.Mandanten.Rows().Select(r => r.Bezeichnung).ToArray();

        /// <summary>
        /// Searches all nested controls by Name; Single fails the test unless exactly one control
        /// matches.
        /// </summary>
        private static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        [Fact]
        public void Start_ListsTenantsOfMandantenXml_OrTheTemplateWhenTheSelectionIsCancelled()
        {
            Provider.Current = new Provider(); // no Mandanten.xml to be seen, and the selection is cancelled
            using (var form = Open(Provider.Current, "Transfer"))
            {
                Assert.Equal(new[] { "Ausfüllen" }, Names(form.TenantSelection.TenantSelectionDgv));
                Assert.Equal("Nicht registriert", form.SubscriptionLabel.Text);
            }
            Assert.Collection(Ui.Shown, s => Assert.StartsWith("Info: Sie müssen eine gültige Mandanten.xml", s), s => Assert.StartsWith("Error: Probleme beim öffnen der Datei", s));

            // Cleared so that the final Assert.Empty judges only the second start, which reads a
            // valid file and must show no message.
            Ui.Shown.Clear();
            var ds = Settings((1, "u1", "pw"), (2, "u2", "pw"));
            // Only u1 gets a Nutzer row, valid for 30 more days; the label follows the current
            // tenant, so moving to the second row, tenant 2 with user u2, shows Nicht registriert.
            ds.Nutzer.Rows.Add("u1", "Anna", DateTime.Today.AddDays(30), "True");
            using (var form = Open(Start(ds), "Transfer"))
            {
                var grid = form.TenantSelection.TenantSelectionDgv;
                Assert.Equal(new[] { "Hof 1", "Hof 2" }, Names(grid));
                Assert.Equal("Registriert für Anna", form.SubscriptionLabel.Text);
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Assert.Equal("Nicht registriert", form.SubscriptionLabel.Text);
            }
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public void Incoming_ListsFilesOfDisplayedTypes_FiltersByCategory_AndDeletesTheSelectedFile()
        {
            // Creates a folder under dir and writes each named file there with its own name as its
            // content.
            string Folder(string name, params string[] files)
            {
                var path = Directory.CreateDirectory(Path.Combine(dir, name)).FullName;
                foreach (var file in files) File.WriteAllText(Path.Combine(path, file), file);
                return path;
            }
            var ds = Settings((1, "u1", "pw"), (2, "u2", "pw"));
            // MLP is not displayed and tenant 2's LKV points to another folder, so the expected
            // list has neither versteckt.xml nor d.xml, and the filter has no MLP.
            ds.Dateitypen.Rows.Add(1, "LKV", Folder("lkv", "a.xml", "b.pdf"), true, "");
            ds.Dateitypen.Rows.Add(1, "MLP", Folder("mlp", "versteckt.xml"), false, "");
            ds.Dateitypen.Rows.Add(1, "RDV", Folder("rdv", "c.dat"), true, "");
            ds.Dateitypen.Rows.Add(2, "LKV", Folder("anderer", "d.xml"), true, "");
            var deleted = Path.Combine(dir, "lkv", "a.xml");

            using (var form = Open(Start(ds), "Eingang"))
            {
                var incoming = form.Incoming;
                Assert.Equal(new[] { "Alle", "LKV", "RDV" }, incoming.CategoryFilterCb.Items.Cast<string>());
                Assert.Equal(new[] { ("a.xml", deleted, "LKV"), ("b.pdf", Path.Combine(dir, "lkv", "b.pdf"), "LKV"), ("c.dat", Path.Combine(dir, "rdv", "c.dat"), "RDV") },
                    incoming.IncomingFiles.OrderBy(f => f.Name).Select(f => (f.Name, f.Path, f.Group)));
                Assert.All(incoming.IncomingFiles, f => Assert.NotNull(f.Icon));

                // Index 1 is LKV, after Alle at index 0, so only the two files from the lkv folder
                // remain in the list.
                incoming.CategoryFilterCb.SelectedIndex = 1;
                Assert.Equal(new[] { "a.xml", "b.pdf" }, Names(incoming.FilesListView).OrderBy(n => n));

                // Cleared first so the delete acts on a.xml alone and not also on a row the grid
                // selected by itself.
                incoming.FilesListView.ClearSelection();
                incoming.FilesListView.Rows.Cast<DataGridViewRow>().Single(r => ((FileDownload)r.DataBoundItem).Name == "a.xml").Selected = true;
                ((Button)Find(incoming, "deleteFilesBtn")).PerformClick();

                Assert.False(File.Exists(deleted));
                Assert.Equal(new[] { "b.pdf", "c.dat" }, Names(incoming.FilesListView).OrderBy(n => n));
            }
        }

        [Fact]
        public void Recovery_ListsBackupsNewestFirst_ShowsTheSelectedOne_AndRestoresItIntoTheSharedSettings()
        {
            var provider = Start(Settings((1, "u1", "pw")));
            // Written out of stamp order; each backup holds tenants id and id + 50, so 1107151330,
            // with id 11, lists as Hof 11 and Hof 61.
            foreach (var (stamp, id) in new[] { ("1003011200", 10), ("1205201745", 12), ("1107151330", 11) })
            {
                Keep(Backup(stamp));
                Settings((id, "u", "pw"), (id + 50, "u", "pw")).WriteXml(Backup(stamp));
            }

            using (var form = Open(provider, "Wiederherstellung"))
            {
                var recovery = form.Recovery;
                // The two pages exclude each other: the details buttons and grid are visible
                // exactly when the main buttons and the backup list are hidden.
                void AssertPage(bool details)
                {
                    Assert.All(recovery.ToolStripButtonsDetailsPage, b => Assert.Equal(details, b.Visible));
                    Assert.All(recovery.ToolStripButtonsMain, b => Assert.Equal(!details, b.Visible));
                    Assert.Equal(!details, recovery.RecoverableFilesListView.Visible);
                    Assert.Equal(details, form.RecoveryDetails.TenantSelectionDgv.Visible);
                }
                // A deferred query over the ListView's items, so each later use, including after
                // FillRecoveryList, enumerates the list as it is at that moment. The three backups
                // are expected newest first by stamp, not in the order they were written.
                var items = recovery.RecoverableFilesListView.Items.Cast<ListViewItem>();
                Assert.Equal(new[] { ("Mandanten-1205201745.xml", "20.05.2012 17:45"), ("Mandanten-1107151330.xml", "15.07.2011 13:30"), ("Mandanten-1003011200.xml", "01.03.2010 12:00") },
                    items.Where(i => i.Text.StartsWith("Mandanten-1")).Select(i => (i.Text, i.SubItems[1].Text)));

                items.Single(i => i.Text == "Mandanten-1107151330.xml").Selected = true;
                recovery.ShowRecoverableDataBtn.PerformClick();
                Assert.Equal(new[] { "Hof 11", "Hof 61" }, Names(form.RecoveryDetails.TenantSelectionDgv));
                AssertPage(details: true);
                recovery.GoBackBtn.PerformClick();
                AssertPage(details: false);

                recovery.ShowRecoverableDataBtn.PerformClick();
                // Shown again for the same selection and then restored: the list page returns, and
                // the restored tenants reach the tenant grid, the provider's Settings and
                // Mandanten.xml. The save keeps the previous Hof 1 set in the newest backup, which
                // the refilled list also shows.
                recovery.RecoverTenantXmlBtn.PerformClick();

                AssertPage(details: false);
                Assert.Equal(new[] { "Hof 11", "Hof 61" }, Names(form.TenantSelection.TenantSelectionDgv));
                Assert.Equal(new[] { "Hof 11", "Hof 61" }, Tenants(provider.Settings));
                Assert.Equal(new[] { "Hof 11", "Hof 61" }, Tenants(Saved(SettingsFile)));
                Assert.Equal(new[] { "Hof 1" }, Tenants(Saved(LatestSaveBackup())));
                Assert.Contains(items, i => i.Text == Path.GetFileName(LatestSaveBackup()));

                // The last row was chosen, then the list is read again with fewer backups.
                items.Last().Selected = true;
                File.Delete(Backup("1003011200"));
                File.Delete(Backup("1107151330"));
                form.FillRecoveryList();
                // The last row chosen before the refill is gone now; selecting a row of the
                // shorter list must still work.
                items.First().Selected = true;
            }
            // The restore brings up two dialogs through Ui, the confirmation first and then the
            // question whether to save.
            Assert.Equal(new[] { "Dialog: Wiederherstellen", "Dialog: Wollen Sie die Einstellungen speichern?" }, Ui.Shown);
        }

        [Fact]
        public void Import_TakesThePickedFileRevisedAsTheSharedSettings()
        {
            var provider = Start(Settings((1, "u1", "pw")));
            Keep(Globals.PathSettingsDirectory + "temp.xml");
            var picked = Settings((31, "u31", "pw"));
            picked.Dateitypen.Rows.Add(31, "LKV", dir, true, "");
            // A type row with an empty name: the import drops it, so only LKV reaches the provider
            // and Mandanten.xml, while the backup keeps the earlier Hof 1 set.
            picked.Dateitypen.Rows.Add(31, "", dir, true, "");
            FakeProvider.SelectedFile = WriteFile(picked);

            using (var form = Open(provider, "Wiederherstellung"))
            {
                form.Recovery.ImportTenantXmlBtn.PerformClick();

                Assert.Equal(new[] { "Hof 31" }, Names(form.TenantSelection.TenantSelectionDgv));
                Assert.Equal(new[] { "Hof 31" }, Tenants(provider.Settings));
                Assert.Equal(new[] { "LKV" }, provider.Settings.Dateitypen.Rows().Select(r => r.DateiTyp));
            }
            Assert.Equal(new[] { (31, "LKV") }, Saved(SettingsFile).Dateitypen.Rows().Select(r => (r.ID, r.DateiTyp)));
            Assert.Equal(new[] { "Hof 1" }, Tenants(Saved(LatestSaveBackup())));
        }

        /// <summary>Runs the click while handling the dialog it opens, as the user would, once it is idle.</summary>
        private static void WithDialog(Action click, Action<Form> handle)
        {
            // Application.Idle is raised when a message loop runs empty; ShowDialog runs its own
            // loop, so this handler runs while click is still blocked inside the dialog.
            EventHandler idle = (sender, e) =>
            {
                // ToList copies the open forms first, since closing a dialog removes it from
                // Application.OpenForms during the loop; Close on a modal form ends its ShowDialog
                // and lets click return.
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    handle(dialog);
                    dialog.Close();
                }
            };
            Application.Idle += idle;
            // Removed in finally, so a click that throws leaves no handler behind to act on
            // dialogs opened by later code.
            try { click(); } finally { Application.Idle -= idle; }
        }

        [Fact]
        public void Tenants_QueryAddsADeviceOfTheSelectedTenant_AndNewTenantTakesTheNextId()
        {
            var provider = Start(Settings((1, "u1", "pw"), (4, "u4", "pw")));
            using (var form = Open(provider, "Mandanten"))
            {
                var grid = form.Tenants.TenantsDgv;
                // Row 1 is tenant 4, so the device that buttonAnlegen creates carries ID 4 and
                // MTID 1.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                WithDialog(form.Tenants.QueryDeviceBtn.PerformClick, dialog => ((Button)Find(dialog, "buttonAnlegen")).PerformClick());
                var device = Assert.Single(provider.Settings.Melktechnik.Rows());
                Assert.Equal((4, 1, "Melktechnik"), (device.ID, device.MTID, device.TYPID));

                // A new tenant takes the highest ID plus one, 4 + 1 = 5, and not the row count
                // plus one, 3; it becomes the current grid row, index 2.
                form.Tenants.NewTenantBtn.PerformClick();
                Assert.Equal(new[] { 1, 4, 5 }, provider.Settings.Mandanten.Rows().Select(r => r.ID));
                Assert.Equal(2, grid.CurrentRow.Index);
            }
        }

        [Fact]
        public void Tenants_FileTypeTypedIntoTheNewRowIsSaved_AnUntouchedNewRowIsNot()
        {
            var ds = Settings((1, "u1", "pw"), (2, "u2", "pw"));
            foreach (var t in ds.Mandanten.Rows()) t.Sendepfad = dir;
            ds.Dateitypen.Rows.Add(2, "RDV", dir, true, "");
            var provider = Start(ds);
            var lkv = Directory.CreateDirectory(Path.Combine(dir, "lkv")).FullName;
            var shown = new System.Collections.Generic.List<string>(); // message boxes, which the tenant editor shows itself
            void Note(Form dialog) => shown.Add(dialog.GetType().Name);
            using (var form = Open(provider, "Mandanten"))
            {
                DataGridView tenants = form.Tenants.TenantsDgv, grid = form.Tenants.FileTypesDgv;
                // As the user's click or Tab: the focus in the grid, the current cell moved, then idle.
                void Go(DataGridView owner, int column, int row) =>
                    WithDialog(() => { owner.Focus(); owner.CurrentCell = owner[column, row]; Application.DoEvents(); }, Note);
                // Type writes into the current cell and then moves to the column given, so Type(1,
                // "LKV") fills column 0, the type, and Type(2, lkv) fills column 1, the folder,
                // leaving column 2, the display flag, current.
                void Type(int column, string text) { grid.BeginEdit(true); grid.EditingControl.Text = text; Go(grid, column, grid.CurrentCell.RowIndex); }

                // Entering the new row shows its defaults: the "<Typ>" text, an empty folder and
                // false. Leaving it for tenant row 1 without typing must add no row, so only RDV
                // remains.
                Go(grid, 0, grid.NewRowIndex);
                Assert.Equal(new object[] { "\"<Typ>\"", "", false }, grid.CurrentRow.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Go(tenants, 0, 1);
                Assert.Equal(new[] { "RDV" }, provider.Settings.Dateitypen.Rows().Select(r => r.DateiTyp));

                Go(grid, 0, grid.NewRowIndex);
                Type(1, "LKV");
                Type(2, lkv);
                grid.CurrentCell.Value = true;
                // Moving to tenant row 1 above made tenant 2 current, so the typed row is saved
                // with ID 2, after RDV.
                WithDialog(form.Tenants.SaveTenantXmlFileBtn.PerformClick, Note);
            }
            // No message box means every row and field check passed.
            Assert.Empty(shown);
            Assert.Equal(new[] { (2, "RDV", dir, true), (2, "LKV", lkv, true) }, Saved(SettingsFile).Dateitypen.Rows().Select(r => (r.ID, r.DateiTyp, r.Pfad, r.Anzeige)));
        }

        [Fact]
        public void Tenants_AFailedRowOrFieldCheckIsShown_AndStopsTheSave()
        {
            var ds = Settings((1, "u1", "pw"));
            ds.Mandanten.Rows()[0].Sendepfad = dir;
            ds.Dateitypen.Rows.Add(1, "RDV", dir, true, "");
            ds.Dateitypen.Rows.Add(1, "LKV", dir, true, "");
            var provider = Start(ds);
            // The file text before any edit; every save below must be stopped, leaving
            // Mandanten.xml character for character the same.
            var saved = File.ReadAllText(SettingsFile);
            var shown = new System.Collections.Generic.List<string>();
            void Note(Form dialog) => shown.Add(dialog.GetType().Name);
            using (var form = Open(provider, "Mandanten"))
            {
                var grid = form.Tenants.FileTypesDgv;
                void Save() => WithDialog(form.Tenants.SaveTenantXmlFileBtn.PerformClick, Note);
                grid.Focus();
                grid.CurrentCell = grid[1, 0];
                // Column 1 is the folder, so row 0 gets a relative path.
                grid.CurrentCell.Value = "relativ";
                WithDialog(() => { grid.CurrentCell = grid[1, 1]; Application.DoEvents(); }, Note);
                Assert.Single(shown); // the relative path, when its row is left
                Save();
                grid[1, 0].Value = dir;
                grid[0, 1].Value = "\"<Typ>\"";
                Save();
                grid[0, 1].Value = "LKV";
                var name = Find(form, "textBoxBezeichnung");
                name.Focus();
                name.Text = "";
                Save(); // the name's check keeps the focus
            }
            // Four boxes: one for leaving the row with the relative path, one for the first save
            // with that path still there, one for the save with the "<Typ>" text in row 1, and one
            // for the save with the empty tenant name. None of them went through Ui.
            Assert.Equal(4, shown.Count);
            Assert.Empty(Ui.Shown);
            Assert.Equal(saved, File.ReadAllText(SettingsFile));
        }

        [Fact]
        public void ProtokollAndInfo_OpenOnTheProtocolFolderAndTheAssemblysData()
        {
            var provider = Start(Settings((1, "u1", "pw")));
            var index = Path.Combine(Globals.PathXmlLogDirectory, "index.xml");
            Keep(index);
            if (!File.Exists(index)) ProtokollXML.protXML.CreateDirIndexXML(index, "Protokollierung");
            var shown = new System.Collections.Generic.List<string>();
            using (var form = Open(provider, "Transfer"))
            {
                foreach (ToolStripItem item in form.Controls.OfType<ToolStrip>().Single().Items)
                {
                    WithDialog(item.PerformClick, dialog => shown.Add(dialog is FormInfo
                        ? Find(dialog, "lbl_description").Text + "|" + Find(dialog, "lbl_copyright").Text + "|" + Find(dialog, "link_ws").Text
                        : dialog.GetType().Name));
                }
            }
            var assembly = typeof(FormInfo).Assembly;
            Assert.Equal(new[] { "FormProtokoll", ((System.Reflection.AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyDescriptionAttribute))).Description
                + "|" + ((System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyCopyrightAttribute))).Copyright + "|" + Globals.WebServiceUrl }, shown);
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public void FileEvent_AddsItsRowOnlyWhenMissing_AndSavesTheTypedValues()
        {
            var ds = Settings((1, "u1", "pw"));
            ds.DateiEvent.Rows.Add(1, 5, dir, "alt.txt");
            var provider = Start(ds);

            using (var existing = new FormFileEvent(1, 5))
            {
                existing.Show();
                Assert.Equal("alt.txt", Find(existing, "textBoxDatei").Text);
            }
            // Opening the form for an ID and MTID pair that already has a row adds no second row.
            Assert.Single(provider.Settings.DateiEvent.Rows());

            using (var form = new FormFileEvent(1, 7))
            {
                form.Show();
                // For MTID 7, which has no row yet, Show itself adds one with tenant ID 1.
                var row = Assert.Single(provider.Settings.DateiEvent.Rows(), r => r.MTID == 7);
                Control folder = Find(form, "textBoxVerzeichnis"), file = Find(form, "textBoxDatei"), save = Find(form, "buttonSave");
                folder.Focus();
                folder.Text = dir;
                file.Focus(); // leaving a box writes it into the row
                file.Text = "melk.csv";
                // Moving the focus to the button leaves the file box, so both typed values are in
                // the row before the assert and before the save.
                save.Focus();
                Assert.Equal((1, dir, "melk.csv"), (row.ID, row.Verzeichnis, row.Datei));
                ((Button)save).PerformClick();
            }
            Assert.Equal(new[] { (1, 5, dir, "alt.txt"), (1, 7, dir, "melk.csv") },
                Saved(SettingsFile).DateiEvent.Rows().Select(r => (r.ID, r.MTID, r.Verzeichnis, r.Datei)).OrderBy(r => r.MTID));
            // A device with its events can be written by the data contract serializer.
            new System.Runtime.Serialization.DataContractSerializer(typeof(Device)).WriteObject(Stream.Null, new Device(1) { EventByFile = new FileEvent(1), EventByTime = new TimeEvent(1) });
        }
    }
}
