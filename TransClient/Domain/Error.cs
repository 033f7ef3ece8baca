/*
 * Holds one error entry with a file name, a text and a client display flag. It copies these three
 * values into a FehlerRow of TransferDataSet and returns that row.
 */
namespace TransClient.Domain
{
    public class Error : BaseEntity<TransferDataSet.FehlerRow>
    {
        public string Dateiname { get; set; }
        public string Ereignistext { get; set; }
        public bool AnzeigeClient { get; set; }

        public override TransferDataSet.FehlerRow FillDataRow(TransferDataSet.FehlerRow row)
        {
            row.Dateiname = Dateiname;
            row.Ereignistext = Ereignistext;
            row.AnzeigeClient = AnzeigeClient;

            return row;
        }
    }
}
