// Stand-in for the transfer web service: the transfer logic. It checks the account of every call
// against accounts.txt and computes the answers of PostData, GetData and ClearDownloads from the
// request DataSet and the data folder (layout: see Program.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TransWebservice
{
    public sealed class TransferHandler
    {
        private static readonly string[] ReservedFolders = { "received", "fetched" };
        private readonly string _dataFolder;
        private readonly object _gate = new object();

        public TransferHandler(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        /// <summary>Computes the answer DataSet of one call; the folder is read anew each time.</summary>
        public DataSet Handle(string method, DataSet request)
        {
            if (method != "PostData" && method != "GetData" && method != "ClearDownloads")
            {
                throw new NotSupportedException("Unbekannte Methode " + method + ".");
            }

            lock (_gate)
            {
                DataSet answer = CreateAnswer();
                DataRow access = Rows(request, "Zugang").FirstOrDefault();
                string bnr = Text(access, "BNR") ?? "";
                if (!IsKnownAccount(access))
                {
                    answer.Tables["Fehler"].Rows.Add("", "Unbekannter Zugang für Betriebsnummer " + bnr, true);
                    Console.WriteLine(method + " abgewiesen: Betriebsnummer " + bnr);
                    return answer;
                }

                string farmFolder = Path.Combine(_dataFolder, bnr);
                if (method == "PostData")
                {
                    PostData(request, answer, farmFolder, access);
                }
                else if (method == "GetData")
                {
                    GetData(request, answer, farmFolder, access);
                }
                else
                {
                    ClearDownloads(request, answer, farmFolder, access);
                }

                // The client overwrites its local protocol with the one handed back.
                foreach (DataRow log in Rows(request, "Protokoll"))
                {
                    CopyRow(log, answer.Tables["Protokoll"]);
                }
                Console.WriteLine(method + " für " + bnr + ": " + answer.Tables["Dateinamen"].Rows.Count + " Dateien, "
                    + answer.Tables["Ereignisse"].Rows.Count + " Ereignisse, " + answer.Tables["Fehler"].Rows.Count + " Fehler");
                return answer;
            }
        }

        private void PostData(DataSet request, DataSet answer, string farmFolder, DataRow access)
        {
            int id = NextProtocolId();
            CopyRow(access, answer.Tables["Zugang"])["ProtokollID"] = id;

            DataRow[] files = Rows(request, "Dateinamen");
            DataRow package = files.FirstOrDefault(r => Content(r) != null);
            if (package == null)
            {
                answer.Tables["Fehler"].Rows.Add("", "Kein Dateipaket empfangen.", true);
                return;
            }

            string zipName = IsPlainName(Text(package, "Dateiname")) ? Text(package, "Dateiname") : "paket.zip";
            byte[] zipBytes = Content(package);
            string received = Path.Combine(farmFolder, "received");
            Directory.CreateDirectory(received);
            File.WriteAllBytes(Path.Combine(received, id.ToString(CultureInfo.InvariantCulture) + "_" + zipName), zipBytes);

            var entries = new Dictionary<string, long>(StringComparer.Ordinal);
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(zipBytes), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        entries[entry.FullName.Replace('\\', '/')] = entry.Length;
                    }
                }
            }
            catch (InvalidDataException)
            {
                answer.Tables["Fehler"].Rows.Add(zipName, "Dateipaket " + zipName + " konnte nicht geöffnet werden.", true);
                return;
            }

            // Only listed files that the zip really holds come back; the client deletes exactly these.
            foreach (DataRow file in files.Where(r => Content(r) == null))
            {
                string name = Text(file, "Dateiname");
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                if (entries.TryGetValue(name, out long size))
                {
                    answer.Tables["Dateinamen"].Rows.Add(name, size, Text(file, "Dateidatetime"), null, null);
                    answer.Tables["Ereignisse"].Rows.Add(name, "wurde vom Webservice empfangen.", true);
                }
                else
                {
                    answer.Tables["Fehler"].Rows.Add(name, "Datei " + name + " fehlt im Dateipaket " + zipName + ".", true);
                }
            }
        }

        private void GetData(DataSet request, DataSet answer, string farmFolder, DataRow access)
        {
            int? requestedId = ProtocolId(access);
            CopyRow(access, answer.Tables["Zugang"])["ProtokollID"] = requestedId > 0 ? requestedId.Value : NextProtocolId();

            var types = new HashSet<string>(StringComparer.Ordinal);
            foreach (DataRow row in Rows(request, "Dateinamen"))
            {
                string type = Text(row, "Dateityp");
                string folder = IsPlainName(type) ? Path.Combine(farmFolder, type) : null;
                if (folder == null || IsReserved(type) || !types.Add(type) || !Directory.Exists(folder))
                {
                    continue;
                }
                foreach (string path in Directory.GetFiles(folder).OrderBy(p => p, StringComparer.Ordinal))
                {
                    var info = new FileInfo(path);
                    string time = info.LastWriteTime.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    answer.Tables["Dateinamen"].Rows.Add(info.Name, info.Length, time, type, File.ReadAllBytes(path));
                }
            }
        }

        private void ClearDownloads(DataSet request, DataSet answer, string farmFolder, DataRow access)
        {
            DataRow zugang = CopyRow(access, answer.Tables["Zugang"]);
            zugang["ProtokollID"] = (object)ProtocolId(access) ?? DBNull.Value;

            string[] typeFolders = Directory.Exists(farmFolder) ? Directory.GetDirectories(farmFolder) : new string[0];
            foreach (DataRow row in Rows(request, "Dateinamen"))
            {
                string name = Text(row, "Dateiname");
                if (!IsPlainName(name))
                {
                    continue;
                }
                bool cleared = false;
                foreach (string typeFolder in typeFolders.Where(f => !IsReserved(Path.GetFileName(f))))
                {
                    string source = Path.Combine(typeFolder, name);
                    if (File.Exists(source))
                    {
                        string target = Path.Combine(farmFolder, "fetched", Path.GetFileName(typeFolder));
                        Directory.CreateDirectory(target);
                        target = Path.Combine(target, name);
                        File.Delete(target);
                        File.Move(source, target);
                        cleared = true;
                    }
                }
                if (cleared)
                {
                    answer.Tables["Ereignisse"].Rows.Add(name, "wurde abgeholt.", true);
                }
                else
                {
                    answer.Tables["Fehler"].Rows.Add(name, "Datei " + name + " liegt nicht zum Abholen bereit.", false);
                }
            }
        }

        private bool IsKnownAccount(DataRow access)
        {
            string file = Path.Combine(_dataFolder, "accounts.txt");
            string bnr = Text(access, "BNR");
            if (access == null || !IsPlainName(bnr) || !File.Exists(file))
            {
                return false;
            }
            return File.ReadAllLines(file)
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(new[] { ';' }, 3).Select(f => f.Trim()).ToArray())
                .Any(f => f.Length == 3 && f[0] == bnr && f[1] == Text(access, "Nutzer") && f[2] == Text(access, "PW"));
        }

        private int NextProtocolId()
        {
            string file = Path.Combine(_dataFolder, "protokoll-id.txt");
            int last = File.Exists(file) && int.TryParse(File.ReadAllText(file).Trim(), out int n) ? n : 0;
            File.WriteAllText(file, (last + 1).ToString(CultureInfo.InvariantCulture));
            return last + 1;
        }

        private static int? ProtocolId(DataRow access)
        {
            return int.TryParse(Text(access, "ProtokollID"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int id) ? id : (int?)null;
        }

        private static bool IsPlainName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && !name.Contains("..") && name.IndexOfAny(new[] { '/', '\\', ':', '\0' }) < 0;
        }

        private static bool IsReserved(string name)
        {
            return ReservedFolders.Contains(name, StringComparer.OrdinalIgnoreCase);
        }

        private static DataRow[] Rows(DataSet ds, string table)
        {
            return ds.Tables.Contains(table) ? ds.Tables[table].Select() : new DataRow[0];
        }

        private static string Text(DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
            {
                return null;
            }
            return Convert.ToString(row[column], CultureInfo.InvariantCulture);
        }

        private static byte[] Content(DataRow row)
        {
            object value = row.Table.Columns.Contains("Dateiinhalt") ? row["Dateiinhalt"] : null;
            byte[] bytes = value is string text ? Convert.FromBase64String(text) : value as byte[];
            return bytes != null && bytes.Length > 0 ? bytes : null;
        }

        /// <summary>Copies the values of the columns that source and target share with the same type.</summary>
        private static DataRow CopyRow(DataRow source, DataTable target)
        {
            DataRow row = target.NewRow();
            foreach (DataColumn column in target.Columns)
            {
                DataColumn from = source?.Table.Columns[column.ColumnName];
                if (from != null && from.DataType == column.DataType)
                {
                    row[column] = source[from];
                }
            }
            target.Rows.Add(row);
            return row;
        }

        /// <summary>The answer holds every table of the client's TransferDataSet that the service fills.</summary>
        private static DataSet CreateAnswer()
        {
            var ds = new DataSet("TransferDataSet");
            AddTable(ds, "Zugang", ("Nutzer", typeof(string)), ("PW", typeof(string)), ("BNR", typeof(string)), ("AE", typeof(string)),
                ("ProtokollID", typeof(int)), ("EndeFlag", typeof(bool)), ("Versionsnummer", typeof(string)));
            AddTable(ds, "Fehler", ("Dateiname", typeof(string)), ("Ereignistext", typeof(string)), ("AnzeigeClient", typeof(bool)));
            AddTable(ds, "Ereignisse", ("Dateiname", typeof(string)), ("Ereignistext", typeof(string)), ("AnzeigeClient", typeof(bool)));
            AddTable(ds, "Dateinamen", ("Dateiname", typeof(string)), ("Dateigroesse", typeof(long)), ("Dateidatetime", typeof(string)),
                ("Dateityp", typeof(string)), ("Dateiinhalt", typeof(byte[])));
            AddTable(ds, "Protokoll", ("Dateiname", typeof(string)), ("Dateigroesse", typeof(long)), ("ProtokollID", typeof(string)),
                ("Dateiinhalt", typeof(string)), ("Dateityp", typeof(string)));
            return ds;
        }

        private static void AddTable(DataSet ds, string name, params (string Name, Type Type)[] columns)
        {
            DataTable table = ds.Tables.Add(name);
            foreach ((string Name, Type Type) column in columns)
            {
                table.Columns.Add(column.Name, column.Type);
            }
        }
    }
}
