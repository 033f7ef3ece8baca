/*
 * Describes a time trigger for a device by MTID and keeps its start time both as a string and as a
 * DateTime. All four values are copied into a ZeitEventRow of Einstellungen.
 */
using System;
using System.Runtime.Serialization;

namespace TransClient.Domain
{
    [DataContract]
    public class TimeEvent : BaseEntity<Einstellungen.ZeitEventRow>
    {
        public TimeEvent(int id)
        {
            ID = id;
        }

        [DataMember]
        public int ID { get; private set; }

        [DataMember]
        public int MTID { get; set; }

        [DataMember]
        public string StartZeit { get; set; }

        /// <summary>
        /// Set independently of StartZeit, and nothing here keeps the two in agreement. A caller
        /// that changes one must update the other.
        /// </summary>
        [DataMember]
        public DateTime StartZeitDT { get; set; }

        public override Einstellungen.ZeitEventRow FillDataRow(Einstellungen.ZeitEventRow row)
        {
            row.ID = ID;
            row.MTID = MTID;
            row.StartZeit = StartZeit;
            row.StartZeitDT = StartZeitDT;

            return row;
        }
    }
}
