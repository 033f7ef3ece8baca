/*
 * Describes a file-based trigger for a device by MTID, directory and file name. As a data contract
 * it can be serialized, and it copies its four values into a DateiEventRow of Einstellungen.
 */
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public class FileEvent : BaseEntity<Einstellungen.DateiEventRow>
    {
        /// <summary>
        /// ID is set once here. Its private setter leaves only this constructor and deserialization
        /// to change it.
        /// </summary>
        public FileEvent(int id)
        {
            ID = id;
        }

        [DataMember]
        public int ID { get; private set; }

        [DataMember]
        public int MTID { get; set; }

        [DataMember]
        public string Verzeichnis { get; set; }

        [DataMember]
        public string Datei { get; set; }

        public override Einstellungen.DateiEventRow FillDataRow(Einstellungen.DateiEventRow row)
        {
            row.ID = ID;
            row.MTID = MTID;
            row.Verzeichnis = Verzeichnis;
            row.Datei = Datei;

            return row;
        }
    }
}
