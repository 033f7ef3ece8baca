/*
 * Describes one tenant: its identifiers, send path, last receive and send markers and access
 * values. It also holds lists of available file types and monitored devices, and all of these are
 * data members. FillDataRow copies only the nine scalar values into a MandantenRow of
 * Einstellungen, so the two lists are never written to the row.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public class Tenant : BaseEntity<Einstellungen.MandantenRow>
    {
        /// <summary>
        /// Creates both lists empty so callers can add to them at once. A deserialized instance
        /// gets whatever the data holds instead, because data contract deserialization does not run
        /// this constructor.
        /// </summary>
        public Tenant(int id)
        {
            ID = id;
            AvailableFileTypes = new List<FileType>();
            MonitoredDevices = new List<Device>();
        }

        [DataMember]
        public int ID { get; private set; }
        [DataMember]
        public string Bezeichnung { get; set; }
        [DataMember]
        public string Betriebsnummer { get; set; }
        [DataMember]
        public string AE { get; set; }
        [DataMember]
        public string Sendepfad { get; set; }
        /// <summary>
        /// Kept as a string, not a date, both here and in the row, as is letztesSenden.
        /// </summary>
        [DataMember]
        public string letzterEmpfang { get; set; }
        [DataMember]
        public string letztesSenden { get; set; }
        [DataMember]
        public string user { get; set; }
        [DataMember]
        public string pw { get; set; }
        [DataMember]
        public List<FileType> AvailableFileTypes { get; set; }
        [DataMember]
        public List<Device> MonitoredDevices { get; set; }

        public override Einstellungen.MandantenRow FillDataRow(Einstellungen.MandantenRow row)
        {
            row.ID = ID;
            row.Bezeichnung = Bezeichnung;
            row.Betriebsnummer = Betriebsnummer;
            row.AE = AE;
            row.Sendepfad = Sendepfad;
            row.letzterEmpfang = letzterEmpfang;
            row.letztesSenden = letztesSenden;
            row.user = user;
            row.pw = pw;

            return row;
        }
    }
}
