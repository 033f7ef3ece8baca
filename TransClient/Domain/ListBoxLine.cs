/*
 * Holds a text, a numeric type and a full name, and copies all three into a ListBoxTabSendRow of
 * TransferDataSet, returning that row.
 */
namespace TransClient.Domain
{
    public class ListBoxLine : BaseEntity<TransferDataSet.ListBoxTabSendRow>
    {
        public string Text { get; set; }
        public int Typ { get; set; }
        public string Fullname { get; set; }

        public override TransferDataSet.ListBoxTabSendRow FillDataRow(TransferDataSet.ListBoxTabSendRow row)
        {
            row.Text = Text;
            row.Typ = Typ;
            row.Fullname = Fullname;

            return row;
        }
    }
}
