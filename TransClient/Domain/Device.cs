/*
 * Describes one configured device: its paths, files, flags and optional time and file triggers. As
 * a data contract, all its properties can be serialized. FillDataRow copies the scalar settings
 * into a MelktechnikRow of Einstellungen. The TimeEvent and FileEvent references stay on the
 * object only and are not written to the row.
 */
using System;
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public class Device : BaseEntity<Einstellungen.MelktechnikRow>
    {
        /// <summary>
        /// ID is fixed here and has a private setter. Only this constructor or data contract
        /// deserialization can set it.
        /// </summary>
        public Device(int id)
        {
            ID = id;
        }

        [DataMember]
        public int ID { get; private set; }
        [DataMember]
        public string TYPID { get; set; }
        [DataMember]
        public int MTID { get; set; }
        [DataMember]
        public int HID { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string ProgrammPfad { get; set; }
        [DataMember]
        public string Datenbank { get; set; }
        [DataMember]
        public string AbfrageDatei { get; set; }
        [DataMember]
        public string ErgebnisDatei { get; set; }
        [DataMember]
        public string Protokoll { get; set; }
        [DataMember]
        public string Sendeprotokoll { get; set; }
        [DataMember]
        public string Zielpfad { get; set; }
        [DataMember]
        public bool AutoSenden { get; set; }
        [DataMember]
        public int MonitorEvent { get; set; }
        [DataMember]
        public bool Aktiv { get; set; }
        /// <summary>
        /// Null unless assigned. FillDataRow leaves it out, as it does EventByFile.
        /// </summary>
        [DataMember]
        public TimeEvent EventByTime { get; set; }
        [DataMember]
        public FileEvent EventByFile { get; set; }

        /// <summary>
        /// Copies fifteen fields, ID included, into the given row and returns that same row. The
        /// caller can then add it to its table or pass it on.
        /// </summary>
        public override Einstellungen.MelktechnikRow FillDataRow(Einstellungen.MelktechnikRow row)
        {
            row.ID = ID;
            row.TYPID = TYPID;
            row.MTID = MTID;
            row.HID = HID;
            row.Version = Version;
            row.ProgrammPfad = ProgrammPfad;
            row.Datenbank = Datenbank;
            row.AbfrageDatei = AbfrageDatei;
            row.ErgebnisDatei = ErgebnisDatei;
            row.Protokoll = Protokoll;
            row.Sendeprotokoll = Sendeprotokoll;
            row.Zielpfad = Zielpfad;
            row.AutoSenden = AutoSenden;
            row.MonitorEvent = MonitorEvent;
            row.Aktiv = Aktiv;

            return row;
        }
    }
}
