/*
 * Holds an MTID, a version and an Abfrage string and copies them into TransferDataSet's
 * MelktechnikRow. That table is different from the Einstellungen row that Device fills.
 */
namespace TransClient.Domain
{
    public class TechnologyEntry : BaseEntity<TransferDataSet.MelktechnikRow>
    {
        public int MTID { get; set; }
        public string Version { get; set; }
        public string Abfrage { get; set; }

        public override TransferDataSet.MelktechnikRow FillDataRow(TransferDataSet.MelktechnikRow row)
        {
            row.MTID = MTID;
            row.Version = Version;
            row.Abfrage = Abfrage;

            return row;
        }
    }
}
