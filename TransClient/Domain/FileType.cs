/*
 * Describes a file type with a path, a display flag and a copy path, serializable as a data
 * contract. FillDataRow copies these, with the ID, into a DateitypenRow of Einstellungen.
 */
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public class FileType : BaseEntity<Einstellungen.DateitypenRow>
    {
        public FileType(int id)
        {
            ID = id;
        }

        [DataMember]
        public int ID { get; private set; }

        [DataMember]
        public string Dateityp { get; set; }
        
        [DataMember]
        public string Pfad { get; set; }
        
        [DataMember]
        public bool Anzeige { get; set; }
        
        [DataMember]
        public string CopyPfad { get; set; }

        public override Einstellungen.DateitypenRow FillDataRow(Einstellungen.DateitypenRow row)
        {
            row.ID = ID;
            // The row's column is spelled DateiTyp while the property is Dateityp. Both hold the
            // same value.
            row.DateiTyp = Dateityp;
            row.Pfad = Pfad;
            row.Anzeige = Anzeige;
            row.CopyPfad = CopyPfad;

            return row;
        }
    }
}
