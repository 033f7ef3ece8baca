/*
 * Pairs an event ID fixed at construction with an event name. Both are copied into a
 * MelkMonEventsRow of TransferDataSet, and that row is returned.
 */
namespace TransClient.Domain
{
    public class TechMonitoringEvent : BaseEntity<TransferDataSet.MelkMonEventsRow>
    {
        public TechMonitoringEvent(int id)
        {
            EventID = id;
        }

        public int EventID { get; }
        public string EventName { get; set; }

        public override TransferDataSet.MelkMonEventsRow FillDataRow(TransferDataSet.MelkMonEventsRow row)
        {
            row.EventID = EventID;
            row.EventName = EventName;

            return row;
        }
    }
}
