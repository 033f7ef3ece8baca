using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TransClient.Data;
using TransClient.Domain;
using TransClient.Extensions;
using TransClient.Utilities;
using TransClient.Webservice;
using TransWebservice;
using Xunit;

namespace TransClient.Tests
{
    /// <summary>The stand-in web service on the client's fixed URL, with a temp data folder; 276002 has no account.</summary>
    public sealed class StandInService : IDisposable
    {
        /// <summary>
        /// A unique folder for each fixture instance.
        /// </summary>
        public readonly string Data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "transdata-" + Guid.NewGuid().ToString("N"))).FullName;
        private TransService service;
        /// <summary>
        /// One account line with fields separated by ';': Betriebsnummer 276001, user u1, password
        /// pw1. These match tenant 1 from Settings, while tenant 2 (276002) has no line.
        /// </summary>
        public StandInService() { File.WriteAllText(Path.Combine(Data, "accounts.txt"), "276001;u1;pw1\n"); Start(); }
        /// <summary>
        /// A new TransService on every Start, so a test can pair Stop and Start. Stop disposes the
        /// current service.
        /// </summary>
        public void Start() { service = new TransService(Data); service.Start(); }
        public void Stop() => service.Dispose();
        public void Dispose() { Stop(); Directory.Delete(Data, true); }
    }

    /// <summary>The jobs of the main window (send, receive, send and receive) against the stand-in.</summary>
    public class TransferTests : ProgramStateTest, IClassFixture<StandInService>, IDisposable
    {
        /// <summary>
        /// Nested only to reach the protected static _instance of TransSettingsProvider.
        /// </summary>
        private sealed class Provider : FakeProvider { public static TransSettingsProvider Current { get => _instance; set => _instance = value; } }

        /// <summary>
        /// Read from Globals once, when the class is first used.
        /// </summary>
        private static readonly string IndexFile = Path.Combine(Globals.PathXmlLogDirectory, "index.xml");
        private readonly StandInService server;
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "transfer-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly TransSettingsProvider savedInstance = Provider.Current;
        private readonly Provider provider;
        private readonly List<string> told = new List<string>();
        private readonly string[] archivedBefore;

        public TransferTests(StandInService server)
        {
            this.server = server;
            // The fixture outlives each test, so the folders an earlier test left are removed
            // here. accounts.txt is a file and stays.
            foreach (var farm in Directory.GetDirectories(server.Data)) Directory.Delete(farm, true);
            EnsureProgramFolders();
            // Jobs rewrite the settings file, the working protocol and the archive index; Keep
            // restores all three.
            foreach (var file in new[] { Globals.PathSettingsDirectory + "Mandanten.xml", Globals.PathTempDirectory + "protokoll.xml", IndexFile }) Keep(file);
            // Remembers the links already in the index, so later only the entries a test adds are
            // counted.
            archivedBefore = Archived().Select(a => a.Link).ToArray();
            var ds = Settings((1, "u1", "pw1"), (2, "u2", "pw2"));
            // Each tenant gets its own send folder under dir, such as dir/senden1.
            foreach (var t in ds.Mandanten.Rows()) t.Sendepfad = Directory.CreateDirectory(Path.Combine(dir, "senden" + t.ID)).FullName;
            // Tenant 1 gets types RDV and LKV, and tenant 2 gets only LKV. Each type has its own
            // target folder under dir.
            ds.Dateitypen.Rows.Add(1, "RDV", Path.Combine(dir, "rdv"), true, "");
            ds.Dateitypen.Rows.Add(1, "LKV", Path.Combine(dir, "lkv"), true, "");
            ds.Dateitypen.Rows.Add(2, "LKV", Path.Combine(dir, "lkv-2"), true, "");
            // HideFiles is still true from the base constructor, so the provider finds no settings
            // file and reads this selected file instead.
            FakeProvider.SelectedFile = WriteFile(ds);
            // Installed as the current provider; the earlier instance is put back in Dispose.
            Provider.Current = provider = new Provider();
        }

        /// <summary>
        /// xUnit calls this explicit implementation. It deletes only the new archives, then calls
        /// the base Dispose last to undo files and folders.
        /// </summary>
        void IDisposable.Dispose()
        {
            // The archived files are deleted by name. The index itself goes back to its old
            // content through Keep.
            foreach (var a in Archived().Where(a => !archivedBefore.Contains(a.Link))) File.Delete(Path.Combine(Globals.PathXmlLogDirectory, a.Link));
            Provider.Current = savedInstance;
            Directory.Delete(dir, true);
            Dispose();
        }

        /// <summary>
        /// Rows from the provider's loaded settings, which the jobs work with.
        /// </summary>
        private Einstellungen.MandantenRow Tenant(int id) => provider.Settings.Mandanten.Rows().Single(r => r.ID == id);
        /// <summary>
        /// Reads the settings file as saved, to check what a job wrote to disk.
        /// </summary>
        private static Einstellungen.MandantenRow SavedTenant(int id)
        {
            var saved = new Einstellungen();
            saved.ReadXml(Globals.PathSettingsDirectory + "Mandanten.xml");
            return saved.Mandanten.Rows().Single(r => r.ID == id);
        }
        /// <summary>The internet counts as there, so no test looks up a site outside this machine; the service is asked for real.</summary>
        private sealed class OnlineChecker : IInternetConnectionChecker
        {
            public Task<bool> IsConnected() => Task.FromResult(true);
            /// <summary>
            /// Reachability is checked by the real checker, so this call really contacts the given
            /// URL.
            /// </summary>
            public Task<bool> IsWebsiteReachable(string url) => new InternetConnectionChecker().IsWebsiteReachable(url);
        }
        /// <summary>The check before a post fails outright.</summary>
        private sealed class FailingChecker : IInternetConnectionChecker
        {
            public Task<bool> IsConnected() => Task.FromResult(true);
            /// <summary>
            /// Throws from the call itself instead of returning a faulted task.
            /// </summary>
            public Task<bool> IsWebsiteReachable(string url) => throw new WebException("Zeitüberschreitung");
        }
        /// <summary>
        /// Each job gets a fresh config that carries the recording interactor and this test's
        /// provider.
        /// </summary>
        private TransConfig Config(IInternetConnectionChecker checker = null) => new TransConfig { Utils = new Utils(Ui, provider), InternetConnectionChecker = checker ?? new OnlineChecker() };
        /// <summary>
        /// Notifications can arrive from other threads, so every access to told takes the lock.
        /// </summary>
        private void Note(string message) { lock (told) told.Add(message); }
        private bool Told(string part) { lock (told) return told.Any(m => m.Contains(part)); }
        /// <summary>
        /// Counts exact matches only, to see how often a single message came.
        /// </summary>
        private int Times(string message) { lock (told) return told.Count(m => m == message); }

        private FileDownloader Downloader(Einstellungen.MandantenRow tenant)
        {
            var downloader = new FileDownloader(tenant, Config());
            // Exceptions are stored with the prefix "Ausnahme: ", so Told("Ausnahme") finds any of
            // them.
            downloader.OnNotification += (m, c) => Note(m); downloader.OnException += m => Note("Ausnahme: " + m);
            return downloader;
        }
        /// <summary>As the main window builds it, with a downloader for "send and receive" that shows no message box either.</summary>
        private FileUploader Uploader(Einstellungen.MandantenRow tenant, IInternetConnectionChecker checker = null)
        {
            // The uploader gets its own downloader, which is used when a send is followed by a
            // receive.
            var uploader = new FileUploader(tenant, provider, Config(checker)) { FileDownloader = Downloader(tenant) };
            uploader.OnNotification += (m, c) => Note(m); uploader.OnException += m => Note("Ausnahme: " + m);
            return uploader;
        }
        /// <summary>
        /// Creates the folder if needed and returns the full path of the written file.
        /// </summary>
        private string Put(string folder, string name, string text) { Directory.CreateDirectory(folder); File.WriteAllText(Path.Combine(folder, name), text); return Path.Combine(folder, name); }
        /// <summary>
        /// Sorted names of the files directly inside one folder under dir.
        /// </summary>
        private string[] Names(string folder) => Directory.GetFiles(Path.Combine(dir, folder)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        /// <summary>
        /// Path inside tenant 1's folder on the service, e.g. Farm("fetched", "LKV") gives
        /// Data/276001/fetched/LKV.
        /// </summary>
        private string Farm(params string[] parts) => Path.Combine(new[] { server.Data, "276001" }.Concat(parts).ToArray());
        /// <summary>
        /// An empty list until the first archive creates index.xml; otherwise one tuple per DATEI
        /// entry.
        /// </summary>
        private static List<(string Name, string Link, string Id)> Archived() => !File.Exists(IndexFile) ? new List<(string, string, string)>()
            : ReadShared(IndexFile).Root.Elements("DATEI").Select(d => ((string)d.Element("BEZEICHNUNG"), (string)d.Element("LINK"), (string)d.Attribute("PROT_ID"))).ToList();
        /// <summary>Polls without blocking the program's next save: Mono empties a file before it refuses a write that a reader's share forbids.</summary>
        private static XDocument ReadShared(string path) { using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return XDocument.Load(s); }
        private List<(string Name, string Link, string Id)> NewlyArchived() => Archived().Where(a => !archivedBefore.Contains(a.Link)).ToList();
        private static string[] Actions((string Name, string Link, string Id) archived) =>
            XDocument.Load(Path.Combine(Globals.PathXmlLogDirectory, archived.Link)).Root.Elements("AKTION").Select(a => (string)a.Attribute("NAME")).ToArray();
        /// <summary>The answers come in after Upload/Download have returned.</summary>
        private async Task Until(Func<bool> done, string what)
        {
            // Polls every 100 ms for up to 20 seconds. IO and XML errors from reading a file while
            // it is being written count as not yet done.
            for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; await Task.Delay(100))
                try { if (done()) return; } catch (IOException) { } catch (XmlException) { }
            // One last check under the lock, with every notification in the failure message.
            lock (told) Assert.True(done(), "Timed out waiting for " + what + "; notifications: " + string.Join(" | ", told));
        }

        [Fact]
        public async Task Send_DeletesExactlyTheConfirmedFiles_StampsDateAndArchivesProtocol()
        {
            var tenant = Tenant(1);
            Put(tenant.Sendepfad, "a.txt", "Kuh 1");
            Put(tenant.Sendepfad, "b.csv", "Kuh;2");
            var nested = Put(Path.Combine(tenant.Sendepfad, "unter"), "c.txt", "bleibt"); // not packed, so not confirmed

            // True runs the send alone; the combined test passes false and expects a receive as
            // well.
            await Uploader(tenant).Upload(tenant.Sendepfad, true);
            // Notifications of the answer are raised last, after the protocol is archived.
            await Until(() => NewlyArchived().Count == 1 && Told("a.txt wurde gelöscht") && Told("b.csv wurde gelöscht"), "the send");

            // The service keeps exactly one upload: a zip holding only the two top-level files.
            var received = Directory.GetFiles(Farm("received")).Single();
            using (var zip = new ZipFile(received))
                Assert.Equal(new[] { "a.txt", "b.csv" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            // All top-level files are removed, while the subfolder still holds c.txt.
            Assert.Empty(Directory.GetFiles(tenant.Sendepfad));
            Assert.True(File.Exists(nested));
            // The send date is stored as text in dd-MM-yy form.
            Assert.Equal(DateTime.Today.ToString("dd-MM-yy"), SavedTenant(1).letztesSenden);
            var archived = NewlyArchived().Single();
            Assert.Equal("Senden", archived.Name);
            Assert.Equal(new[] { "SENDEN" }, Actions(archived));
            // A successful send opens no dialog or message box at all.
            Assert.Empty(Ui.Shown);
            Assert.False(Told("Ausnahme"));
        }

        [Fact]
        public async Task Receive_StoresWaitingFilesInTheirTypeFolders_ClearsThemAndArchivesProtocol()
        {
            var tenant = Tenant(1);
            // Files waiting on the service, sorted by type folder.
            Put(Farm("LKV"), "kuh.dat", "Milch");
            Put(Farm("RDV"), "kalb.dat", "Kalb");

            await Downloader(tenant).Download(0);
            await Until(() => NewlyArchived().Count == 1, "the receive");

            // Each file lands in the folder tenant 1 set for its type: RDV in dir/rdv and LKV in
            // dir/lkv.
            Assert.Equal(new[] { "kalb.dat" }, Names("rdv"));
            Assert.Equal(new[] { "kuh.dat" }, Names("lkv"));
            // The service moves fetched files into "fetched", so a second receive finds nothing.
            Assert.True(File.Exists(Farm("fetched", "LKV", "kuh.dat")) && File.Exists(Farm("fetched", "RDV", "kalb.dat")));
            Assert.False(File.Exists(Farm("LKV", "kuh.dat")));
            Assert.Equal(DateTime.Today.ToString("dd-MM-yy"), SavedTenant(1).letzterEmpfang);
            Assert.Equal("Empfangen", NewlyArchived().Single().Name);

            // Nothing is left to fetch.
            await Downloader(tenant).Download(0);
            // The empty receive still archives its own protocol.
            await Until(() => NewlyArchived().Count == 2, "the second receive");
            Assert.True(Told("Keine Dateien für die gewählten Dateitypen vorhanden."));
            Assert.Empty(Ui.Shown);
            Assert.False(Told("Ausnahme"));
            // The file from the first receive is untouched by the empty one.
            Assert.Equal("Milch", File.ReadAllText(Path.Combine(dir, "lkv", "kuh.dat")));
        }

        [Fact]
        public async Task SendAndReceive_DoesBothInOneContinuedProtocol()
        {
            var tenant = Tenant(1);
            Put(tenant.Sendepfad, "a.txt", "Kuh 1");
            Put(Farm("RDV"), "kalb.dat", "Kalb");

            // False: a send followed by a receive in the same job.
            await Uploader(tenant).Upload(tenant.Sendepfad, false);
            await Until(() => NewlyArchived().Count == 1 && Told("Dateien erfolgreich gesendet"), "send and receive");

            Assert.Empty(Directory.GetFiles(tenant.Sendepfad));
            Assert.Equal("Kalb", File.ReadAllText(Path.Combine(dir, "rdv", "kalb.dat")));
            Assert.True(File.Exists(Farm("fetched", "RDV", "kalb.dat")));
            var archived = NewlyArchived().Single();
            // The name includes a trailing space.
            Assert.Equal("Senden und Empfangen ", archived.Name);
            Assert.Equal(new[] { "SENDEN", "EMPFANGEN" }, Actions(archived));
            // The receive runs under the protocol ID the service gave the send.
            Assert.Equal(Path.GetFileName(Directory.GetFiles(Farm("received")).Single()).Split('_')[0], archived.Id);
            Assert.Empty(Ui.Shown);
        }

        [Fact]
        public async Task WithoutFilesFolderOrService_ReportsKeepsFilesAndArchivesProtocol()
        {
            var tenant = Tenant(1);
            // A folder that does not exist.
            var missing = Path.Combine(dir, "fehlt");
            // First an empty send folder, then a missing one. After that, with the service
            // stopped, a send and a receive: four protocols in all, each reporting its own
            // failure.
            await Uploader(tenant).Upload(tenant.Sendepfad, true);
            await Uploader(tenant).Upload(missing, true);
            var file = Put(tenant.Sendepfad, "a.txt", "Kuh 1");
            // Started again in the finally block, so later tests find the service running.
            server.Stop();
            try
            {
                await Uploader(tenant).Upload(tenant.Sendepfad, true);
                await Downloader(tenant).Download(0);
            }
            finally { server.Start(); }

            Assert.True(Told("Keine Dateien im Sendepfad  (" + tenant.Sendepfad + ")"));
            Assert.True(Told("Der Pfad " + missing + " ist kein gültiger Sendepfad."));
            // Exactly two connection messages, one from the send and one from the receive. They
            // differ only by a leading newline.
            lock (told) Assert.Equal(new[] { "\nEs konnte keine Internetverbindung mit dem ELTEVO TransWebservice hergestellt werden.", "Es konnte keine Internetverbindung mit dem ELTEVO TransWebservice hergestellt werden." },
                told.Where(m => m.Contains("Internetverbindung")));
            Assert.True(File.Exists(file));
            Assert.Equal(new[] { "Empfangen", "Senden", "Senden", "Senden" }, NewlyArchived().Select(x => x.Name));
            Assert.Empty(Ui.Shown);

            lock (told) told.Clear();
            // The check before the post throws. The send is reported as failed with an exception,
            // a fifth protocol is archived, and the file stays.
            await Uploader(tenant, new FailingChecker()).Upload(tenant.Sendepfad, true);
            Assert.True(Told("Dateien wurden nicht gesendet.") && Told("Ausnahme"));
            Assert.Equal(5, NewlyArchived().Count);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public async Task UnknownAccount_ShowsTheServiceErrorAndDeletesNothing()
        {
            // Tenant 2 has no account line, so the service refuses it.
            var tenant = Tenant(2);
            var file = Put(tenant.Sendepfad, "a.txt", "Kuh 1");

            await Uploader(tenant).Upload(tenant.Sendepfad, true);
            // The refusal text must be noted exactly once per job.
            await Until(() => NewlyArchived().Count == 1 && Times("Unbekannter Zugang für Betriebsnummer 276002") == 1, "the refused send");
            await Downloader(tenant).Download(0);
            await Until(() => NewlyArchived().Count == 2 && Times("Unbekannter Zugang für Betriebsnummer 276002") == 2, "the refused receive");

            Assert.True(File.Exists(file));
        }

        /// <summary>Stands on the service URL instead of the stand-in, which never hands out a name with "..".</summary>
        private static HttpListener FakeService(Func<string, DataSet> answer)
        {
            // The SOAP 1.1 envelope namespace and the tempuri namespace used for the response
            // elements.
            const string soap = "http://schemas.xmlsoap.org/soap/envelope/", ns = "http://tempuri.org/";
            var listener = new HttpListener();
            listener.Prefixes.Add(TransService.DefaultPrefix);
            listener.Start();
            Task.Run(() =>
            {
                // After Close, GetContext throws; the filter turns that into null, which ends the
                // loop. Exceptions thrown while still listening are not caught here.
                HttpListenerContext Next() { try { return listener.GetContext(); } catch (Exception) when (!listener.IsListening) { return null; } }
                for (HttpListenerContext call; (call = Next()) != null;)
                {
                    var method = (call.Request.Headers["SOAPAction"] ?? "").Trim('"').Split('/').Last();
                    var body = new MemoryStream();
                    // UTF-8 without a byte order mark. Disposing the writer closes every open
                    // element and flushes into body before it is sent.
                    using (var w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    {
                        w.WriteStartElement("soap", "Envelope", soap);
                        w.WriteStartElement("soap", "Body", soap);
                        if (method.Length > 0)
                        {
                            // The answer is written as a schema followed by a DiffGram inside
                            // methodResponse and methodResult, the shape of a DataSet returned by
                            // SOAP.
                            var ds = DataSetConverter.ToGenericDataSet(answer(method));
                            w.WriteStartElement(method + "Response", ns);
                            w.WriteStartElement(method + "Result", ns);
                            ds.WriteXmlSchema(w);
                            ds.WriteXml(w, XmlWriteMode.DiffGram);
                        }
                    }
                    call.Response.ContentType = "text/xml; charset=utf-8";
                    // Sends the whole body and closes the response.
                    call.Response.Close(body.ToArray(), false);
                }
            });
            return listener;
        }

        [Fact]
        public async Task ServerNamesLeadingOutOfTheFolders_AreNeitherDeletedNorWritten()
        {
            var tenant = Tenant(1);
            Put(tenant.Sendepfad, "a.txt", "Kuh 1");
            // A file next to the send folder, reachable from it only through "..".
            var outsideSend = Put(dir, "aussen.txt", "bleibt");
            var outsideType = Path.Combine(dir, "aussen.dat");
            server.Stop();
            var fake = FakeService(method =>
            {
                var ds = new TransferDataSet();
                // PostData confirms a.txt and a name leading one folder up. GetData returns a good
                // file and one leading out of the type folder, both typed RDV with content "Kalb".
                if (method == "PostData") foreach (var name in new[] { "a.txt", "..\\aussen.txt" }) ds.Dateinamen.Rows.Add(name, 5L, "", null, null);
                if (method == "GetData") foreach (var name in new[] { "gut.dat", "..\\aussen.dat" }) ds.Dateinamen.Rows.Add(name, 4L, "", "RDV", Encoding.ASCII.GetBytes("Kalb"));
                return ds;
            });
            try
            {
                await Uploader(tenant).Upload(tenant.Sendepfad, false);
                await Until(() => NewlyArchived().Count == 1 && Told("Datei : ..\\aussen.txt konnte nicht gelöscht werden."), "send and receive");
            }
            finally { fake.Close(); server.Start(); }

            // The confirmed file inside the send folder is deleted, while the one outside is
            // reported and stays.
            Assert.False(File.Exists(Path.Combine(tenant.Sendepfad, "a.txt")));
            Assert.True(File.Exists(outsideSend));
            // The good file is written to the RDV folder, while the name leading outside is
            // refused and nothing is written there.
            Assert.Equal("Kalb", File.ReadAllText(Path.Combine(dir, "rdv", "gut.dat")));
            Assert.False(File.Exists(outsideType));
            Assert.True(Told("Ungültiger Dateiname: ..\\aussen.dat"));
        }
    }
}
