/*
 * Shared harness for the tests in this project, which run one after another because they share
 * static state. RecordingInteractor stands in for the message boxes: it records each call as
 * "Kind: text" and answers dialogs with a result the test can set. FakeProvider subclasses
 * TransSettingsProvider to hide files on disk and to return a chosen path instead of opening the
 * file dialog. It also exposes the provider's static settings. ProgramStateTest installs the
 * interactor, resets the FakeProvider statics and collects undo actions that Dispose runs newest
 * first, restoring files and removing folders the test created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.UI;
using TransClient.Utilities;

// The tests share static state: TransSettingsProvider and the folders of Globals.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TransClient.Tests
{
    public sealed class RecordingInteractor : IGraphicalUserInteractor
    {
        /// <summary>
        /// Defaults to Yes, so any question asking for confirmation lets the code go on unless a
        /// test sets No.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Dialogs are recorded by their heading; messages, infos and errors by their message text.
        /// </summary>
        public DialogResult ShowDialog(string message, string heading) { Shown.Add("Dialog: " + heading); return Answer; }
        public void ShowMessage(string message) => Shown.Add("Message: " + message);
        public void ShowInfo(string message, string heading) => Shown.Add("Info: " + message);
        public void ShowError(string message, string heading) => Shown.Add("Error: " + message);
    }

    /// <summary>Hides all files while HideFiles is set; the file dialog "selects" SelectedFile.</summary>
    public class FakeProvider : TransSettingsProvider
    {
        /// <summary>
        /// Static, so provider instances created by the program itself see the same setting. While
        /// it is true, every FileExists check fails.
        /// </summary>
        public static bool HideFiles = true;
        public static string SelectedFile;
        /// <summary>
        /// Gives tests read and write access to the provider's static _settings, so one test's
        /// cached settings can be put back for the next.
        /// </summary>
        public static Einstellungen Shared { get => _settings; set => _settings = value; }
        protected override bool FileExists(string path) => !HideFiles && base.FileExists(path);
        /// <summary>
        /// Null stands for a user who cancels the dialog.
        /// </summary>
        public override string GetManuallySelectedFilePath() => SelectedFile;
    }

    /// <summary>Installs a RecordingInteractor; Dispose restores it, the shared settings and whatever Keep / EnsureDirectory noted.</summary>
    public abstract class ProgramStateTest : IDisposable
    {
        protected readonly RecordingInteractor Ui = new RecordingInteractor();
        /// <summary>
        /// Per-instance temp folder used by WriteFile and deleted in Dispose.
        /// </summary>
        private readonly string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Field initializers run before the constructor body replaces these values, so the
        /// previous interactor and settings are captured for Dispose.
        /// </summary>
        private readonly IGraphicalUserInteractor savedUi = TransSettingsProvider.UserInteractor;
        private readonly Einstellungen savedSettings = FakeProvider.Shared;
        private readonly List<Action> restore = new List<Action>();

        /// <summary>
        /// rmdir from the C library, used only as the fallback in EnsureDirectory.
        /// </summary>
        [DllImport("libc", EntryPoint = "rmdir")]
        private static extern int RemoveDirectory(string path);

        protected ProgramStateTest()
        {
            TransSettingsProvider.UserInteractor = Ui;
            // Resets statics that a previous test may have changed.
            FakeProvider.HideFiles = true;
            FakeProvider.SelectedFile = null;
            // Registered here so that, if the folder is missing now, it is removed after the test.
            EnsureDirectory("C:\\Daten\\Senden"); // created by the template tenant
        }

        protected void Keep(string path)
        {
            // Takes a snapshot now. Null means the file was absent, so the undo deletes it;
            // otherwise the undo writes the old bytes back.
            var old = File.Exists(path) ? File.ReadAllBytes(path) : null;
            restore.Add(() => { if (old != null) File.WriteAllBytes(path, old); else File.Delete(path); });
        }

        private void EnsureDirectory(string path)
        {
            // Only folders missing at registration get an undo; existing folders are left alone.
            if (Directory.Exists(path)) return;
            restore.Add(() =>
            {
                // The test may not have created the folder after all.
                if (!Directory.Exists(path)) return;
                // Under MONO_IOMAP, C:\Daten\Senden is created as one literal name that Directory.Delete cannot find.
                try { Directory.Delete(path, true); } catch (IOException) { RemoveDirectory(Path.GetFullPath(path)); }
            });
        }

        /// <summary>The folders the program's Main makes before a job runs.</summary>
        protected void EnsureProgramFolders()
        {
            // Registered before the folders below. Since undo runs in reverse, this folder is
            // handled after them.
            EnsureDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DraneNo"));
            foreach (var dir in new[] { Globals.PathSettingsDirectory, Globals.PathTempDirectory, Globals.PathBackupDirectory, Globals.PathXmlLogDirectory })
            {
                // The Globals paths have file names appended directly, as in PathSettingsDirectory
                // + "Mandanten.xml", so the trailing backslash is trimmed for the check.
                EnsureDirectory(dir.TrimEnd('\\'));
                // Created only after registration, so its undo deletes the folder only when it was
                // missing before.
                Directory.CreateDirectory(dir);
            }
        }

        protected string WriteFile(Einstellungen ds)
        {
            // A unique name, so several files written in one test do not clash.
            var path = Path.Combine(temp, Guid.NewGuid().ToString("N") + ".xml");
            ds.WriteXml(path);
            return path;
        }

        /// <summary>
        /// Each tuple becomes one tenant. For example, ID 5 gives "Hof 5", Betriebsnummer "276005"
        /// and AE "AE5".
        /// </summary>
        protected static Einstellungen Settings(params (int Id, string User, string Pw)[] tenants)
        {
            var ds = new Einstellungen();
            foreach (var t in tenants)
            {
                var tenant = new Tenant(t.Id) { Bezeichnung = "Hof " + t.Id, Betriebsnummer = "27600" + t.Id, AE = "AE" + t.Id, user = t.User, pw = t.Pw };
                // FillDataRow copies the Tenant into a new row, which AddMandantenRow then adds to
                // the table.
                ds.Mandanten.AddMandantenRow(tenant.FillDataRow(ds.Mandanten.NewMandantenRow()));
            }
            return ds;
        }

        public void Dispose()
        {
            // The newest undo runs first, so a file is restored before the folder registered ahead
            // of it is removed.
            restore.Reverse();
            restore.ForEach(undo => undo());
            TransSettingsProvider.UserInteractor = savedUi;
            FakeProvider.Shared = savedSettings;
            Directory.Delete(temp, true);
        }
    }
}
