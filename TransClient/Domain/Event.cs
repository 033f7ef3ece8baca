/*
 * Holds one event entry and copies its file name, text and client display flag into an
 * EreignisseRow of TransferDataSet. Apart from the target table, it matches Error field for field.
 */
namespace TransClient.Domain
{
    public class Event : BaseEntity<TransferDataSet.EreignisseRow>
    {
        public string Dateiname { get; set; }
        public string Ereignistext { get; set; }
        public bool AnzeigeClient { get; set; }

        public override TransferDataSet.EreignisseRow FillDataRow(TransferDataSet.EreignisseRow row)
        {
            row.Dateiname = Dateiname;
            row.Ereignistext = Ereignistext;
            row.AnzeigeClient = AnzeigeClient;

            return row;
        }
    }
}
