/*
 * Collects helpers around the settings dataset Einstellungen and the TransferDataSet exchanged
 * with the server. The helpers cover directory checks, descending sorts of names by an embedded
 * number, user and subscription data, access rows, log XML transfer and small conversions.
 * Instance methods use the settings dataset fetched from the settings provider in the constructor.
 * They report problems through the graphical user interactor or swallow them, and return a default
 * instead of throwing. Text values placed in DataTable.Select filters pass through
 * EscapeFilterValue first. InsertUserAccountDataInEventLogWindow is the one place here that writes
 * the whole settings dataset back to Mandanten.xml.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.UI;
using DataSet = System.Data.DataSet;

namespace TransClient.Utilities
{
    public class Utils : IUtils
    {
        /// <summary>
        /// The tenant, file-type, user and device lookups read this dataset, and the user and
        /// file-type methods change its rows in memory.
        /// </summary>
        private readonly Einstellungen _mainFormMandanten;
        private readonly IGraphicalUserInteractor _graphicalUserInteractor;

        /// <summary>
        /// Uses the message-box interactor and the shared settings provider instance.
        /// </summary>
        public Utils() : this(new MessageBoxUserInteractor(), TransSettingsProvider.Instance)
        {
        }

        public Utils(IGraphicalUserInteractor userInteractor, TransSettingsProvider settingsProvider)
        {
            _graphicalUserInteractor = userInteractor;
            // Settings is read once here, and the class keeps that reference afterwards.
            _mainFormMandanten = settingsProvider.Settings;
        }

        #region Pathhandling

        /// <summary>Es wird geprüft ob das übergebene Verzeichnis existiert. Gegebenenfalls wird es erstellt.</summary>
        /// <param name="Pfad">Verzeichnis</param>
        public bool CreateDirectoryPath(string Pfad)
        {
            // Returns true if the directory already exists or was created, including any missing
            // parent directories. Any exception yields false without a message.
            var boErgebnis = false;
            try
            {
                if (Directory.Exists(Pfad))
                {
                    boErgebnis = true;
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(Pfad);
                        boErgebnis = true;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return boErgebnis;
        }

        #endregion

        #region General String handling

        /// <summary>  Nimmt den Dateinamen aus dem angegebenen Pfad  </summary>
        /// <param name="stPfad">kompletter Pfad mit Dateiname</param>
        /// <returns>Dateiname</returns>
        public string ExtractFilename(string stPfad)
        {
            var stName = "";
            try
            {
                // Takes the text after the last backslash. For "C:\a\b.txt" the last backslash is
                // at 4, so Substring(5, 5) gives "b.txt". With no backslash, LastIndexOf returns
                // -1 and the whole string comes back. Forward slashes are not split, and a null
                // path ends in the catch with "".
                stName = stPfad.Substring(stPfad.LastIndexOf("\\") + 1, stPfad.Length - stPfad.LastIndexOf("\\") - 1); //Zum Ermitteln des Namens.
            }
            catch
            {
            }
            return stName;
        }

        #endregion

        #region ArraySort

        /// <summary>  Die Nummern im String werden verglichen und die Werte ins Array sortiert.  </summary>
        /// <param name="arrName">Das zu sortierende Array</param>
        /// <returns>Sortiertes Array</returns>
        public string[] ArraySort(string[] arrName, int start)
        {
            // An exchange sort done in place on the array passed in, keyed on the 4 digits at
            // index start, with the largest key first. For start 0, "0012a" and "0150b" give keys
            // 12 and 150, so "0150b" moves first. A shorter or non-numeric element throws, and the
            // array comes back in the order reached so far.
            try
            {
                var tausch = "";

                for (var i = 0; i < arrName.Length; i++)
                {
                    for (var j = i + 1; j < arrName.Length; j++)
                    {
                        // Swapping when the earlier key is smaller pulls the largest remaining key
                        // into position i.
                        if (Convert.ToInt32(arrName[i].Substring(start, 4)) <
                            Convert.ToInt32(arrName[j].Substring(start, 4)))
                        {
                            tausch = arrName[i];
                            arrName[i] = arrName[j];
                            arrName[j] = tausch;
                        }
                    }
                }
            }
            catch
            {
            }
            return arrName;
        }

        /// <summary>
        /// Same descending sort, keyed on the 10 characters from index 10, the yyMMddHHmm of a
        /// backup name such as Mandanten-2612141530.xml; they are compared as Int64, since such a
        /// key passes Int32.MaxValue from the year 2022 on.
        /// </summary>
        public string[] ArraySort(string[] arrName)
        {
            try
            {
                var tausch = "";

                for (var i = 0; i < arrName.Length; i++)
                {
                    for (var j = i + 1; j < arrName.Length; j++)
                    {
                        if (Convert.ToInt64(arrName[i].Substring(10, 10)) <
                            Convert.ToInt64(arrName[j].Substring(10, 10)))
                        {
                            tausch = arrName[i];
                            arrName[i] = arrName[j];
                            arrName[j] = tausch;
                        }
                    }
                }
            }
            catch
            {
            }
            return arrName;
        }

        #endregion

        #region General database

        public static int GetColumnMaxOfTable(DataSet ds, string stTabelle, string stFeld)
        {
            // The maximum starts at 0, so an empty table or only negative values give 0. A missing
            // table, DBNull or non-numeric value stops the scan, and the maximum found up to then
            // is returned.
            var erg = 0;
            try
            {
                foreach (DataRow r in ds.Tables[stTabelle].Rows)
                {
                    if (Convert.ToInt32(r[stFeld]) > erg)
                    {
                        erg = Convert.ToInt32(r[stFeld]);
                    }
                }
            }
            catch
            {
            }
            return erg;
        }

        /// <summary>
        /// Doubles single quotes so the value stays one literal inside a quoted Select filter: a'b
        /// becomes a''b. Null stays null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value?.Replace("'", "''");
        }

        #endregion

        #region Check settings - Datafiletype path
        /// <summary>Alle Pfade in der Datafiletype-Tabelle überprüfen</summary>
        /// <param name="inMandantIndex"></param>
        public void CheckFileTypePaths(int inMandantIndex)
        {           
            // Checks each file-type row of the tenant at list position inMandantIndex. Rows with
            // neither path nor type are deleted. A missing relative path is only reported. For a
            // missing rooted path the user is asked whether to create it, and the row is deleted
            // if they decline. The deletions stay in the dataset and are not written to a file
            // here. Any exception stops the loop after one message.
            try
            {
                string stMandantenID = GetTenantId(inMandantIndex);
                foreach (Einstellungen.DateitypenRow r in GetFileTypesByTenantId(stMandantenID))
                {
                    // Both path and type must be empty or "leer"; a row with just one of them is
                    // kept and checked below.
                    if ((r.Pfad.Equals("") || r.Pfad.Equals("leer")) && (r.DateiTyp.Equals("") || r.DateiTyp.Equals("leer")))
                    {
                        //Zeile kann gelöscht werden
                        r.Delete();
                    }
                    else if (Directory.Exists(Path.GetFullPath(r.Pfad)) == false)
                    {
                        // Only rooted paths are offered for creation; a relative path is just
                        // reported and its row kept.
                        if (Path.IsPathRooted(r.Pfad) == false)
                        {
                            _graphicalUserInteractor.ShowMessage("Die Pfadangabe: " + r.Pfad + " ist ungültig");
                        }
                        else
                        {
                            //Verzeichnis existiert nicht. Soll angelegt werden?
                            const string capt = "Wichtige Frage";
                            const string msg = "Der angegeben Pfad: " + "{0} existiert nicht. Soll er angelegt werden?";

                            // Any answer other than Yes deletes the row.
                            if (_graphicalUserInteractor.ShowDialog(string.Format(msg, r.Pfad), capt) == DialogResult.Yes)
                            {
                                if (CreateDirectoryPath(Path.GetFullPath(r.Pfad)) == false)
                                {
                                    // Shown when the directory could not be created, for example
                                    // when access is denied.
                                    _graphicalUserInteractor.ShowMessage("Die Pfadangabe: " + r.Pfad + " ist ungültig");
                                }
                            }
                            else
                            {
                                r.Delete();
                            }
                        }
                    }
                }
            }
            catch
            {
                _graphicalUserInteractor.ShowMessage("Es ist ein Fehler beim Testen der Pfade aufgetreten.");
            }
        }       

        private string GetTenantId(int inMandantIndex)
        {
            // Positional index into the tenant rows, and an out-of-range index throws to the
            // caller's catch. The ID is converted to text for the filter.
            return _mainFormMandanten.Mandanten.Rows()[inMandantIndex].ID.ToString();
        }

        private Einstellungen.DateitypenRow[] GetFileTypesByTenantId(string stMandantenID)
        {
            // Selects the file-type rows whose ID column equals the tenant ID.
            return _mainFormMandanten.Dateitypen.Select<Einstellungen.DateitypenRow>("ID='" + EscapeFilterValue(stMandantenID) + "'");
        }
        #endregion

        #region UserData
        /// <summary>Sind die Nutzerdaten im XML-File bereits angelegt</summary>
        /// <param name="stUser"></param>
        /// <returns></returns>
        public bool InsertUserNameIntoDataSetRow(string stUser)
        {
            // Adds a user row for stUser only when none exists yet. It returns true both after
            // adding and when the row was already there, and false only after an exception.
            // Nothing is saved to disk here.
            var erg = false;

            try
            {
                var r = GetUserDataByUserName(stUser).FirstOrDefault();

                if (!UserExists(r))
                {
                    var u = new User { user = stUser };
                    
                    AddUserData(u);
                }
                erg = true;
            }
            catch (Exception ex)
            {
                _graphicalUserInteractor.ShowMessage("Es ist ein Fehler beim Eintragen des Nutzers aufgetreten.\n " + ex.Message);
            }
            return erg;
        }

        private Einstellungen.NutzerRow[] GetUserDataByUserName(string stUser)
        {
            return _mainFormMandanten.Nutzer.Select<Einstellungen.NutzerRow>("user='" + EscapeFilterValue(stUser) + "'");
        }

        private static bool UserExists(Einstellungen.NutzerRow r)
        {
            return r != null;
        }

        private Einstellungen.NutzerRow AddUserData(User u)
        {
            var r = u.FillDataRow(_mainFormMandanten.Nutzer.NewNutzerRow());
            _mainFormMandanten.Nutzer.AddNutzerRow(r);
            return r;
        }

        /// <summary>Es wird der Zeitraum abgefragt, in dem die Software noch genutzt werden darf.</summary>
        /// <param name="stUser"></param>
        public string GetUserSubscriptionStatus(string stUser)
        {
            // The result text is built in steps. It starts as "Nicht registriert". A stored end
            // date replaces it with the remaining days or the expiry text. An Aktiv value of true
            // replaces that again with just the name. If Aktiv holds text that Convert.ToBoolean
            // rejects, the exception comes before the date step, so the message box appears and
            // the default text is returned.
            var stAusgabe = "Nicht registriert";
            var boAktiv = false;
            var stName = "";
            try
            {
                var bisDat = DateTime.MinValue;
                var r = GetUserDataByUserName(stUser).FirstOrDefault();

                if (r != null)
                {
                    if (!r.IsBisdatNull())
                    {
                        bisDat = r.Bisdat;
                    }

                    if (!r.IsAktivNull() && !String.IsNullOrEmpty(r.Aktiv))
                    {
                        boAktiv = Convert.ToBoolean(r.Aktiv);
                    }

                    if (!r.IsNameNull())
                    {
                        stName = r.Name;
                    }
                }

                if (bisDat != DateTime.MinValue)
                {
                    // TimeSpan.Days truncates. An end date 10.5 days ahead gives 10, and one less
                    // than a day ahead gives 0, which already counts as expired.
                    var intTage = bisDat.Subtract(DateTime.Now).Days;

                    if (intTage > 0)
                    {
                        stAusgabe = "Registriert für " + stName + "       " + "Nutzung noch " + intTage + " Tage";
                    }
                    else
                    {
                        stAusgabe = "Registriert für " + stName + "       " + "Nutzungsdauer ist abgelaufen.";
                    }
                }

                if (boAktiv)
                {
                    stAusgabe = "Registriert für " + stName;
                }
            }
            catch (Exception ex)
            {
                _graphicalUserInteractor.ShowMessage("Es ist ein Fehler beim Eintragen des Nutzerstatus aufgetreten.\n" + ex.Message);
            }

            return stAusgabe;
        }

        /// <summary>Es werden die Nutzerdaten aus dem Transferdataset übergeben.</summary>
        /// <param name="ds">Antwort</param>
        /// <param name="userName">Nutzername</param>
        public void InsertUserAccountDataInEventLogWindow(TransferDataSet ds, string userName)
        {
            // Walks every event row from the server response and applies the ones starting with a
            // known prefix to the user's row, creating that row first if needed. Texts of 10
            // characters or fewer are skipped. After the loop the whole settings dataset is
            // written to file. An exception anywhere skips the save, but row values changed before
            // it stay in memory.
            try
            {
                foreach (var e in GetEventDataAll(ds))
                {
                    if (e.Ereignistext.Length > 10)
                    {
                        var r = GetUserDataByUserName(userName).FirstOrDefault();
                        if (!UserExists(r))
                        {
                            var u = new User {user = userName};
                            
                            r = AddUserData(u);
                        }

                        // PadRight(15) keeps Substring from throwing on texts of 11 to 14
                        // characters. The 11-character check below needs no padding, because the
                        // length test above already guarantees 11 characters.
                        if (e.Ereignistext.PadRight(15).Substring(0, 14).Equals("Nutzungsdauer:"))
                        {
                            // The rest of the text is parsed with the current culture. Text it
                            // cannot parse throws and ends the loop before the save.
                            r.Bisdat = Convert.ToDateTime(e.Ereignistext.Substring(14));
                        }

                        if (e.Ereignistext.Substring(0, 11).Equals("Nutzername:"))
                        {
                            // "Nutzername:X" stores "X" as the name.
                            r.Name = e.Ereignistext.Substring(11);
                        }

                        if (e.Ereignistext.PadRight(15).Substring(0, 15).Equals("Nutzungsstatus:"))
                        {
                            // Stored as text. GetUserSubscriptionStatus later parses it with
                            // Convert.ToBoolean.
                            r.Aktiv = e.Ereignistext.Substring(15);
                        }
                    }
                }

                SaveToXmlFile(_mainFormMandanten);
            }
            catch (Exception ex)
            {
                _graphicalUserInteractor.ShowMessage(" Es ist ein Fehler beim Eintragen der Nutzerinformation aufgetreten.\n " + ex.Message);
            }
        }
        
        private static TransferDataSet.EreignisseRow[] GetEventDataAll(TransferDataSet ds)
        {
            return ds.Ereignisse.Rows();
        }

        protected virtual void SaveToXmlFile(DataSet dsMandanten)
        {
            // PathSettingsDirectory ends in a backslash, so plain concatenation yields a valid
            // file path. The method is virtual, so a subclass can replace the write.
            dsMandanten.WriteXml(Globals.PathSettingsDirectory + "Mandanten.xml");
        }
        #endregion

        #region Accesstable
        /// <summary>  Tabelle  für die Nutzeranmeldung erstellen. </summary>
        /// <param name="dsSenden">Datensatz für das Senden</param>
        /// <param name="drMandant">Mandant</param>
        /// <param name="inProtokollID">ID des Protokollfiles</param>
        /// <param name="boEnde">Flag für das Ende der Sitzung</param>
        /// <returns>Erfolg</returns>
        public bool CreateAccountInfoDataTable(ref TransferDataSet dsSenden, Einstellungen.MandantenRow drMandant, int inProtokollID, bool boEnde)
        {
            // Returns false without adding a row when the tenant's user or pw is empty. An
            // exception shows a message and also returns false. Each successful call appends one
            // more Zugang row.
            var boErg = false;

            try
            {
                if (drMandant.user.Length == 0 || drMandant.pw.Length == 0)
                {
                    boErg = false;
                }
                else
                {
                    var a = new Access
                    {
                        Nutzer = drMandant.user,
                        PW = drMandant.pw,
                        BNR = drMandant.Betriebsnummer,
                        AE = drMandant.AE,
                        ProtokollID = inProtokollID,
                        EndeFlag = boEnde,
                        Versionsnummer = VersionFormatter.GetFormattedVersion()
                    };

                    AddAccessData(dsSenden, a);
                    boErg = true;
                }
            }
            catch
            {
                _graphicalUserInteractor.ShowMessage("Es ist ein Fehler beim Erstellen der Zugangsdaten aufgetreten");
            }

            return boErg;
        }

        private static void AddAccessData(TransferDataSet dsSenden, Access a)
        {
            dsSenden.Zugang.AddZugangRow(a.FillDataRow(dsSenden.Zugang.NewZugangRow()));
        }
        /// <summary>Zugangsdaten für Nutzeranmeldung sammeln</summary>
        /// <param name="dsSenden">Datensatz für das Senden</param>
        /// <param name="inMandantID">MandantenID</param>
        /// <param name="inProtokollID">ID des Protokollfiles</param>
        /// <param name="boEnde">Flag für das Ende der Sitzung</param>
        /// <returns>Erfolg</returns>
        public bool CreateAccountInfoDataTable(ref TransferDataSet dsSenden, string inMandantID, int inProtokollID, bool boEnde)
        {
            // Looks the tenant up by ID and uses the first match. An unknown ID, empty credentials
            // or any exception give false, with no message shown, unlike the overload above.
            var boErg = false;

            try
            {
                var drMand = GetTenantById(inMandantID);

                if (drMand.Length != 0)
                {
                    var r = drMand[0];

                    if (r.user.Length == 0 || r.pw.Length == 0)
                    {
                        boErg = false;
                    }
                    else
                    {
                        var a = new Access
                        {
                            Nutzer = r.user,
                            PW = r.pw,
                            BNR = r.Betriebsnummer,
                            AE = r.AE,
                            ProtokollID = inProtokollID,
                            EndeFlag = boEnde, 
                            Versionsnummer = VersionFormatter.GetFormattedVersion()
                        };

                        dsSenden.Zugang.AddZugangRow(a.FillDataRow(dsSenden.Zugang.NewZugangRow()));
                        boErg = true;
                    }
                }
            }
            catch
            {
            }

            return boErg;
        }

        private Einstellungen.MandantenRow[] GetTenantById(string inMandantID)
        {
            return _mainFormMandanten.Mandanten.Select<Einstellungen.MandantenRow>("ID='" + EscapeFilterValue(inMandantID) + "'");
        }

        /// <summary>Die LogID aus der Rückmeldung vom Server lesen.</summary>
        /// <param name="dsReturn">Antwort vom Server</param>
        /// <returns>LogId</returns>
        public int GetLogId(TransferDataSet dsReturn)
        {
            // Reads ProtokollID from the first Zugang row. A null table, no rows, a null value or
            // an exception all give 0.
            var log = 0;
            try
            {
                if (dsReturn.Zugang?.Rows.Count > 0)
                {
                    var r = dsReturn.Zugang.Rows()[0];
                    if (!r.IsProtokollIDNull())
                    {
                        log = r.ProtokollID;
                    }
                }
            }
            catch (Exception)
            {
            }
            return log;
        }
        #endregion

        #region General routines

        public static string GenerateFolderName()
        {
            // Day, hour, minute, second and ten-thousandths of a second, with hh as the 12-hour
            // hour. On the 14th at 15:30:15.1234 the result is "140330151234".
            return string.Format("{0:ddhhmmssffff}", DateTime.Now);
        }

        /// <summary>  Prüft, ob ein Prozess mit dem angegebenen Namen läuft.  </summary>
        /// <param name="ProzessName">Name des Prozesses</param>
        public static bool IsActiveProcess(string ProzessName)
        {
            var ret = false;

            // ProcessName has no ".exe" extension, and the comparison is exact and case-sensitive.
            // The loop keeps scanning after a match.
            foreach (var pr in System.Diagnostics.Process.GetProcesses())
            {
                if (pr.ProcessName == ProzessName)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>  Diese Funktion schreibt die Log-Informationen aus dem commonstring Handle in eine Datei.  </summary>
        /// <param name="stDateiName">Kompletter Name mit Pfad der Logdatei</param>
        /// <param name="scLogText">In die Datei einzufügende Strings</param>
        public static void WriteLogFile(string stDateiName, System.Collections.Specialized.StringCollection scLogText)
        {
            try
            {
                // Creates the file when it is missing and appends otherwise, writing one line per
                // string. Errors go to the console and are not rethrown.
                if (!File.Exists(stDateiName))
                {
                    var fileToWrite = File.CreateText(stDateiName);
                    foreach (var stLine in scLogText)
                    {
                        fileToWrite.WriteLine(stLine);
                    }
                    fileToWrite.Close();
                }
                else
                {
                    var fileToWrite = File.AppendText(stDateiName);
                    foreach (var stLine in scLogText)
                    {
                        fileToWrite.WriteLine(stLine);
                    }
                    fileToWrite.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOG: " + ex.Message);
            }
        }

        public string GetFileSizeWithUnit(long fileSize)
        {
            // Below 1024 the value is shown in bytes, below 1048576 in KB, and otherwise in MB.
            // 1536 gives 1.5 KB and 5242880 gives 5.0 MB, with the current culture's separators.
            if (fileSize < 1024)
            {
                return fileSize.ToString("#.0 Byte");
            }
            
            if (fileSize < 1048576)
            {
                return ((double)fileSize / 1024).ToString("#,###.0 KB");
            }
                
            return ((double)fileSize / 1048576).ToString("#,###.0 MB");
        }

        public static int[] ConvertTimeStringToIntArray(string _Time)
        {
            // Returns {hour, minute}, so "07:45" gives {7, 45}. Anything other than exactly two
            // parts, a non-numeric part, an hour outside 0 to 24 or a minute outside 0 to 59
            // returns {0, 0}. _Time must not be null, because Trim runs outside the try.
            var erg = new int[2];
            var delimiterChars = new[] { ':' };
            var words = _Time.Trim().Split(delimiterChars);

            if (words.Length.Equals(2))
            {
                try
                {
                    var h = Convert.ToInt32(words[0]);
                    var m = Convert.ToInt32(words[1]);

                    if (h >= 0 && h <= 24 && m >= 0 && m < 60)
                    {
                        erg[0] = h;
                        erg[1] = m;
                    }
                }
                catch
                {
                }
            }
            return erg;
        }
        
        public static string VersionAbfrageMT(string stPfadAbfage, int _inMtID)
        {
            var stVersn = string.Empty; //Erg
            var stZeile = string.Empty;
            var stKennung = string.Empty;

            // Only id 1 sets a marker. For every other id the marker stays empty, the file is
            // never opened and "" is returned.
            switch (_inMtID)
            {
                case 1: //MiNotiz3 
                    stKennung = "VH900001";
                    break;

                case 2: // WinmaxII
                    break;

                case 3: // DsGemilk
                    break;
            }

            if (File.Exists(stPfadAbfage) && stKennung.Length > 0)
            {
                var rd = new StreamReader(stPfadAbfage);
                while (rd.Peek() >= 0)
                {
                    stZeile = rd.ReadLine(); //Ein String wird von der Datei gelesen.
                    // A later matching line longer than 40 characters overwrites an earlier
                    // result. The version is the 5 characters starting at index 35.
                    if (stZeile.StartsWith(stKennung))
                    {
                        if (stZeile.Length > 40)
                        {
                            stVersn = stZeile.Substring(35, 5);
                        }
                    }
                }
                rd.Close();
            }
            return stVersn;
        }

        /// <summary>Es wird geprüft ob Tabelle Melktechnik Datensätze enthält</summary>
        /// <returns></returns>
        public bool MonitorMT()
        {
            // Returns true as soon as the Melktechnik table has a row with Aktiv set. The break
            // leaves only the inner loop.
            var boErg = false;

            foreach (DataTable t in _mainFormMandanten.Tables)
            {
                if (t.TableName.Equals("Melktechnik"))
                {
                    foreach (var r in GetDevicesAll(t))
                    {
                        if (r.Aktiv)
                        {
                            boErg = true;
                            break;
                        }
                    }
                }
            }

            return boErg;
        }

        private static Einstellungen.MelktechnikRow[] GetDevicesAll(DataTable myTable)
        {
            // An empty filter selects every row of the table.
            return myTable.Select<Einstellungen.MelktechnikRow>("");
        }
        
        /// <summary>  Die Log-XML-Datei in die Tabelle Protokoll übernehmen  </summary>
        /// <param name="dsRef">Das zu sendende Dataset</param>
        /// <param name="stProtXML">Der Name und Pfad der Log-XML-Datei</param>
        public void FillLogTable(ref TransferDataSet dsRef, string stProtXML)
        {
            string log_xml;
            // The file is read completely as UTF-8 while other readers are allowed. A missing file
            // throws to the caller, since nothing here catches.
            using (var fs = new FileStream(stProtXML, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var sr = new StreamReader(fs, Encoding.UTF8))
                {
                    log_xml = sr.ReadToEnd();
                }
            }

            var info = new FileInfo(stProtXML);

            // Dateigroesse is the file length in bytes from FileInfo, not the character count of
            // the text that was read.
            var l = new Log
            {
                Dateiname = info.Name,
                Dateigroesse = info.Length,
                Dateiinhalt = log_xml
            };
            dsRef.Protokoll.AddProtokollRow(l.FillDataRow(dsRef.Protokoll.NewProtokollRow()));
        }
        
        /// <summary>Die Protokollzeilen aus der Tabelle Protokoll in die LOG-XML-Datei speichern</summary>
        /// <param name="dsAntwort">Das Antwort-Dataset</param>
        /// <param name="stProtXML">Der Name und Pfad der Log-XML_Datei</param>
        public void SaveLogAsXml(TransferDataSet dsAntwort, string stProtXML)
        {
            // The file is written only when the response holds exactly one Protokoll row, and
            // FileMode.Create replaces any existing file. With zero or several rows the file is
            // left as it was.
            var logs = GetLogLinesAll(dsAntwort);

            if (logs.Length == 1)
            {
                using (var fs = new FileStream(stProtXML, FileMode.Create, FileAccess.Write, FileShare.None)) 
                { 
                    using (var sw = new StreamWriter(fs, Encoding.UTF8)) 
                    { 
                        sw.Write(logs[0].Dateiinhalt); 
                    } 
                }
            }
        }

        private static TransferDataSet.ProtokollRow[] GetLogLinesAll(TransferDataSet dsAntwort)
        {
            return dsAntwort.Protokoll.Select<TransferDataSet.ProtokollRow>();
        }

        /// <summary>  Es wird die ProtokollXML nach Wörten durchsucht und entsprechend der Fehleranzahl je Aktion eine Summenzeile angehängt.  </summary>
        /// <param name="stProtXML"></param>
        public void SummZeileProtokoll(string stProtXML)
        {
            // Reads the action names from the log XML. For each action, the FEHLER, WARNUNG and
            // INFO lines are counted through protXML.
            string[] zeile = ProtokollXML.protXML.Aktion(stProtXML);
            if (zeile.Length != 0)
            {
                for (int i = 0; i < zeile.Length; i++)
                {
                    var intAnzFehler = ProtokollXML.protXML.AnzahlStatusAktion(stProtXML, zeile[i], ProtokollXML.protXML.Status.FEHLER);
                    var intAnzWarn = ProtokollXML.protXML.AnzahlStatusAktion(stProtXML, zeile[i], ProtokollXML.protXML.Status.WARNUNG);
                    var intAnzInfo = ProtokollXML.protXML.AnzahlStatusAktion(stProtXML, zeile[i], ProtokollXML.protXML.Status.INFO);
                    var crBackground = System.Drawing.Color.Green;

                    if (intAnzFehler > 0)
                    {
                        crBackground = System.Drawing.Color.Red;
                    }
                    else if (intAnzWarn > 0)
                    {
                        crBackground = System.Drawing.Color.Yellow;
                    }
                }
            }
        }
        #endregion
    }
}
