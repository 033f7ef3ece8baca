/*
 * Sends every file in one client's send folder to the web service and logs the run through an
 * ILogger bound to the temporary protocol XML. senden first calls dsVersand, which zips the folder
 * into a temp mlp.zip. That request holds the zip content and one metadata row per file, and is
 * rejected above a size limit. If the service is reachable, SendData starts an asynchronous
 * upload. OnUploadCompleted then deletes the accepted files from the send folder, records the send
 * date, saves settings and closes the protocol. The send folder path is kept in a field between
 * senden and the completion handler.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using ProtokollXML;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.TransWebservice;
using TransClient.UI;
using TransClient.Utilities;
using Dateinamen = TransClient.Domain.TransferDataSet.DateinamenRow;

namespace TransClient.Webservice
{
    public class UploadRequest
    {
        private readonly IInternetConnectionChecker _internetConnectionChecker;
        private readonly IUtils _utils;
        private readonly IDataProcessor _dataProcessor;
        private readonly IGraphicalUserInteractor _userInteractor;

        /// <summary>
        /// Client ID, passed as text when the account info table is created.
        /// </summary>
        private int inMandantID;
        private readonly Einstellungen.MandantenRow _clientRow;
        private readonly string stProtXML;
        private readonly string stAktion;
        private readonly string _actionGroupName;
        /// <summary>
        /// Protocol ID sent with the account info; it is reset to 0 after each upload completes.
        /// </summary>
        private int inProtokollID;

        private readonly IFileHandlerFactory _fileHandlerFactory;
        private readonly IDirectoryHandler _directoryHandler;

        /// <summary>
        /// Send folder given to senden; read again in VerabeiteResultDS to delete the files that
        /// were transferred.
        /// </summary>
        private string stVersandPfad = string.Empty;
        /// <summary>
        /// Created on the protocol path in the constructor; the Logger property can replace it,
        /// e.g. with a test double.
        /// </summary>
        private ILogger _logger;

        public UploadRequest(Einstellungen.MandantenRow clientRow, string actionGroupName, TransConfig config)
        {
            _clientRow = clientRow;
            inMandantID = clientRow.ID;

            stProtXML = System.IO.Path.Combine(Globals.PathTempDirectory, "protokoll.xml");
            _logger = new Logger(stProtXML);

            stAktion = "SENDEN";
            _actionGroupName = actionGroupName;

            _internetConnectionChecker = config.InternetConnectionChecker;
            _utils = config.Utils;
            _dataProcessor = config.DataProcessor;
            _userInteractor = config.UserInteractor;
            _fileHandlerFactory = config.FileHandlerFactory;
            _directoryHandler = config.DirectoryHandler;
        }

        public ILogger Logger
        {
            get
            {
                return _logger;
            }
            set
            {
                _logger = value;
            }
        }

        /// <summary>
        /// Stores the folder, builds the request and uploads it only when dsVersand returns a
        /// dataset. A null result means dsVersand has already logged why nothing was sent.
        /// Exceptions from the reachability check or from starting the upload are swallowed by the
        /// empty catch.
        /// </summary>
        public async Task senden(string _stVersandPfad)
        {
            stVersandPfad = _stVersandPfad;

            TransferDataSet dsSenden = dsVersand();

            if (dsSenden != null)
            {
                try
                {
                    // The log table is attached just before sending, so it includes the lines
                    // dsVersand wrote.
                    if (await _internetConnectionChecker.IsWebsiteReachable(Globals.WebServiceUrl))
                    {
                        _utils.FillLogTable(ref dsSenden, stProtXML);

                        SendData(dsSenden);
                    }
                    else
                    {
                        if (await _internetConnectionChecker.IsConnected())
                        {
                            _userInteractor.ShowInfo("Es konnte keine Internetverbindung mit dem ELTEVO TransWebservice hergestellt werden.", "Information");
                        }
                        else
                        {
                            _userInteractor.ShowInfo("Es konnte keine Internetverbindung hergestellt werden.", "Information");
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Subscribes OnUploadCompleted before UploadAsync starts; the result arrives later through
        /// that handler.
        /// </summary>
        protected virtual void SendData(TransferDataSet dsSenden)
        {
            var service = new translkvnet();
            service.UploadCompleted += OnUploadCompleted;
            service.UploadAsync(dsSenden);
        }

        /// <summary>
        /// Handles the upload reply. A successful result is processed by VerabeiteResultDS; a
        /// service error or an exception is logged. The finally block writes the footer and summary
        /// and saves the protocol on every path.
        /// </summary>
        private void OnUploadCompleted(object sender, UploadCompletedEventArgs args)
        {
            try
            {
                if (args.Error == null)
                {
                    TransferDataSet result = (TransferDataSet)args.Result;
                    VerabeiteResultDS(result);
                }
                else
                {
                    string stMessage = string.Format("Fehler beim Aufruf des Webservice: {0} ", args.Error.Message);
                    Logger.AddLine(stAktion, (int) LogHandler.Status.error, stMessage);
                }
            }
            catch (Exception err)
            {
                Logger.AddLine(stAktion, (int)LogHandler.Status.error, "Beim Versand trat ein Fehler auf, die Dateien wurden nicht versendet.");
                Logger.AddLine(stAktion, (int) LogHandler.Status.error, err.Message);

                _userInteractor.ShowMessage("Es ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unser Störstelle!(https://www.agrardienst.example/service/agrarmanagement/)");
            }
            finally
            {
                Logger.WriteFooter(stAktion, string.Empty);

                _utils.SummZeileProtokoll(stProtXML);

                Logger.SaveLogFile(Globals.PathXmlLogDirectory);
                inProtokollID = 0;
            }
        }

        /// <summary>
        /// Builds the upload dataset, or returns null when nothing should be sent. Null is returned
        /// when the folder is missing, when it is empty, when the zip is too large, or when any
        /// step throws.
        /// </summary>
        private TransferDataSet dsVersand()
        {
            TransferDataSet dsSenden = _dataProcessor.CreateTransferDataset(); 
            
            try
            {
                // Simple concatenation, so the temp directory value needs a trailing separator. A
                // leftover zip from an earlier run is deleted first.
                string stzip = Globals.PathTempDirectory + "mlp.zip";
                IFileHandler fileHandler = _fileHandlerFactory.Create(stzip);
                fileHandler.DeleteFile();

                Logger.CreateLogFile(_actionGroupName, "0");

                Logger.AddAction(stAktion);
                Logger.WriteHeader(stAktion, "Mandant: " + _clientRow.Bezeichnung + " BNR " + _clientRow.Betriebsnummer, DateTime.Now);

                // If the account info table cannot be created, the dataset is returned non-null
                // with no file rows.
                if (_utils.CreateAccountInfoDataTable(ref dsSenden, inMandantID.ToString(), inProtokollID, true))
                {
                    if (_directoryHandler.DirectoryExists(stVersandPfad))
                    {
                        string[] filenames = _directoryHandler.GetFiles(stVersandPfad);

                        if (filenames.Length > 0)
                        {
                            // The zip is written first, so the handler created above can read its
                            // bytes and size.
                            ZipFiles(stzip, filenames);

                            byte[] buffer = fileHandler.GetContent();

                            long totalfilelength = fileHandler.Size;

                            // The zip row is the only row that carries content; the per-file rows
                            // added below describe the zipped files by name, size and creation
                            // time only.
                            TransFile transFile = new TransFile
                            {
                                Dateiname = fileHandler.Filename,
                                Dateigroesse = fileHandler.Size,
                                Dateidatetime = fileHandler.CreationTime.ToString(),
                                Dateiinhalt = buffer
                            };

                            dsSenden.Dateinamen.AddDateinamenRow(transFile.FillDataRow(dsSenden.Dateinamen.NewDateinamenRow()));

                            Logger.AddLine(stAktion, (int) LogHandler.Status.none, "Dateien:");

                            foreach (string file in filenames)
                            {
                                IFileHandler f = _fileHandlerFactory.Create(file);

                                TransFile drFile = new TransFile
                                {
                                    Dateiname = f.Filename,
                                    Dateigroesse = f.Size,
                                    Dateidatetime = f.CreationTime.ToString()
                                };

                                dsSenden.Dateinamen.AddDateinamenRow(drFile.FillDataRow(dsSenden.Dateinamen.NewDateinamenRow()));

                                Logger.AddLine(stAktion, (int) LogHandler.Status.none, string.Format("{0} ( {1} ) vom {2} steht zum Versand bereit.", 
                                                                f.Filename, _utils.GetFileSizeWithUnit(f.Size), f.CreationTime.ToString("dd.MM.yyyy HH:mm")));
                            }


                            // The limit applies to the compressed size: a 6,000,000-byte zip
                            // exceeds 5,120,000 and is not sent, while a 5,000,000-byte one is.
                            // The rows are still logged as ready before this check.
                            if (totalfilelength > 5120000)
                            {
                                Logger.AddLine(stAktion, (int) LogHandler.Status.error, "Dateien nicht gesendet, Paket war zu groß.");
                                dsSenden = null;
                            }

                            // The temp zip is removed whether or not the package was accepted; its
                            // content is already in the dataset.
                            fileHandler.DeleteFile();
                        }
                        else
                        {
                            string stErrorMessage = string.Format("Keine Dateien im Sendepfad({0}).", stVersandPfad);
                            Logger.AddLine(stAktion, (int) LogHandler.Status.error, stErrorMessage);
                            dsSenden = null;
                        }
                    }
                    else
                    {
                        string stErrorMessage = string.Format("Der Pfad {0} ist kein gültiger Sendepfad.", stVersandPfad);
                        Logger.AddLine(stAktion, (int) LogHandler.Status.error, stErrorMessage);
                        dsSenden = null;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.AddLine(stAktion, (int)LogHandler.Status.error, "Beim Senden trat ein Fehler auf, die Dateien wurden nicht versendet.");
                Logger.AddLine(stAktion, (int)LogHandler.Status.error, err.Message);

                _userInteractor.ShowMessage("Es ist ein Kommunikationsfehler aufgetreten. Mehr Informationen finden Sie im Protokoll." + Environment.NewLine + "Bitte informieren Sie unser Störstelle!(https://www.agrardienst.example/service/agrarmanagement/)");
                dsSenden = null;
            }

            return dsSenden;
        }

        /// <summary>
        /// Virtual so the zipping step can be replaced, for example in tests; the destination is
        /// the temp mlp.zip path.
        /// </summary>
        protected virtual void ZipFiles(string destination, string[] filenames)
        {
            Xceed.Zip.QuickZip.Zip(destination, true, false, false, filenames);
        }

        /// <summary>
        /// Deletes the sent files from the send folder only when the server reported no errors. It
        /// then records the send date, saves settings and logs the outcome.
        /// </summary>
        private void VerabeiteResultDS(TransferDataSet dsDateiliste)
        {
            _utils.SaveLogAsXml(dsDateiliste, stProtXML);

            if (dsDateiliste.Fehler.Rows.Count <= 0)
            {
                Dateinamen[] dsTransfer = GetTransferFilesAll(dsDateiliste);

                foreach (Dateinamen drow in dsTransfer)
                {
                    try
                    {
                        // Joined with a backslash, then checked so that a returned name such as
                        // "..\\x" cannot delete a file outside the send folder.
                        string filePath = stVersandPfad + "\\" + drow.Dateiname;
                        if (!IsInsideFolder(stVersandPfad, filePath))
                            throw new IOException("Ungültiger Dateiname: " + drow.Dateiname);

                        File.Delete(filePath);
                    }
                    catch
                    {
                        _userInteractor.ShowMessage("Die Datei : " + drow.Dateiname + " konnte nicht gelöscht werden.");
                    }
                }
            }

            // Updated even when the server returned errors and no files were deleted.
            _clientRow.letztesSenden = DateTime.Today.ToString("dd-MM-yy");

            var settingsStore = TransSettingsProvider.Instance;
            settingsStore.SaveClientDataSetQuietly(settingsStore.Settings);
            _utils.InsertUserAccountDataInEventLogWindow(dsDateiliste , _clientRow.user);

            // An empty list of returned names means the server confirmed no file, which is logged
            // as an error.
            if (dsDateiliste.Dateinamen.Select().Length == 0)
            {
                Logger.AddLine(stAktion, (int) LogHandler.Status.error, "Keine Datei wurde erfolgreich übertragen.");
            }
            else
            {
                Logger.AddLine(stAktion, (int) LogHandler.Status.none, "Die übertragenen Dateien wurden aus dem Sendeordner entfernt.");
            }
        }

        /// <summary>
        /// Checks that the full path starts with the resolved folder plus a trailing separator,
        /// ignoring case; an empty folder stands for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        private static Dateinamen[] GetTransferFilesAll(TransferDataSet dsDateiliste)
        {
            return dsDateiliste.Dateinamen.Select<Dateinamen>();
        }
    }

}
