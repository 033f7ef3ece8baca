/*
 * Tests of how TransSettingsProvider saves and reads the tenant settings file, and of how
 * DataReviser drops incomplete rows. They inherit ProgramStateTest, which replaces the message
 * boxes with a RecordingInteractor that answers Yes unless told otherwise, and which restores
 * every file passed to Keep. Reading goes through FakeProvider. Its static HideFiles flag makes
 * every file look missing until a test clears it, which sends the provider to the manual-selection
 * path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Utilities;
using Xunit;

namespace TransClient.Tests
{
    public class SettingsTests : ProgramStateTest
    {
        [Fact]
        public void SaveClientDataSet_BacksUpOldFileAndWritesTenantWithFileTypes()
        {
            // The settings and backup folders must exist before Mandanten.xml and its backup can
            // be written.
            EnsureProgramFolders();
            var file = Globals.PathSettingsDirectory + "Mandanten.xml";
            // The backup is named after the minute of the save, which may roll over during the test.
            var backups = new[] { DateTime.Now, DateTime.Now.AddMinutes(1) };
            Keep(file);
            // Both possible backup names are passed to Keep, so whichever one the save writes is
            // removed again on Dispose.
            foreach (var time in backups) Keep(Globals.PathBackupDirectory + "Mandanten-" + time.ToString("yyMMddHHmm") + ".xml");
            // The old file holds tenant 7, which the save is expected to move into the backup.
            Settings((7, "alt", "pw")).WriteXml(file);
            var settings = Settings((8, "neu", "pw"));
            // The first value, 8, ties this file type to tenant 8 through the MandantenDateitypen
            // relation checked below.
            settings.Dateitypen.Rows.Add(8, "LKV", "C:\\Daten\\LKV", true, "");

            TransSettingsProvider.SaveClientDataSet(settings);

            // The base constructor sets HideFiles to true. Clearing it lets the reader see the
            // files just written.
            FakeProvider.HideFiles = false;
            var reader = new FakeProvider();
            // Array.Find returns default(DateTime) when neither backup name exists, and the next
            // assertion rejects that.
            var backup = Array.Find(backups, t => File.Exists(Globals.PathBackupDirectory + "Mandanten-" + t.ToString("yyMMddHHmm") + ".xml"));
            Assert.NotEqual(default, backup);
            var old = reader.ReadTenantDataFromFile(Globals.PathBackupDirectory + "Mandanten-" + backup.ToString("yyMMddHHmm") + ".xml");
            Assert.Equal(7, Assert.Single(old.Mandanten.Rows()).ID);
            var saved = reader.ReadTenantDataFromFile(file);
            var tenant = Assert.Single(saved.Mandanten.Rows());
            Assert.Equal(8, tenant.ID);
            // Follows the MandantenDateitypen relation from tenant 8 to its file types and expects
            // exactly the one added above.
            var fileType = (Einstellungen.DateitypenRow)Assert.Single(tenant.GetChildRows("MandantenDateitypen"));
            Assert.Equal("LKV", fileType.DateiTyp);
            // Exactly one confirmation dialog was asked. It is recorded by its heading and
            // answered with the default Yes.
            Assert.Equal(new[] { "Dialog: Wollen Sie die Einstellungen speichern?" }, Ui.Shown);

            // Declining the question leaves the file as it is.
            Ui.Answer = DialogResult.No;
            // With No as the answer, the file must still hold tenant 8 and not tenant 9.
            TransSettingsProvider.SaveClientDataSet(Settings((9, "nein", "pw")));
            Assert.Equal(8, Assert.Single(reader.ReadTenantDataFromFile(file).Mandanten.Rows()).ID);
        }

        /// <summary>
        /// Three outcomes for the selected file while the settings file looks missing: a valid
        /// tenant file, a cancelled dialog (null), and a file with a user but no tenant. The
        /// expected messages are joined by '|' and each is matched by its start.
        /// </summary>
        [Theory]
        [InlineData("tenant file", "Hof 5", "")]
        [InlineData("cancelled", "Ausfüllen", "Info: Sie müssen eine gültige Mandanten.xml auswählen|Error: Probleme beim öffnen der Datei")]
        [InlineData("empty file", "Ausfüllen", "Error: Es konnten keine Mandantendaten eingelesen werden.")]
        public void WithoutSettingsFile_ReadsSelectedFileElseGivesTemplateTenant(string selection, string expectedTenant, string expectedMessages)
        {
            var empty = new Einstellungen();
            empty.Nutzer.Rows.Add("u1", "Anna", DateTime.Today, "True");
            // The "empty file" case writes settings with only a Nutzer row, so the file parses but
            // holds no tenant.
            FakeProvider.SelectedFile = selection == "tenant file" ? WriteFile(Settings((5, "u5", "pw")))
                : selection == "empty file" ? WriteFile(empty) : null;

            var settings = new FakeProvider().Settings;

            // Both failing cases end with one template tenant named "Ausfüllen".
            Assert.Equal(expectedTenant, Assert.Single(settings.Mandanten.Rows()).Bezeichnung);
            // RemoveEmptyEntries turns the empty string of the first case into zero expected
            // messages.
            var expected = expectedMessages.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(expected.Length, Ui.Shown.Count);
            for (var i = 0; i < expected.Length; i++) Assert.StartsWith(expected[i], Ui.Shown[i]);
        }

        [Fact]
        public void Revise_DropsIncompleteRowsAndReturnsSavedFile()
        {
            EnsureProgramFolders();
            // Keep makes sure a temp.xml written in the settings folder is restored or deleted on
            // Dispose.
            Keep(Globals.PathSettingsDirectory + "temp.xml");
            var ds = Settings((1, "u1", "pw"));
            ds.Dateitypen.Rows.Add(1, "LKV", "C:\\LKV", true, "");
            // The file type with an empty type name and the user with a whitespace-only ID are the
            // rows expected to be dropped.
            ds.Dateitypen.Rows.Add(1, "", "C:\\leer", true, "");
            ds.Nutzer.Rows.Add("u1", "Anna", DateTime.Today, "True");
            ds.Nutzer.Rows.Add("  ", "Niemand", DateTime.Today, "True");

            var path = new DataReviser().Revise(ds);

            // The path is passed as the message, so a failure shows which file was missing.
            Assert.True(File.Exists(path), path);
            var saved = new Einstellungen();
            saved.ReadXml(path);
            Assert.Single(saved.Mandanten.Rows());
            Assert.Equal("LKV", Assert.Single(saved.Dateitypen.Rows()).DateiTyp);
            Assert.Equal("u1", Assert.Single(saved.Nutzer.Rows()).user);
        }
    }
}
