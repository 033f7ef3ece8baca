/*
 * Tests for the protXML log helpers, which take the log file's path on every call and work on that
 * file on disk. The constructor gives each test a fresh log from CreateXMLDOC. Each test then adds
 * actions with AddAktion, adds status lines with InsertZeile, and closes each action with
 * UpdateKopf and UpdateFuss. It then reloads the file with XDocument to check what was written.
 * One test also archives the log with SaveProtXml and checks both the copied file and its entry in
 * the archive folder's index.xml.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ProtokollXML;
using Xunit;

namespace TransClient.Tests
{
    // Each test gets its own temp folder holding the log file; xunit disposes the class after each test.
    public class ProtXmlTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every test instance gets its own
        /// folder name and runs cannot collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string prot;

        public ProtXmlTests()
        {
            Directory.CreateDirectory(dir);
            prot = Path.Combine(dir, "prot.xml");
            // Every test starts from a log named "Upload" with ID "42".
            protXML.CreateXMLDOC(prot, "Upload", "42");
        }

        public void Dispose()
        {
            // The recursive delete also removes the Archiv subfolder and whatever SaveProtXml
            // wrote there.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WholeJob_ArchivesLogAndIndexesItsCounts()
        {
            // The archive folder lies inside the per-test folder, so Dispose removes it as well.
            string archiv = Directory.CreateDirectory(Path.Combine(dir, "Archiv")).FullName;
            protXML.AddAktion(prot, "Senden");
            protXML.UpdateKopf(prot, "Senden", "Dateien senden", new DateTime(2024, 5, 6, 7, 8, 9));
            protXML.InsertZeile(prot, "Senden", protXML.Status.INFO, "a.txt gesendet");
            protXML.InsertZeile(prot, "Senden", protXML.Status.INFO, "b.txt gesendet");
            protXML.InsertZeile(prot, "Senden", protXML.Status.WARNUNG, "c.txt leer");
            protXML.InsertZeile(prot, "Senden", protXML.Status.FEHLER, "d.txt fehlt");
            protXML.UpdateFuss(prot, "Senden", "Ende");
            // This runs after all lines are written. The index below expects "43" and "Download",
            // not "42" and "Upload", so the index takes the name and ID the log holds when it is
            // saved.
            protXML.UpdateProtokoll(prot, "Download", "43");

            protXML.SaveProtXml(prot, archiv);

            // Single() also asserts that exactly one p_*.xml copy exists; none or two would throw.
            string archived = Directory.GetFiles(archiv, "p_*.xml").Single();
            XDocument log = XDocument.Load(archived);
            // The archived copy must carry exactly one xml-stylesheet instruction, whose href
            // points one folder up into XSL.
            XProcessingInstruction pi = log.Nodes().OfType<XProcessingInstruction>().Single();
            Assert.Equal("xml-stylesheet", pi.Target);
            Assert.Contains("href='../XSL/Protokoll.xsl'", pi.Data);
            // The STATUS order matches the order of the InsertZeile calls, so lines are appended
            // in call order.
            Assert.Equal(new[] { "INFO", "INFO", "WARNUNG", "FEHLER" },
                log.Descendants("ZEILE").Select(z => (string)z.Attribute("STATUS")));
            Assert.Equal("d.txt fehlt", log.Descendants("ZEILE").Last().Value);

            XElement datei = XDocument.Load(Path.Combine(archiv, "index.xml")).Root.Elements("DATEI").Single();
            Assert.Equal("43", (string)datei.Attribute("PROT_ID"));
            Assert.Equal("Download", (string)datei.Element("BEZEICHNUNG"));
            Assert.Equal(Path.GetFileName(archived), (string)datei.Element("LINK"));
            // These counts come from the four lines above: two INFO, one WARNUNG and one FEHLER.
            Assert.Equal(2, (int)datei.Element("INFO"));
            Assert.Equal(1, (int)datei.Element("WARNUNG"));
            Assert.Equal(1, (int)datei.Element("FEHLER"));
        }

        [Fact]
        public void UpdateFuss_CountsOnlyTheErrorsOfItsOwnAction()
        {
            // Two actions side by side, so error counts must be taken per action and not across
            // the whole file.
            protXML.AddAktion(prot, "Senden");
            protXML.AddAktion(prot, "Empfangen");
            protXML.InsertZeile(prot, "Senden", protXML.Status.FEHLER, "1");
            protXML.InsertZeile(prot, "Senden", protXML.Status.INFO, "2");
            protXML.InsertZeile(prot, "Senden", protXML.Status.FEHLER, "3");
            protXML.InsertZeile(prot, "Empfangen", protXML.Status.FEHLER, "4");

            // Senden has FEHLER lines "1" and "3" plus one INFO line, giving 2. Empfangen has only
            // "4", giving 1.
            protXML.UpdateFuss(prot, "Senden", "Ende Senden");
            protXML.UpdateFuss(prot, "Empfangen", "Ende Empfangen");

            // ToDictionary throws on a repeated NAME, so this also checks that each action appears
            // only once.
            var fuss = XDocument.Load(prot).Descendants("AKTION")
                .ToDictionary(a => (string)a.Attribute("NAME"), a => a.Element("FUSS"));
            Assert.Equal("2", (string)fuss["Senden"].Attribute("FEHLER"));
            Assert.Equal("1", (string)fuss["Empfangen"].Attribute("FEHLER"));
            Assert.Equal("Ende Senden", fuss["Senden"].Value);
        }

        [Fact]
        public void KopfAndFuss_KeepAmpersandAndLessThanAsText()
        {
            protXML.AddAktion(prot, "Senden");
            protXML.InsertZeile(prot, "Senden", protXML.Status.FEHLER, "1");
            // The ampersand here and the less-than below would be markup if written raw. Reading
            // them back unchanged shows both were stored as text.
            protXML.UpdateKopf(prot, "Senden", "Mandant: Müller & Sohn", DateTime.Now);
            protXML.UpdateFuss(prot, "Senden", "Ende: 1 < 2");

            XElement aktion = XDocument.Load(prot).Root.Element("AKTION");
            Assert.Equal("Mandant: Müller & Sohn", (string)aktion.Element("KOPF").Element("BESCHREIBUNG"));
            Assert.Equal("Ende: 1 < 2", (string)aktion.Element("FUSS"));
            Assert.Equal("1", (string)aktion.Element("FUSS").Attribute("FEHLER"));
        }

        [Fact]
        public void AddAktion_ExistingName_ReturnsCountAndAddsNothing()
        {
            // The first call adds the action and returns 0. The second call, with the same name,
            // returns 1 and adds nothing, since Aktion still lists the name once.
            Assert.Equal(0, protXML.AddAktion(prot, "Senden"));
            Assert.Equal(1, protXML.AddAktion(prot, "Senden"));
            Assert.Equal(new[] { "Senden" }, protXML.Aktion(prot));
        }

        /// <summary>
        /// The names contain single quotes, double quotes or both. Every lookup by such a name must
        /// still find its action.
        /// </summary>
        [Theory]
        [InlineData("Datei 'a.txt'")]
        [InlineData("Datei \"a.txt\"")]
        [InlineData("Datei 'a' \"b\"")]
        public void ActionNamesWithQuotes_AreFoundAgain(string name)
        {
            // Another action comes first, so the lookup must pick the right AKTION and not simply
            // the only one.
            protXML.AddAktion(prot, "Andere");
            Assert.Equal(0, protXML.AddAktion(prot, name));
            // InsertZeile returns the action's running line count: 1 after the first line, 2 after
            // the second.
            Assert.Equal(1, protXML.InsertZeile(prot, name, protXML.Status.FEHLER, "x"));
            Assert.Equal(2, protXML.InsertZeile(prot, name, protXML.Status.INFO, "y"));
            // Only line "x" is FEHLER; the INFO line "y" is not counted.
            Assert.Equal(1, protXML.AnzahlStatusAktion(prot, name, protXML.Status.FEHLER));
            Assert.Equal(new[] { "Andere", name }, protXML.Aktion(prot));
        }
    }
}
