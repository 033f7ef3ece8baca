/*
 * Holds application-wide values and per-row settings. The static paths are built once under the
 * common application data folder, and the web service URL comes from the application settings.
 * FilesToSend is a static list shared by all code that reads it, and boWatch is a static flag.
 * Each instance copies program path, database, query file, send log, target path and the auto-send
 * flag from one DataRow when it is constructed, and then exposes them read-only. The static values
 * exist without any instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace TransClient.Utilities
{
    public class Globals
    {
        private static readonly string applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// The base path and every subfolder path end in a backslash, so callers can append a file
        /// name by plain concatenation, as Utils.SaveToXmlFile does with Mandanten.xml.
        /// </summary>
        private static readonly string settingsBasePath = Path.Combine(applicationDataPath, @"DraneNo\Trans\");

        // Pfade
        public static readonly string PathSettingsDirectory = Path.Combine(settingsBasePath, @"Einstellungen\");
        public static readonly string PathTempDirectory = Path.Combine(settingsBasePath, @"Temp\");
        public static readonly string PathBackupDirectory = Path.Combine(settingsBasePath, @"Sicherung\");
        public static readonly string PathXmlLogDirectory = Path.Combine(settingsBasePath, @"ProtokollXML\");

        public static readonly string UrlEltevoHomepage = @"https://www.verband.example";
        /// <summary>
        /// Read from application settings during static initialization of this class.
        /// </summary>
        public static readonly string WebServiceUrl = Properties.Settings.Default.TransClient_TransWebservice_trans_eltevo_net;

        #region Member

        protected bool boAutoConnect;

        protected string stProgrammPfad = string.Empty;
        protected string stDatabase = string.Empty;
        protected string stInputDatei = string.Empty;
        protected string stLogSend = string.Empty;
        protected string stZielPfad = string.Empty;

        public static bool boWatch = false;

        #endregion

        /// <summary>
        /// Every column is read by name, and a missing column throws. A DBNull value becomes an
        /// empty string through ToString.
        /// </summary>
        public Globals(DataRow drMT)
        {
            stProgrammPfad = drMT["ProgrammPfad"].ToString();
            stDatabase = drMT["Datenbank"].ToString();
            stInputDatei = drMT["AbfrageDatei"].ToString();
            stLogSend = drMT["Sendeprotokoll"].ToString();
            stZielPfad = drMT["ZielPfad"].ToString();

            // Only the exact text "True" turns auto-connect on. A boolean column yields "True"
            // from ToString, but a text column holding "true" or "1" leaves it off.
            if (drMT["AutoSenden"].ToString().Equals("True"))
            {
                boAutoConnect = true;
            }
            else
            {
                boAutoConnect = false;
            }
        }

        #region Properties
        private static readonly object _filesLock = new object();
        private static List<string> _filesList = new List<string>();

        /// <summary>
        /// The lock covers reading and replacing the list reference. The getter hands out the
        /// shared list instance itself.
        /// </summary>
        public static List<string> FilesToSend
        {
            get
            {
                lock (_filesLock)
                {
                    return _filesList;
                }
            }
            set
            {
                lock (_filesLock)
                {
                    _filesList = value;
                }
            }
        }

        public string Programm
        {
            get
            {
                return stProgrammPfad;
            }
        }

        public string Database
        {
            get
            {
                return stDatabase;
            }
        }

        public string InputFile
        {
            get
            {
                return stInputDatei;
            }
        }

        public string LogSend
        {
            get
            {
                return stLogSend;
            }
        }

        public bool AutoConnect
        {
            get
            {
                return boAutoConnect;
            }
        }

        public string ZielPfad
        {
            get
            {
                return stZielPfad;
            }
        }

        #endregion
    }
}
