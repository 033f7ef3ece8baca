/*
 * Describes a manufacturer with a fixed HID, a type and a name, and copies the three into an
 * MTherstellerRow of TransferDataSet.
 */
namespace TransClient.Domain
{
    public class TechManufacturer : BaseEntity<TransferDataSet.MTherstellerRow>
    {
        public TechManufacturer(int id)
        {
            HID = id;
        }

        /// <summary>
        /// Get-only, so it is set only through the constructor.
        /// </summary>
        public int HID { get; }
        public string TYP { get; set; }
        public string Name { get; set; }

        public override TransferDataSet.MTherstellerRow FillDataRow(TransferDataSet.MTherstellerRow row)
        {
            row.HID = HID;
            row.TYP = TYP;
            row.Name = Name;

            return row;
        }
    }
}
