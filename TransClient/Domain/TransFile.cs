/*
 * Maps a transferred file's name, size, timestamp string, type and content onto a TransferDataSet
 * Dateinamen row. FillDataRow copies every property onto the row it is given and returns that same
 * row, so the result can go straight into an add call.
 */
namespace TransClient.Domain
{
    public class TransFile : BaseEntity<TransferDataSet.DateinamenRow>
    {
        public string Dateiname { get; set; }
        public long Dateigroesse { get; set; }
        public string Dateidatetime { get; set; }
        public string Dateityp { get; set; }
        public object Dateiinhalt { get; set; }

        public override TransferDataSet.DateinamenRow FillDataRow(TransferDataSet.DateinamenRow row)
        {
            row.Dateiname = Dateiname;
            row.Dateigroesse = Dateigroesse;
            row.Dateidatetime = Dateidatetime;
            row.Dateityp = Dateityp;
            row.Dateiinhalt = Dateiinhalt;

            return row;
        }
    }
}
