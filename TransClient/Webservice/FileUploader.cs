/*
 * Packs the top-level files of one client's send folder into a zip archive, posts it with per-file
 * metadata to a web service, and records each step in an XML protocol file. Upload builds the
 * transfer dataset, checks the folder, the archive size and connectivity, and then starts an
 * asynchronous post. The answer arrives later in UploadCompleted, which processes the server
 * result and deletes the transmitted files. It then either saves the protocol or passes the
 * protocol id to FileDownloader for the receive step. The two halves share state through fields,
 * and messages produced while the result is processed are queued and raised at the end of the
 * completion handler.
 */
using DevComponents.DotNetBar;
using ICSharpCode.SharpZipLib.Zip;
using ProtokollXML;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.TransWebservice;
using TransClient.Utilities;

namespace TransClient.Webservice
{
    /// <summary>
    /// An instance is bound to one client row. Upload stores the send path and mode in fields that
    /// UploadCompleted reads later, so a second Upload must not start before the first post has
    /// completed.
    /// </summary>
    public class FileUploader
    {
        #region delegates

        public delegate void BeforeUploadEventHandler();
        public delegate void UploadStartEventHandler();
        public delegate void UploadCompleteEventHandler();
        public delegate void ExceptionEventHandler(string message);
        public delegate void NotificationEventHandler(string message, Color color);
        public delegate void CompressionStartEventHandler();
        public delegate void CompressionCompleteEventHandler();
        public delegate void FileTransmissionErrorHandler();

        #endregion delegates

        #region events

        public event BeforeUploadEventHandler OnBeforeUpload;
        public event UploadStartEventHandler OnUploadStarted;
        public event UploadCompleteEventHandler OnUploadCompleted;
        public event ExceptionEventHandler OnException;
        public event NotificationEventHandler OnNotification;
        public event CompressionStartEventHandler OnCompressionStarted;
        public event CompressionCompleteEventHandler OnCompressionComplete;
        public event FileTransmissionErrorHandler OnFileTransmissionError;

        #endregion events

        /// <summary>
        /// The downloader is created on first use, for the same client row and with a fresh
        /// TransConfig. The setter lets a caller supply its own downloader before the receive step
        /// runs.
        /// </summary>
        public FileDownloader FileDownloader
        {
            get => this._downloader ?? (this._downloader = new FileDownloader(this.rowMandant, new TransConfig()));
            set => this._downloader = value;
        }

        #region Constants

        /// <summary>
        /// This is 5 × 1024 × 1024 = 5242880 bytes. It is compared with the size of the compressed
        /// archive, not with the sum of the source files.
        /// </summary>
        private const int UPLOAD_LIMIT_5MB = 5242880;

        #endregion Constants

        #region private fields

        /// <summary>
        /// Copied from the row's ID in the constructor and passed as a string when the account info
        /// table is built.
        /// </summary>
        private int inMandantID;
        private readonly Einstellungen.MandantenRow rowMandant;
        private Einstellungen dsMandanten;
        /// <summary>
        /// Set by each Upload call and read again in GetPathInSendFolder during completion, so it
        /// must still hold the folder that was posted.
        /// </summary>
        private string stVersandPfad = string.Empty;
        /// <summary>
        /// Stays 0 until a send-and-receive result supplies the server's log id. It is reset to 0
        /// after an upload-only run finishes.
        /// </summary>
        private int inProtokollID;
        /// <summary>
        /// Every protocol call in the class writes to this one temp file, and SaveLog copies it to
        /// the log directory.
        /// </summary>
        private readonly string stProtXML;
        private readonly string stAktion;
        /// <summary>
        /// Overwritten by each Upload. UploadCompleted and VerarbeiteResultDS branch on it to
        /// choose between saving the log and starting the download.
        /// </summary>
        private bool _onlyUpload = true;
        private readonly IUtils _utils;
        private readonly IDirectoryHandler _directoryHandler;
        private readonly IFileHandlerFactory _fileHandlerFactory;
        private readonly IDataProcessor _dataProcessor;
        private readonly IInternetConnectionChecker _internetConnectionChecker;
        /// <summary>
        /// Filled by VerarbeiteResultDS and drained at the end of UploadCompleted. Because it is a
        /// set, adding the same delegate instance twice keeps one entry. The transmission-error
        /// action can be added both when no files were processed and when errors exist, yet it is
        /// raised once.
        /// </summary>
        private HashSet<System.Action> _pendingActions;
        private FileDownloader _downloader;

