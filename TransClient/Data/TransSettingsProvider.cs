/*
 * Loads the tenant settings from Mandanten.xml in the settings directory into a shared
 * Einstellungen dataset and saves them back. A lazily created single instance reads the file in
 * its constructor. If the file is absent, the user picks one in a dialog, and when reading fails
 * or yields no tenant rows, a placeholder tenant is added so the program can still open. Messages
 * go through the static UserInteractor, and the file checks, reads and dialog are virtual so
 * subclasses can replace them. Saving either asks first and keeps a timestamped backup, or
 * overwrites silently.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.UI;
using TransClient.Utilities;

namespace TransClient.Data
{
    public class TransSettingsProvider
    {
        /// <summary>
        /// Static, so each construction of a provider, including a subclass, replaces the settings
        /// that every instance returns.
        /// </summary>
        protected static Einstellungen _settings;
        protected static TransSettingsProvider _instance;

        public virtual IDataReviser DataReviser { get; set; } = new DataReviser();

        public static IGraphicalUserInteractor UserInteractor { get; set; } = new MessageBoxUserInteractor();

        /// <summary>
        /// Creates the instance only if none exists; calling it again leaves the loaded settings
        /// untouched.
        /// </summary>
        public static void InitializeForGlobalUse()
        {
            if (_instance == null)
            {
                // Instance initializes _settings.
                _instance = new TransSettingsProvider();
            }
        }

        public static TransSettingsProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TransSettingsProvider();
                }

                return _instance;
            }
        }


        /// <summary>
        /// Reading happens here, so the first access to Instance triggers the file read and any
        /// dialogs.
        /// </summary>
        protected TransSettingsProvider()
        {
            _settings = ErstelleMandantenDataset();
        }

        public virtual Einstellungen Settings => _settings;

        /// <summary>
        /// The reader handles most errors itself; anything that still escapes, such as from its
        /// message calls or the directory creation in its fallback, is shown as a plain message.
        /// The possibly empty dataset is returned anyway.
        /// </summary>
        private Einstellungen ErstelleMandantenDataset()
        {
            var settingsDataSet = new Einstellungen();

            try
            {
                // The same spelling as the saves, since file names are case-sensitive on some
                // systems.
                var settingsFilePath = Globals.PathSettingsDirectory + "Mandanten.xml";
                ReadSettingsFromFile(settingsDataSet, settingsFilePath);
            }
            catch (Exception ex)
            {
                UserInteractor.ShowMessage(ex.Message);
            }

            return settingsDataSet;
        }

        /// <summary>
        /// Reads any given file into a fresh dataset without touching the shared settings, with the
        /// same dialog and placeholder fallbacks.
        /// </summary>
        public Einstellungen ReadTenantDataFromFile(string path)
        {
            Einstellungen tenantDataSet = new Einstellungen();
            ReadSettingsFromFile(tenantDataSet, path);
            return tenantDataSet;
        }

        private void ReadSettingsFromFile(Einstellungen settingsDataSet, string settingsFilePath)
        {
            var tmpPath = settingsFilePath;
            try
            {
                if (FileExists(tmpPath))
                {
                    // Clears first, so a dataset that already holds rows is not merged with the
                    // file's content.
                    settingsDataSet.Clear();
                    FillDataSetFromXmlFile(settingsDataSet, tmpPath);
                }
                else
                {
                    tmpPath = GetManuallySelectedFilePath();
                    if (tmpPath == null)
                    {
                        UserInteractor.ShowInfo("Sie müssen eine gültige Mandanten.xml auswählen, andernfalls kann transfer.example nicht gestartet werden.", "Ungültige Eingabe");
                        // Thrown into this method's own catch, which then shows the error and
                        // installs the placeholder tenant.
                        throw new InvalidOperationException("Es wurde keine Mandanten.xml ausgewählt!");
                    }

                    FillDataSetFromXmlFile(settingsDataSet, tmpPath);
                }

                // An empty file, or one without tenant rows, still ends up holding one tenant row:
                // the placeholder.
                if (settingsDataSet.Mandanten.Rows<Einstellungen.MandantenRow>().Any() == false)
                {
                    UserInteractor.ShowError("Es konnten keine Mandantendaten eingelesen werden.\nBitte tragen Sie die Daten im Reiter 'Mandanten' ein.", "Ungültige Mandantendaten");
                    AddTenantTemplate(settingsDataSet);
                }
            }
            catch (Exception ex)
            {
                UserInteractor.ShowError("Probleme beim öffnen der Datei " + tmpPath + ",\n bitte wenden Sie sich an den Support! 01234/567890\nFehlermeldung:\n" + ex.Message + "\n" + ex.StackTrace, "Fehler beim Einlesen der Mandantendaten");
                // Clearing drops any partly read rows, so the placeholder is the only tenant.
                settingsDataSet.Clear();
                AddTenantTemplate(settingsDataSet);
            }
        }

        private static void AddTenantTemplate(Einstellungen settingsDataSet)
        {
            // The placeholder values prompt the user to fill them in, and the send path directory
            // is created so the placeholder points to an existing folder.
            var tenant = new Tenant(1) { user = "Ausfüllen", AE = "Ausfüllen", Bezeichnung = "Ausfüllen", Betriebsnummer = "Ausfüllen", Sendepfad = "C:\\Daten\\Senden" };
            Directory.CreateDirectory("C:\\Daten\\Senden");
            settingsDataSet.Mandanten.AddMandantenRow(tenant.FillDataRow(settingsDataSet.Mandanten.NewMandantenRow()));
        }

        protected virtual bool FileExists(string stEinlespfad)
        {
            return File.Exists(stEinlespfad);
        }

        protected virtual void FillDataSetFromXmlFile(Einstellungen ds, string filePath)
        {
            ds.ReadXml(filePath, XmlReadMode.Auto);
        }

        public virtual string GetManuallySelectedFilePath()
        {
            var formMandant = new FormUpdateMandant();
            if (formMandant.ShowDialog() == DialogResult.OK)
            {
                return formMandant.SelectedFilePathFull;
            }

            return null;
        }

        public static void SaveClientDataSet(Einstellungen settings)
        {
            // The stamp runs from the two-digit year to the minute, so saves within the same
            // minute share one backup name.
            var dateTimeString = "Mandanten-" + DateTime.Now.ToString("yyMMddHHmm") + ".xml";

            var messageBoxText = "Einstellungen unter " + Globals.PathSettingsDirectory + "Mandanten.xml speichern. \n" +
                "Der alte Stand wird unter " + Globals.PathBackupDirectory + dateTimeString + " gesichert. ";
            var messageBoxHeading = "Wollen Sie die Einstellungen speichern?";

            if (UserInteractor.ShowDialog(messageBoxText, messageBoxHeading) == DialogResult.Yes)
            {
                if (File.Exists(Globals.PathSettingsDirectory + "Mandanten.xml"))
                {
                    // Sichern
                    if (File.Exists(Globals.PathBackupDirectory + dateTimeString))
                    {
                        // File.Copy without overwrite throws if the target exists, so an earlier
                        // backup from the same minute is deleted first.
                        File.Delete(Globals.PathBackupDirectory + dateTimeString);
                    }
                    File.Copy(Globals.PathSettingsDirectory + "Mandanten.xml", Globals.PathBackupDirectory + dateTimeString);
                }

                // Also written when no previous file existed; in that case no backup is made.
                settings.WriteXml(Globals.PathSettingsDirectory + "Mandanten.xml");
            }
        }


        /// <summary>
        /// Saves provided user settings in settings-folder without checking whether the file already exists. Hence, it overrides the existing settings file.
        /// </summary>
        /// <param name="settings"></param>
        public void SaveClientDataSetQuietly(Einstellungen settings)
        {
            settings.WriteXml(Globals.PathSettingsDirectory + "Mandanten.xml");
        }
    }
}
