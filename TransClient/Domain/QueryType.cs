/*
 * Pairs a type ID fixed at construction with a name and copies both into an AbfrageTypRow of
 * TransferDataSet.
 */
namespace TransClient.Domain
{
    public class QueryType : BaseEntity<TransferDataSet.AbfrageTypRow>
    {
        public QueryType(int id)
        {
            TypID = id;
        }

        /// <summary>
        /// Get-only, so only the constructor sets it.
        /// </summary>
        public int TypID { get; }
        public string Name { get; set; }

        public override TransferDataSet.AbfrageTypRow FillDataRow(TransferDataSet.AbfrageTypRow row)
        {
            row.TypID = TypID;
            row.Name = Name;

            return row;

        }
    }
}
