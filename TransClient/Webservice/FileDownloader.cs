/*
 * Downloads the files waiting on the web service for one client and stores each in its local
 * folder, logging every step to a temporary protocol XML. Download builds a request with one row
 * for each configured file type, plus an "mtm" row when a Melktechnik entry exists. It checks that
 * the service is reachable and starts an asynchronous GetData call. DownloadCompleted handles the
 * reply: it writes the files, reports server errors and events, asks the server to clear what was
 * stored, saves the receive date and closes the protocol. Results reach the UI only through the
 * four public events, and _milkingTechRow must be set by Download before an "mtm" reply is
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ProtokollXML;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.TransWebservice;
using TransClient.Utilities;
using Dateinamen = TransClient.Domain.TransferDataSet.DateinamenRow;

namespace TransClient.Webservice
{
    public class FileDownloader
    {
        /// <summary>
        /// Settings row of the client being served; its name and Betriebsnummer go into the log
        /// header, and letzterEmpfang is updated after a completed download.
        /// </summary>
        private readonly Einstellungen.MandantenRow _clientRow;
        /// <summary>
        /// Settings dataset taken from SettingsProvider in the constructor; its Dateitypen and
        /// Melktechnik tables are filtered by client ID, and the whole dataset is written back to
        /// Mandanten.xml after a download.
        /// </summary>
        private Einstellungen _dsMandanten;
        private int _inMandantID;
        /// <summary>
        /// Protocol ID for the current run: 0 makes Download start a fresh protocol file.
        /// DownloadCompleted replaces it with the server's ID and resets it to 0 in its finally
        /// block.
        /// </summary>
        private int _logId;
        /// <summary>
        /// Melktechnik rows for this client, filled by IsMilkingTechniqueMonitoringActive;
        /// DownloadCompleted reads element 0 when an "mtm" file arrives.
        /// </summary>
        private DataRow[] _milkingTechRow;
        /// <summary>
        /// Path of the temporary protocol file; every log helper in this class writes to it, so
        /// Download and DownloadCompleted share one document.
        /// </summary>
        private readonly string stProtXML;
        private readonly string stAktion;
        private readonly IDataProcessor _dataProcessor;
        private readonly IUtils _utils;
        private readonly IInternetConnectionChecker _internetConnectionChecker;

        /// <summary>
        /// The property initializer runs before the constructor body, so _dsMandanten always comes
        /// from TransSettingsProvider.Instance; setting this property after construction does not
        /// change the dataset already captured.
        /// </summary>
        public virtual TransSettingsProvider SettingsProvider { get; set; } = TransSettingsProvider.Instance;

        public FileDownloader(Einstellungen.MandantenRow clientRow, TransConfig conf)
        {
            _clientRow = clientRow;
            _inMandantID = clientRow.ID;

            stProtXML = System.IO.Path.Combine(Globals.PathTempDirectory, "protokoll.xml");

            stAktion = "EMPFANGEN";

            _dataProcessor = conf.DataProcessor;
            _utils = conf.Utils;
            _internetConnectionChecker = conf.InternetConnectionChecker;

            _dsMandanten = SettingsProvider.Settings;
        }

        /// <summary>
        /// Prepares and starts a download, then returns before any data arrives, because the reply
        /// is handled in DownloadCompleted. Any exception thrown here is logged and reported
        /// through OnException and OnNotification instead of propagating.
        /// </summary>
        public async Task Download(int logId)
        {
            _logId = logId;

            try
            {
                var dsSenden = _dataProcessor.CreateTransferDataset();

                // A zero ID deletes the old temp protocol and creates a new one; a non-zero ID
                // appends this action to the existing document.
                if (_logId == 0)
                {
                    CreateDocument();
                }

                AddActionToLog();
                UpdateLogHeader();

                // When the account info table cannot be created, the method ends here without a
                // notification and without sending a request.
                if (_utils.CreateAccountInfoDataTable(ref dsSenden, _inMandantID.ToString(), _logId, true))
                {
                    var drDateitypen = GetFileTypesTableRowsByClientId(_inMandantID);

                    // Every configured target folder must exist before anything is requested, so a
                    // file returned by the server always has a place to go.
                    if (!CreateDirectories(drDateitypen))
                    {
                        OnNotification?.Invoke("Pfade für die Dateiablage sind nicht korrekt angelegt.", Color.Red);
                        AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, "Pfade für die Dateiablage sind nicht korrekt angelegt.");
                        return;
                    }

                    AddNewFilenameRowWithFileTypeFilledIn(drDateitypen, dsSenden);

                    if (IsMilkingTechniqueMonitoringActive())
                    {
                        AddFilenameRowWithFileTypeSetForMilkingTechniqueMonitoring(dsSenden);
                    }

                    // Zero rows means the client has neither file types nor milking-technique
                    // monitoring configured, so there is nothing to ask for.
                    if (dsSenden.Dateinamen.Rows.Count == 0)
                    {
                        OnNotification?.Invoke("Bitte erfassen Sie unter Einstellungen/Mandanten ", Color.Red);
                        OnNotification?.Invoke("die gewünschten Dateitypen und Speicherpfade ", Color.Red);
                        AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER,  "Es sind keine Dateitypen zum abholen angelegt.");
                        return;
                    }

                    // Only the reachable branch reaches DownloadCompleted, which later closes the
                    // protocol. The else branch therefore closes and saves the protocol itself.
                    if (await _internetConnectionChecker.IsWebsiteReachable(Globals.WebServiceUrl))
                    {
                        OnDownloadStarted?.Invoke();
                        _utils.FillLogTable(ref dsSenden, stProtXML);

                        DownloadData(dsSenden);
                    }
                    else
                    {
                        UpdateLogFooter(stProtXML, stAktion, "");
                        _utils.SummZeileProtokoll(stProtXML);
                        SaveLog(stProtXML, Globals.PathXmlLogDirectory);

                        // IsConnected separates "no internet at all" from "internet up but the
                        // service unreachable", and each case gets its own message.
                        if (await _internetConnectionChecker.IsConnected())
                        {
                            OnNotification?.Invoke("Es konnte keine Internetverbindung mit dem ELTEVO TransWebservice hergestellt werden.", Color.Red);
                        }
                        else
                        {
                            OnNotification?.Invoke("Es konnte keine Internetverbindung hergestellt werden.", Color.Red);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, "Beim Empfang trat ein Fehler auf, die Dateien wurden nicht geholt.");
                AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, exception.Message);

                OnException?.Invoke("Es ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unsere Störstelle!(https://www.agrardienst.example/service/agrarmanagement/)");
                OnNotification?.Invoke("Dateien wurden nicht geholt.", Color.Red);
            }
        }

        /// <summary>
        /// Removes the previous temp protocol and starts a new "Empfangen" document with protocol
        /// ID "0".
        /// </summary>
        protected virtual void CreateDocument()
        {
            File.Delete(stProtXML);
            protXML.CreateXMLDOC(stProtXML, "Empfangen", "0");
        }

        protected virtual void AddActionToLog()
        {
            protXML.AddAktion(stProtXML, stAktion);
        }

        protected virtual void UpdateLogHeader()
        {
            protXML.UpdateKopf(stProtXML, stAktion, "Mandant: " + _clientRow.Bezeichnung + " BNR " + _clientRow.Betriebsnummer, DateTime.Now);
        }
        /// <summary>
        /// The row filter compares the Dateitypen ID column with the client ID, so the result holds
        /// the file-type rows of this client.
        /// </summary>
        protected virtual DataRow[] GetFileTypesTableRowsByClientId(int tenantId)
        {
            return _dsMandanten.Dateitypen.Select("ID = " + tenantId);
        }

        /// <summary>
        /// Keeps trying every folder after a failure, so all folders that can be created do exist.
        /// The result is false if at least one path could not be created.
        /// </summary>
        protected virtual bool CreateDirectories(DataRow[] drDateitypen)
        {
            bool allCreated = true;
            foreach (Einstellungen.DateitypenRow typ in drDateitypen)
            {
                if (!_utils.CreateDirectoryPath(typ.Pfad))
                    allCreated = false;
            }

            return allCreated;
        }

        /// <summary>
        /// Each request row carries only Dateityp; the server uses these types to decide which
        /// files to return.
        /// </summary>
        protected virtual void AddNewFilenameRowWithFileTypeFilledIn(DataRow[] drDateitypen, TransferDataSet dsSenden)
        {
            foreach (Einstellungen.DateitypenRow typ in drDateitypen)
            {
                TransFile transFile = new TransFile
                {
                    Dateityp = typ.DateiTyp
                };

                AddTransFile(dsSenden, transFile);
            }
        }

        private static void AddTransFile(TransferDataSet dsSenden, TransFile transFile)
        {
            dsSenden.Dateinamen.AddDateinamenRow(transFile.FillDataRow(dsSenden.Dateinamen.NewDateinamenRow()));
        }

        /// <summary>
        /// Has a side effect: it stores the matching rows in _milkingTechRow for later use by
        /// DownloadCompleted. It returns true when at least one row matches.
        /// </summary>
        protected virtual bool IsMilkingTechniqueMonitoringActive()
        {
            _milkingTechRow = _dsMandanten.Melktechnik.Select("ID='" + _inMandantID + "'");
            return _milkingTechRow.Length > 0;
        }

        protected virtual void AddFilenameRowWithFileTypeSetForMilkingTechniqueMonitoring(TransferDataSet dsSenden)
        {
            TransFile transFile = new TransFile
            {
                Dateityp = "mtm"
            };

            AddTransFile(dsSenden, transFile);
        }

        protected virtual void AddLogLine(string logfileName, string action, protXML.Status messageType, string message)
        {
            protXML.InsertZeile(logfileName, action, messageType, message);
        }

        protected virtual void UpdateLogFooter(string logfileName, string action, string message)
        {
            protXML.UpdateFuss(logfileName, action, message);
        }

        /// <summary>
        /// The typed dataset is converted to a plain DataSet for the service proxy.
        /// DownloadCompleted is subscribed before GetDataAsync starts, so the reply is delivered to
        /// it.
        /// </summary>
        protected virtual void DownloadData(TransferDataSet dsSenden)
        {
            DataSet ds = DataSetConverter.ToGenericDataSet(dsSenden);

            using (var service = new translkvnet())
            {
                service.GetDataCompleted += DownloadCompleted;
                service.GetDataAsync(ds);
            }
        }

        protected virtual void SaveLog(string logfileName, string logDirectory)
        {
            protXML.SaveProtXml(logfileName, logDirectory);
        }

        public delegate void DownloadStartEventHandler();
        public event DownloadStartEventHandler OnDownloadStarted;

        public delegate void DownloadCompleteEventHandler();
        public event DownloadCompleteEventHandler OnDownloadComplete;

        public delegate void NotificationEventHandler(string message, Color color);
        public event NotificationEventHandler OnNotification;

        public delegate void ExceptionEventHandler(string message);
        public event ExceptionEventHandler OnException;

        /// <summary>
        /// Runs when GetData finishes. It writes each returned file and collects the successfully
        /// stored ones into a new request, which is then sent synchronously to ClearDownloads. The
        /// finally block closes and saves the protocol on every path, including errors and early
        /// returns.
        /// </summary>
        private void DownloadCompleted(object sender, GetDataCompletedEventArgs args)
        {
            TransferDataSet dsDateiliste = new TransferDataSet();

            // Raised before the result is checked, so listeners are told the transfer ended even
            // when it failed.
            OnDownloadComplete?.Invoke();

            try
            {
                // On a service error the method returns here; the finally block still writes the
                // footer and saves the protocol.
                if (args.Error != null)
                {
                    OnNotification?.Invoke(string.Format("Fehler beim Aufruf des Webservice: {0} ", args.Error.Message), Color.Red);
                    AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, string.Format("Fehler beim Aufruf des Webservice: {0} ", args.Error.Message));
                    return;
                }

                DataSetConverter.ToTypedDataSet(args.Result, dsDateiliste);

                _utils.SaveLogAsXml(dsDateiliste ,stProtXML);

                // The server's protocol ID replaces the local one and is sent back with the
                // ClearDownloads request.
                _logId = _utils.GetLogId(dsDateiliste);
                _utils.InsertUserAccountDataInEventLogWindow(dsDateiliste, _clientRow.user);

                Dateinamen[] drTransfer = GetTransferFilesAll(dsDateiliste);

                TransferDataSet dsSenden = _dataProcessor.CreateTransferDataset();
                TransferDataSet.DateinamenDataTable tabDateinamen = dsSenden.Dateinamen;

                int inZaehlerOK = 0;
                int inZaehlerFehler = 0;

                foreach (Dateinamen drow in drTransfer)
                {
                    string stZielVerzeichnis = string.Empty;
                    string stZielDatei;

                    // For "mtm", the target folder is the one holding the milking-technique input
                    // file. The existing input file is first copied to a ".alt" backup, replacing
                    // any older backup; if the input file is missing, an empty one is created
                    // first. An empty backup is deleted again, e.g. a 0-byte in.dat leaves no
                    // in.dat.alt.
                    if (drow.Dateityp.Equals("mtm"))
                    {
                        Globals globals = new Globals(_milkingTechRow[0]);
                        FileInfo fi = new FileInfo(globals.InputFile);
                        if (!fi.Exists)
                            fi.Create().Close();

                        string backupFilePath = fi.FullName + ".alt";
                        fi.CopyTo(backupFilePath, true);
                        stZielVerzeichnis = fi.DirectoryName;

                        FileInfo infoBackupFile = new FileInfo(backupFilePath);
                        if (infoBackupFile.Length == 0)
                        {
                            infoBackupFile.Delete();
                        }
                    }
                    else
                    {
                        // Uses the folder of the first file-type row of this client whose DateiTyp
                        // starts with the returned type. If no row matches, .Pfad throws, which
                        // ends the whole loop in the outer catch.
                        stZielVerzeichnis = GetFileTypesByTenantIdAndFileTypePrefix(_inMandantID, drow.Dateityp).Pfad;
                    } 
                    stZielDatei = System.IO.Path.Combine(stZielVerzeichnis, drow.Dateiname);

                    // Fixed-width name column for the protocol: the name is padded or cut to 24
                    // characters and a space is added. For example, "a.txt" becomes "a.txt"
                    // followed by 20 spaces.
                    string stNameSpalte = drow.Dateiname.PadRight(24).Substring(0, 24) + " ";
                    string stGroesseSpalte = " (" + _utils.GetFileSizeWithUnit(drow.Dateigroesse) + " )";

                    try
                    {
                        // Refuses a name that resolves outside the target folder, such as
                        // "..\\x.dat". Such a file is counted as an error, and nothing is written.
                        if (!IsInsideFolder(stZielVerzeichnis, stZielDatei))
                            throw new IOException("Ungültiger Dateiname: " + drow.Dateiname);

                        WriteFileBinary(stZielDatei, drow);

                        // Only files written successfully are added to the delete request, so
                        // ClearDownloads is asked to remove only what was stored locally.
                        TransFile transFile = new TransFile
                        {
                            Dateiname = drow.Dateiname,
                            Dateigroesse = drow.Dateigroesse,
                            Dateidatetime = drow.Dateidatetime
                        };

                        tabDateinamen.AddDateinamenRow((transFile.FillDataRow(tabDateinamen.NewDateinamenRow()))
                            );
                        OnNotification?.Invoke((drow.Dateiname.PadRight(12).Substring(0, 12)) + " " + _utils.GetFileSizeWithUnit(drow.Dateigroesse).PadRight(12) + "\t" + drow.Dateidatetime + "  " + drow.Dateityp, Color.Black);

                        AddLogLine(stProtXML, stAktion, protXML.Status.INFO, stNameSpalte + stGroesseSpalte.PadRight(15) + " vom " + drow.Dateidatetime + " geholt.");
                        inZaehlerOK += 1;
                    }
                    catch (Exception err)
                    {
                        OnNotification?.Invoke( (drow.Dateiname.PadRight(12).Substring(0, 12) ) 
                                          + " " + _utils.GetFileSizeWithUnit(drow.Dateigroesse).PadRight(11) + "\t" + drow.Dateidatetime + "  "
                                          + drow.Dateityp + " konnte nicht abgelegt werden.\nFehler: " + err.Message, Color.Red);

                        // The first 20 characters of the 25-character name column, padded back to
                        // 21, keep the error lines aligned with the success lines.
                        AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, stNameSpalte.Substring(0, 20).PadRight(21) + stGroesseSpalte.PadRight(15) + " vom " + drow.Dateidatetime + " konnte nicht abgelegt werden.\nFehler: " + err.Message);
                        inZaehlerFehler += 1;
                    }
                }

                //protokollieren der Fehler
                TransferDataSet.FehlerRow[] drFehler = dsDateiliste.Fehler.Rows<TransferDataSet.FehlerRow>();
                // Only server errors flagged for client display are shown and logged.
                drFehler = drFehler.Where(r => r.AnzeigeClient).ToArray();

                foreach (TransferDataSet.FehlerRow drow in drFehler)
                {
                    OnNotification?.Invoke(drow.Ereignistext, Color.Red);
                    AddLogLine(stProtXML, stAktion, protXML.Status.FEHLER, drow.Ereignistext);
                }

                // The "no files" message appears only when the server returned neither files nor
                // visible errors.
                if (drTransfer.Length == 0 && !drFehler.Any())
                {
                    OnNotification?.Invoke("Keine Dateien für die gewählten Dateitypen vorhanden. ", Color.Red);
                    AddLogLine(stProtXML, stAktion, protXML.Status.INFO, "Keine Dateien für die gewählten Dateitypen vorhanden.");
                }

                if (drTransfer.Length > 0)
                {
                    if (OnNotification != null) OnNotification("Dateien geholt: " + drTransfer.Length + " OK: " + inZaehlerOK + "  Fehler: " + inZaehlerFehler, Color.Green);
                    AddLogLine(stProtXML, stAktion, protXML.Status.INFO, "Dateien geholt: " + drTransfer.Length + " OK: " + inZaehlerOK + "  Fehler: " + inZaehlerFehler);
                }

               
                //Protokollieren der Systemmeldungen
                TransferDataSet.EreignisseRow[] drEreignisse = GetTransferEventsAll(dsDateiliste);

                foreach (TransferDataSet.EreignisseRow drow in drEreignisse)
                {
                    // Shows events flagged for the client, except those whose text starts with
                    // "File".
                    if (drow.AnzeigeClient.ToString().Equals("True"))
                    {
                        if (!drow.Ereignistext.StartsWith("File"))
                        {
                            OnNotification?.Invoke(drow.Dateiname + " " + drow.Ereignistext, Color.Black);
                        }
                    }
                }

                //Protokollieren der Updateinformationen
                foreach (TransferDataSet.EreignisseRow drow in drEreignisse)
                {
                    // Update hints are shown in orange; a hint that is also flagged for the client
                    // appears a second time, since the loop above has already shown it in black.
                    if (drow.Ereignistext.StartsWith("UpdateHinweis:"))
                    {
                        OnNotification?.Invoke(drow.Ereignistext, Color.Orange);
                    }
                }

                // The delete request carries the account data, the server's protocol ID and the
                // current log table, together with the rows of the stored files.
                _utils.CreateAccountInfoDataTable(ref dsSenden, _clientRow, _logId , true);
                _utils.FillLogTable(ref dsSenden, stProtXML);

                TransferDataSet dsDelete = DeleteFilesOnServer(dsSenden);

                _utils.SaveLogAsXml(dsDelete, stProtXML);

                // The receive date is stored as text in dd-MM-yy form.
                _clientRow.letzterEmpfang = DateTime.Today.ToString("dd-MM-yy");

                // The path is built by concatenation, so the settings directory value needs a
                // trailing separator.
                _dsMandanten.WriteXml(Globals.PathSettingsDirectory + "Mandanten.xml");
            }
            catch (Exception)
            {
                OnException?.Invoke("Es ist ein Fehler beim Download aufgetreten. Mehr Informationen finden Sie im Protokoll.\nBitte informieren Sie unsere Störstelle!(https://www.agrardienst.example/service/agrarmanagement/)");
                OnNotification?.Invoke("Beim Empfang trat ein Fehler auf, Dateien wurden nicht heruntergeladen.", Color.Red);
            }
            finally
            {
                // Resetting the ID makes the next Download start a new protocol file.
                _logId = 0;
                if (dsDateiliste.Tables.Count > 1)
                    UpdateLog(stProtXML, "", GetLogId(dsDateiliste));
                UpdateLogFooter(stProtXML, stAktion, "");
                _utils.SummZeileProtokoll(stProtXML);
                SaveLog(stProtXML, Globals.PathXmlLogDirectory);
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks that the file path starts with the folder.
        /// An empty folder means the current directory. A separator is added first so that folder
        /// C:\in does not accept C:\inbox\a.txt; the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// File.Create replaces any existing file with the same name. The content column is written
        /// as raw bytes, so the UTF-8 encoding given to the writer does not affect the output.
        /// </summary>
        private static void WriteFileBinary(string path, Dateinamen r)
        {
            using (FileStream fs = File.Create(path))
            {
                using (var bw = new BinaryWriter(fs, System.Text.Encoding.UTF8))
                {
                    bw.Write((byte[])r.Dateiinhalt);
                }
            }
        }

        /// <summary>
        /// Synchronous call that asks the server to remove the listed files and converts its reply
        /// back to a TransferDataSet for the protocol.
        /// </summary>
        private TransferDataSet DeleteFilesOnServer(TransferDataSet dsDelete)
        {
            using (var service = new translkvnet())
            {
                DataSet ds = DataSetConverter.ToGenericDataSet(dsDelete);
                DataSet dsErgebnis = service.ClearDownloads(ds);
                TransferDataSet result = new TransferDataSet();

                DataSetConverter.ToTypedDataSet(dsErgebnis, result);

                return result;
            }
         }

        private static Dateinamen[] GetTransferFilesAll(TransferDataSet dsFileList)
        {
            return dsFileList.Dateinamen.Select<Dateinamen>();
        }

        /// <summary>
        /// Prefix match: a returned type "abc" would match a configured "abcd". Returns null when
        /// no row of the client matches.
        /// </summary>
        private Einstellungen.DateitypenRow GetFileTypesByTenantIdAndFileTypePrefix(int tenantId, string fileTypePrefix)
        {
            return _dsMandanten.Dateitypen
                .Rows<Einstellungen.DateitypenRow>()
                .FirstOrDefault(r => r.ID == tenantId &&
                                     r.DateiTyp.StartsWith(fileTypePrefix));
        }

        private static TransferDataSet.EreignisseRow[] GetTransferEventsAll(TransferDataSet dsFileList)
        {
            return dsFileList.Ereignisse.Select<TransferDataSet.EreignisseRow>();
        }

        /// <summary>
        /// Returns the ProtokollID of the first Zugang row, or an empty string when the reply has
        /// no such row.
        /// </summary>
        private static string GetLogId(TransferDataSet dsFileList)
        {
            TransferDataSet.ZugangRow[] rows = dsFileList.Zugang.Rows<TransferDataSet.ZugangRow>();

            if (rows.Length == 0)
            {
                return "";
            }

            return rows[0].ProtokollID.ToString();
        }

        protected virtual void UpdateLog(string logfileName, string type, string logId)
        {
            logId = logId ?? "";
            protXML.UpdateProtokoll(logfileName, type, logId);
        }

        /// <summary>
        /// Neue AppVersion herunterladen
        /// </summary>

        public static async Task DownloadUpdate(string path)
        {
            // Runs the blocking WebClient download on a task so that callers can await it. The URL
            // comes from the "update" setting, and any download exception surfaces through the
            // awaited task.
            await new TaskFactory().StartNew(() =>
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadFile(TransClient.Properties.Settings.Default.update, path);
                }
            });
        }
    }
}