        #endregion private fields

        #region   constructor

        /// <summary>
        /// The settings dataset from sp is kept because VerarbeiteResultDS rewrites it to disk
        /// after a successful post. The service objects all come from tc.
        /// </summary>
        public FileUploader(Einstellungen.MandantenRow _rowMandant, TransSettingsProvider sp, TransConfig tc)
        {
            this.rowMandant = _rowMandant;
            this.inMandantID = this.rowMandant.ID;
            this.stProtXML = Path.Combine(Globals.PathTempDirectory, "protokoll.xml");
            this.stAktion = "SENDEN";
            this.dsMandanten = sp.Settings;
            this._utils = tc.Utils;
            this._directoryHandler = tc.DirectoryHandler;
            this._fileHandlerFactory = tc.FileHandlerFactory;
            this._dataProcessor = tc.DataProcessor;
            this._internetConnectionChecker = tc.InternetConnectionChecker;
            this._pendingActions = new HashSet<System.Action>();
        }

        #endregion   constructor

        #region public methods

        /// <summary>
        /// Uploads the files.
        /// </summary>
        /// <param name="_stVersandPfad">The stVersand pfad.</param>
        /// <param name="onlyUpload">if set to <c>true</c> [only upload].</param>
        public async Task<bool> Upload(string _stVersandPfad, bool onlyUpload)
        {
            // Kept in fields because the post completes asynchronously and the completion handler
            // needs the path and mode afterwards.
            this.stVersandPfad = _stVersandPfad;
            this._onlyUpload = onlyUpload;
            bool boRet = false;
            bool boEnde = false;

            try
            {
                // The path is built by plain concatenation, so it relies on PathTempDirectory
                // ending in a separator. Any archive left from an earlier run is deleted before a
                // new one is built.
                string stZipPfad = Globals.PathTempDirectory + "mlp.zip";
                IFileHandler oldZip = this._fileHandlerFactory.Create(stZipPfad);
                oldZip.DeleteFile();

                TransferDataSet dsSenden = this._dataProcessor.CreateTransferDataset();
                string stVorg = "Senden";
                if (!this._onlyUpload)
                {
                    stVorg += " und Empfangen ";
                }
                // The protocol document is created, then the action is added, then the header is
                // written. All three calls work on stProtXML, so the action and header go into the
                // freshly created file.
                this.CreateDocument(stVorg);
                this.AddActionToLog();
                this.UpdateLogHeader();

                // If the account info table cannot be built, nothing else runs. boEnde stays false
                // and the protocol is not saved here.
                if (this._utils.CreateAccountInfoDataTable(ref dsSenden, inMandantID.ToString(), inProtokollID, onlyUpload))
                {
                    if (this._directoryHandler.DirectoryExists(stVersandPfad))
                    {
                        string[] fileEntries = this._directoryHandler.GetFiles(stVersandPfad);
                        if (fileEntries.Length > 0)
                        {
                            this.OnBeforeUpload?.Invoke();
                            //Dateien packen
                            this.OnNotification?.Invoke("Dateien werden gepackt.", Color.Black);

                            this.OnCompressionStarted?.Invoke();
                            // The archive is written before its size is read, because the limit
                            // check below depends on the finished zip.
                            this.ZipFiles(stZipPfad, stVersandPfad);
                            IFileHandler zipFile = this._fileHandlerFactory.Create(stZipPfad);
                            long inPaketgroesse = zipFile.Size;

                            // The archive is the only row that carries file content. Each source
                            // file added in the loop gets a row with just name, size and creation
                            // time. For example, three files yield four Dateinamen rows.
                            FileUploader.AddFileToTransferableData(dsSenden, zipFile);

                            foreach (string filePath in fileEntries)
                            {
                                IFileHandler fileToCompress = this._fileHandlerFactory.Create(filePath);
                                FileUploader.AddFileInfosToTransferableData(dsSenden, fileToCompress);
                                this.OnNotification?.Invoke(fileToCompress.Filename + " (" + this._utils.GetFileSizeWithUnit(fileToCompress.Size) + " ) wurde gepackt.", Color.Green);
                            }
                            this.OnCompressionComplete?.Invoke();

                            // The comparison is strict, so an archive of exactly 5242880 bytes is
                            // rejected.
                            if (inPaketgroesse < UPLOAD_LIMIT_5MB)
                            {
                                //Senden der Nachricht anstossen
                                try
                                {
                                    this.OnUploadStarted?.Invoke();
                                    this.OnNotification?.Invoke("Dateien werden gesendet.", Color.Black);
                                    // Reachability of the service URL is tested first. Only when
                                    // that fails is general connectivity checked, to choose
                                    // between the service-specific message and the no-internet
                                    // message.
                                    var isOnline = await this._internetConnectionChecker.IsWebsiteReachable(Globals.WebServiceUrl);
                                    if (isOnline)
                                    {
                                        this._utils.FillLogTable(ref dsSenden, this.stProtXML);
                                        // UploadData only starts the post and returns. boEnde
                                        // stays false, so the protocol is saved later by
                                        // UploadCompleted instead of at the end of this method.
                                        this.UploadData(dsSenden);
                                    }
                                    else
                                    {
                                        var isConnected = await this._internetConnectionChecker.IsConnected();
                                        if (isConnected)
                                        {
                                            this.OnNotification?.Invoke("\nEs konnte keine Internetverbindung mit dem ELTEVO TransWebservice hergestellt werden.", Color.Red);
                                            this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "Keine Internetverbindung mit dem ELTEVO TransWebservice.");
                                        }
                                        else
                                        {
                                            this.OnNotification?.Invoke("\nEs konnte keine Internetverbindung hergestellt werden.", Color.Red);
                                            this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "Keine Internetverbindung. Bitte prüfen Sie Ihren Internetzugang.");
                                        }
                                        boEnde = true;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failure while starting the post is logged and reported,
                                    // and boEnde saves the log below.
                                    this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "EX " + e);
                                    this.OnException?.Invoke("\nEs ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unser Störstelle!(https://www.support-portal.example/service/agrarmanagement/)");
                                    this.OnNotification?.Invoke("Dateien wurden nicht gesendet.", Color.Red);
                                    boEnde = true;
                                }
                            }
                            else
                            {
                                this.OnNotification?.Invoke("\nSie versuchen ein Dateipaket > 5 MB zu senden.", Color.Red);
                                this.OnNotification?.Invoke("Das ist nicht möglich. Bitte überprüfen Sie ", Color.Red);
                                this.OnNotification?.Invoke("die Angaben und den Inhalt im Sendepfad dieses ", Color.Red);
                                this.OnNotification?.Invoke("Mandanten!", Color.Red);
                                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "Dateien nicht gesendet, Paket war zu groß.");
                                boEnde = true;
                            }
                            // The archive is removed after both the send and the too-large branch.
                            // If an exception reaches the outer catch first, the file stays until
                            // the next Upload deletes it at the start.
                            zipFile.DeleteFile();
                        }
                        else
                        {
                            var message = "\nKeine Dateien im Sendepfad  (" + this.stVersandPfad + ").";
                            this.OnNotification?.Invoke(message, Color.Red);
                            this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.INFO, message);
                            boEnde = true;
                            // No post happens on this path, so OnUploadCompleted is raised here,
                            // since UploadCompleted will never run.
                            this.OnUploadCompleted?.Invoke();
                        }
                    }
                    else
                    {
                        var message = "\nDer Pfad " + stVersandPfad + " ist kein gültiger Sendepfad.";
                        this.OnNotification?.Invoke(message, Color.Red);
                        this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, message);
                        boEnde = true;
                    }
                }
            }
            catch (Exception e)
            {
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "E " + e);

                this.OnException?.Invoke("\nEs ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unser Störstelle!(https://www.support-portal.example/service/agrarmanagement/)");

                this.OnNotification?.Invoke("Dateien wurden nicht gesendet.", Color.Red);
                boRet = false;
                boEnde = true;
            }

            // Every path that ends without starting a post sets boEnde. Those paths add a closing
            // line and a summary row, then save the protocol immediately.
            if (boEnde)
            {
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.INFO, "Beim Senden trat ein Fehler auf, die Dateien wurden nicht versendet.");
                this._utils.SummZeileProtokoll(this.stProtXML);
                this.SaveLog(this.stProtXML, Globals.PathXmlLogDirectory);
            }

            return boRet;
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// This method and the wrappers below are protected virtual around static protXML and
        /// FastZip calls, so a subclass can replace the file and log side effects.
        /// </summary>
        protected virtual void CreateDocument(string stVorg)
        {
            protXML.CreateXMLDOC(this.stProtXML, stVorg, "0");
        }

        protected virtual void AddActionToLog()
        {
            protXML.AddAktion(this.stProtXML, this.stAktion);
        }

        protected virtual void UpdateLogHeader()
        {
            protXML.UpdateKopf(this.stProtXML, this.stAktion, "Mandant: " + this.rowMandant.Bezeichnung + " BNR " + this.rowMandant.Betriebsnummer, DateTime.Now);
        }

        protected virtual void ZipFiles(string stZiel, string sourceDir)
        {
            FastZip fz = new FastZip();
            // Recursion is off and no filter is given, so files in subfolders of the send path are
            // not packed.
            fz.CreateZip(stZiel, sourceDir, false, null);
        }

        /// <summary>
        /// Adds the file to transferable data.
        /// </summary>
        /// <param name="dsSenden">The ds senden.</param>
        /// <param name="file">The file.</param>
        private static void AddFileToTransferableData(TransferDataSet dsSenden, IFileHandler file)
        {
            TransFile tFile = new TransFile
            {
                Dateiname = file.Filename,
                Dateigroesse = file.Size,
                Dateidatetime = file.CreationTime.ToString(),
                Dateiinhalt = file.GetContent()
            };
            // A row is created from the table's schema, filled from the TransFile, and appended to
            // Dateinamen.
            dsSenden.Dateinamen.AddDateinamenRow(tFile.FillDataRow(dsSenden.Dateinamen.NewDateinamenRow()));
        }

        /// <summary>
        /// Adds the file infos to transferable data.
        /// </summary>
        /// <param name="dsSenden">The ds senden.</param>
        /// <param name="file">The file.</param>
        private static void AddFileInfosToTransferableData(TransferDataSet dsSenden, IFileHandler file)
        {
            TransFile tFile = new TransFile
            {
                Dateiname = file.Filename,
                Dateigroesse = file.Size,
                Dateidatetime = file.CreationTime.ToString()
            };
            dsSenden.Dateinamen.AddDateinamenRow(tFile.FillDataRow(dsSenden.Dateinamen.NewDateinamenRow()));
        }

        protected virtual void UploadData(TransferDataSet dsSenden)
        {
            // The typed dataset is converted to a generic DataSet for the service call.
            // UploadCompleted converts the result back into a TransferDataSet.
            DataSet postedDS = DataSetConverter.ToGenericDataSet(dsSenden);

            using (translkvnet ws = new translkvnet())
            {
                // The handler is attached before PostDataAsync so that the completion is routed to
                // UploadCompleted.
                ws.PostDataCompleted += this.UploadCompleted;
                ws.PostDataAsync(postedDS);
            }
        }

        protected virtual void AddLogLine(string logfileName, string action, protXML.Status messageType, string message)
        {
            protXML.InsertZeile(logfileName, action, messageType, message);
        }

        protected virtual void SaveLog(string logfileName, string logfileDirectory)
        {
            protXML.SaveProtXml(logfileName, logfileDirectory);
        }

        /// <summary>
        /// OnUploadCompleted is raised first, before the result is examined. Both a service error
        /// and an exception while processing are logged and reported, and processing stops at that
        /// point. The finally block always writes the footer.
        /// </summary>
        private void UploadCompleted(object sender, PostDataCompletedEventArgs args)
        {
            this.OnUploadCompleted?.Invoke();

            try
            {
                if (args.Error == null)
                {
                    TransferDataSet dsResult = new TransferDataSet();
                    DataSetConverter.ToTypedDataSet(args.Result, dsResult);

                    this.VerarbeiteResultDS(dsResult);
                }
                else
                {
                    var message = $"\nFehler beim Aufruf des Webservice: { args.Error.Message} ";

                    this.OnNotification?.Invoke(message, Color.Red);
                    this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, message);
                }
            }
            catch (Exception ex)
            {
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, ex.Message);
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "Beim Versand trat ein Fehler auf, die Dateien wurden nicht versendet.");
                this.OnException?.Invoke("\nEs ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unser Störstelle!(https://www.support-portal.example/service/agrarmanagement/)");
                this.OnNotification?.Invoke("Dateien wurden nicht versendet.", Color.Red);
            }
            finally
            {
                this.UpdateLogFooter(this.stProtXML, this.stAktion, "");
                // In upload-only mode the protocol is summarised, saved and its id cleared.
                // Otherwise the log id read from the server result is handed to the downloader,
                // which continues the receive step.
                if (this._onlyUpload)
                {
                    this._utils.SummZeileProtokoll(this.stProtXML);
                    this.SaveLog(this.stProtXML, Globals.PathXmlLogDirectory);
                    this.inProtokollID = 0;
                }
                else
                {
                    this.FileDownloader.Download(this.inProtokollID);
                }
            }
            // The queued actions run only here, after the finally block, and are then cleared so a
            // second upload on the same instance does not replay them.
            foreach (var action in this._pendingActions)
            {
                action();
            }
            this._pendingActions.Clear();
        }

        private void UpdateLogFooter(string filePath, string action, string message)
        {
            protXML.UpdateFuss(filePath, action, message);
        }

        private void VerarbeiteResultDS(TransferDataSet dsDateiliste)
        {
            // The server result is written into the protocol first, so the later log lines follow
            // it.
            this._utils.SaveLogAsXml(dsDateiliste, this.stProtXML);
            if (!this._onlyUpload)
            {
                this.inProtokollID = this._utils.GetLogId(dsDateiliste);
            }

            // Each call in this method that runs Add only queues a message for the end of
            // UploadCompleted. File deletion and the logging calls, by contrast, take effect
            // immediately.
            this._pendingActions.Add(() => this.OnNotification?.Invoke("Dateien erfolgreich gesendet", Color.Green));

            TransferDataSet.DateinamenRow[] dateinamenRows = GetTransmittedFilesAll(dsDateiliste);
            if (dateinamenRows.Length > 0)
            {
                this._pendingActions.Add(() => this.OnNotification?.Invoke("\nLösche übertragene Dateien...", Color.Black));
            }
            foreach (TransferDataSet.DateinamenRow dateinamensRow in dateinamenRows)
            {
                try
                {
                    // A name that resolves outside the send folder makes GetPathInSendFolder
                    // throw. That lands in the catch below like any failed delete, queues two
                    // error messages, and the loop continues with the next file.
                    File.Delete(this.GetPathInSendFolder(dateinamensRow.Dateiname));
                    this._pendingActions.Add(() => this.OnNotification?.Invoke(dateinamensRow.Dateiname + " wurde gelöscht", Color.Black));
                }
                catch
                {
                    this._pendingActions.Add(() => this.OnException?.Invoke("Datei : " + dateinamensRow.Dateiname + " konnte nicht gelöscht werden."));
                    this._pendingActions.Add(() => this.OnNotification?.Invoke("Datei : " + dateinamensRow.Dateiname + " konnte nicht gelöscht werden.", Color.Red));
                }
            }

            //letztes Senden eintragen
            this.rowMandant.letztesSenden = DateTime.Today.ToString("dd-MM-yy");
            // The last-send date is stored as "dd-MM-yy", for example 05-03-24, and all client
            // settings are rewritten to Mandanten.xml.
            this.dsMandanten.WriteXml(Globals.PathSettingsDirectory + "Mandanten.xml");
            // Account information from the result is shown for the user stored on the client row.
            this._utils.InsertUserAccountDataInEventLogWindow(dsDateiliste, this.rowMandant.user);

            this._pendingActions.Add(() => this.OnNotification?.Invoke("\nAktionsprotokoll:", Color.CornflowerBlue));
            this._pendingActions.Add(() => this.OnNotification?.Invoke("================:", Color.CornflowerBlue));

            // This reads the same Dateinamen rows used for deletion above. Each one is then listed
            // as processed.
            TransferDataSet.DateinamenRow[] files = GetTransmittedFilesAll(dsDateiliste);
            foreach (TransferDataSet.DateinamenRow row in files)
            {
                this._pendingActions.Add(() => this.OnNotification?.Invoke(row.Dateiname + " wurde erfolgreich verarbeitet.", Color.Green));
            }
            var fileTransmissionError = new System.Action(() => this.OnFileTransmissionError?.Invoke());
            // An empty file list counts as not processed. An error line is logged and the
            // transmission-error event is queued. Otherwise a success INFO line is logged.
            if (files.Length == 0)
            {
                this._pendingActions.Add(() => this.OnNotification?.Invoke("Dateien wurden nicht verarbeitet.", Color.OrangeRed));
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, "Dateien wurden nicht verarbeitet.");
                this._pendingActions.Add(fileTransmissionError);
            }
            else
            {
                this._pendingActions.Add(() => this.OnNotification?.Invoke("Die übertragenen Dateien wurden aus dem Sendeordner entfernt.", Color.Black));
                this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.INFO, "Die übertragenen Dateien wurden aus dem Sendeordner entfernt.");
            }

            //Events anzeigen
            TransferDataSet.EreignisseRow[] events = GetTransferEventsAll(dsDateiliste);
            foreach (TransferDataSet.EreignisseRow row in events)
            {
                // A boolean column formats as "True" or "False", so only events flagged true for
                // the client are queued.
                if (row.AnzeigeClient.ToString().Equals("True"))
                {
                    this._pendingActions.Add(() => this.OnNotification?.Invoke(row.Dateiname + " " + row.Ereignistext, Color.Black));
                }
            }

            //Fehler anzeigen
            if (dsDateiliste.Fehler.Rows.Count > 0)
            {
                this._pendingActions.Add(() => this.OnNotification?.Invoke("\nEs traten folgende Fehler auf:", Color.Blue));
                this._pendingActions.Add(fileTransmissionError);
                TransferDataSet.FehlerRow[] fehlerRows = GetTransferErrorsAll(dsDateiliste);
                foreach (TransferDataSet.FehlerRow row in fehlerRows)
                {
                    this._pendingActions.Add(() => this.OnNotification?.Invoke(row.Ereignistext, Color.Red));
                    this.AddLogLine(this.stProtXML, this.stAktion, protXML.Status.FEHLER, row.Ereignistext);
                }
            }

            //UpdateHinweis anzeigen
            events = GetTransferEventsAll(dsDateiliste);
            foreach (TransferDataSet.EreignisseRow row in events)
            {
                // Update hints are queued whatever their AnzeigeClient flag. An event that is
                // flagged for display and starts with this prefix is therefore shown twice.
                if (row.Ereignistext.StartsWith("UpdateHinweis:"))
                {
                    this._pendingActions.Add(() => this.OnNotification?.Invoke(row.Ereignistext, Color.Black));
                }
            }
        }
        private string GetPathInSendFolder(string fileName)
        {
            // The base path is normalised and given exactly one trailing separator. For example,
            // C:\Send becomes C:\Send\, which keeps a sibling folder such as C:\SendOld from
            // passing the prefix test.
            string baseDir = Path.GetFullPath(this.stVersandPfad).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves relative segments. With C:\Send as the send path, "a.txt"
            // becomes C:\Send\a.txt and passes. "..\x.txt" becomes C:\x.txt and fails the prefix
            // test below.
            string fullPath = Path.GetFullPath(this.stVersandPfad + "\\" + fileName);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Datei liegt nicht im Sendepfad: " + fileName);
            }
            return fullPath;
        }

        /// <summary>
        /// This helper and the two below give VerarbeiteResultDS typed row arrays for the
        /// Dateinamen, Fehler and Ereignisse tables of a result.
        /// </summary>
        private static TransferDataSet.DateinamenRow[] GetTransmittedFilesAll(TransferDataSet dsDateiliste)
        {
            return dsDateiliste.Dateinamen.Select<TransferDataSet.DateinamenRow>();
        }

        private static TransferDataSet.FehlerRow[] GetTransferErrorsAll(TransferDataSet dsDateiliste)
        {
            return dsDateiliste.Fehler.Select<TransferDataSet.FehlerRow>();
        }

        private static TransferDataSet.EreignisseRow[] GetTransferEventsAll(TransferDataSet dsDateiliste)
        {
            return dsDateiliste.Ereignisse.Select<TransferDataSet.EreignisseRow>();
        }

        #endregion private methods
    }
}
