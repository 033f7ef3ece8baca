/*
 * Holds one log entry that describes a file by name, size, type and content, tied to a ProtokollID
 * string. All five values are copied into a ProtokollRow of TransferDataSet.
 */
namespace TransClient.Domain
{
    public class Log : BaseEntity<TransferDataSet.ProtokollRow>
    {
        public string Dateiname { get; set; }
        public long Dateigroesse { get; set; }
        public string ProtokollID { get; set; }
        /// <summary>
        /// Typed as object, so whatever the caller stores here is handed to the row's column as it
        /// is.
        /// </summary>
        public object Dateiinhalt { get; set; }
        public string Dateityp { get; set; }

        public override TransferDataSet.ProtokollRow FillDataRow(TransferDataSet.ProtokollRow row)
        {
            row.Dateiname = Dateiname;
            row.Dateigroesse = Dateigroesse;
            row.ProtokollID = ProtokollID;
            row.Dateiinhalt = Dateiinhalt;
            row.Dateityp = Dateityp;

            return row;
        }
    }
}
